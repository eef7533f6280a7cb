/*
 * TFCVARIANT keeps one value in a set of per-type fields, and FCType decides which field
 * ObjectValue, ToBytes, ToString and JSON read. TFCValue binds a variant to a fixed SPN and counts
 * each SetVariant call. TROFCValue wraps a TFCValue: it copies the value under a lock on the
 * wrapped object and reports Changed by comparing that update count with the last one it saw.
 * TFCNameValue pairs a name with a variant and writes it as a JSON object with name, type and
 * value.
 */
using System.Text;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.Statistics;
using GalleDor.USCulture;
using GalleDor.Utilities;
namespace GalleDor.DataClasses;

//	VALUES OF SPNs AND ITEMS: A TYPED VARIANT, AN SPN VALUE, ITS READ ONLY VIEW
//	AND THE NAME/VALUE PAIR THAT REPORTS CARRY

public static class GalleDorConstants
  {
  public const ulong UnusedItemHandle = ulong.MaxValue;
  }

/// <summary>
/// Every field exists in every variant; only the one matching FCType carries the value, and the
/// others keep their defaults.
/// </summary>
public class TFCVARIANT
  {
  #region Initialisation
  public TFCType FCType;
  /// <summary>
  /// The double is held as a TFCDoubleStatistics: constructors and Load give it one Increment and
  /// read it back through Value.
  /// </summary>
  public TFCDoubleStatistics vDouble = new();
  public byte vByte;
  public ushort vShort;
  public uint vInt32;
  public ulong vLong;
  public TFCByteArray vBytes = new();
  public string vString = "";
  public bool vBoolean;
  public object vObject;
  public bool NotAvailable;
  /// <summary>
  /// Set when the variant is built; Load overwrites it with the source's ticks, so a copy keeps the
  /// source's time.
  /// </summary>
  public long LastUpdatedTicks = TFCDateTime.Ticks;

  public TFCVARIANT(TFCType aType)
    {
    FCType = aType;
    // Only Unknown starts as not available; other types start available unless a caller sets the
    // flag.
    NotAvailable = aType == TFCType.Unknown;
    }

  public TFCVARIANT(double aValue)
    : this(TFCType.Double)
    {
    vDouble.Increment(aValue);
    }

  public TFCVARIANT(bool aValue)
    : this(TFCType.Boolean)
    {
    vBoolean = aValue;
    }

  public TFCVARIANT(string aValue)
    : this(TFCType.String)
    {
    vString = aValue ?? "";
    }

  /// <summary>
  /// Only the statistics' current Value is carried over, through the double constructor.
  /// </summary>
  public TFCVARIANT(TFCDoubleStatistics aValue)
    : this(aValue.Value)
    {
    }
  #endregion

  #region Implementation
  public bool ValueNotAvailable
    {
    get
      {
      // A Double holding NaN counts as not available even when NotAvailable is false.
      return NotAvailable || (FCType == TFCType.Double && double.IsNaN(vDouble.Value));
      }
    }

  public void ResetTicks(long aTicks)
    {
    LastUpdatedTicks = aTicks;
    }

  public TFCVARIANT Copy()
    {
    TFCVARIANT Result = new(FCType);
    Result.Load(this);
    return Result;
    }

  public void Load(TFCVARIANT aValue)
    {
    FCType = aValue.FCType;
    // A new statistics object is built so the two variants don't share one; it receives only the
    // source's current value.
    vDouble = new TFCDoubleStatistics();
    vDouble.Increment(aValue.vDouble.Value);
    vByte = aValue.vByte;
    vShort = aValue.vShort;
    vInt32 = aValue.vInt32;
    vLong = aValue.vLong;
    vBytes = aValue.vBytes.Duplicate();
    vString = aValue.vString;
    vBoolean = aValue.vBoolean;
    vObject = aValue.vObject;
    NotAvailable = aValue.NotAvailable;
    LastUpdatedTicks = aValue.LastUpdatedTicks;
    }

  /// <summary>
  /// Reads through ObjectValue: a String is parsed with the invariant culture ("12.5" gives 12.5,
  /// "abc" gives NaN), IConvertible values such as numbers and bool convert (true gives 1), and
  /// anything else, null included, gives NaN.
  /// </summary>
  public double DoubleValue
    {
    get
      {
      switch(ObjectValue)
        {
        case string aString:
          return double.TryParse(aString, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double aValue) ? aValue : double.NaN;
        case IConvertible aNumber:
          return aNumber.ToDouble(System.Globalization.CultureInfo.InvariantCulture);
        default:
          return double.NaN;
        }
      }
    }

  /// <summary>
  /// Returns the field that FCType selects, boxed; Unknown and any other type return vObject.
  /// </summary>
  public object ObjectValue
    {
    get
      {
      switch(FCType)
        {
        case TFCType.Byte:
          return vByte;
        case TFCType.Short:
          return vShort;
        case TFCType.Int32:
          return vInt32;
        case TFCType.Long:
          return vLong;
        case TFCType.Boolean:
          return vBoolean;
        case TFCType.String:
          return vString;
        case TFCType.Double:
          return vDouble.Value;
        case TFCType.Bytes:
          return vBytes;
        default:
          return vObject;
        }
      }
    }

  /// <summary>
  /// Layout: byte 0 is FCType as one byte, byte 1 is 1 when NotAvailable, then the payload in
  /// BitConverter's machine byte order; a Short of 0x0102 that is available gives [type, 0, 0x02,
  /// 0x01] on a little-endian machine.
  /// </summary>
  public byte[] ToBytes()
    {
    byte[] aValue;
    switch(FCType)
      {
      case TFCType.Byte:
        aValue = new byte[] { vByte };
        break;
      case TFCType.Short:
        aValue = BitConverter.GetBytes(vShort);
        break;
      case TFCType.Int32:
        aValue = BitConverter.GetBytes(vInt32);
        break;
      case TFCType.Long:
        aValue = BitConverter.GetBytes(vLong);
        break;
      case TFCType.Boolean:
        aValue = BitConverter.GetBytes(vBoolean);
        break;
      case TFCType.Double:
        aValue = BitConverter.GetBytes(vDouble.Value);
        break;
      case TFCType.String:
        aValue = Encoding.UTF8.GetBytes(vString);
        break;
      case TFCType.Bytes:
        aValue = vBytes.GetData();
        break;
      default:
        aValue = new byte[0];
        break;
      }
    byte[] Result = new byte[2 + aValue.Length];
    Result[0] = (byte)FCType;
    Result[1] = (byte)(NotAvailable ? 1 : 0);
    Buffer.BlockCopy(aValue, 0, Result, 2, aValue.Length);
    return Result;
    }

  public override string ToString()
    {
    // Only the flag is checked here, so a Double holding NaN with the flag clear still prints its
    // value.
    if(NotAvailable)
      return "NotAvailable";
    switch(FCType)
      {
      case TFCType.Double:
        return USInfo.ToString(vDouble.Value);
      case TFCType.Bytes:
        return vBytes.ToString();
      default:
        return Convert.ToString(ObjectValue, System.Globalization.CultureInfo.InvariantCulture) ?? "";
      }
    }
  #endregion
  }

public class TFCValue: TFCVARIANT
  {
  #region Initialisation
  public readonly ushort SPN;

  public TFCValue(ushort aSPN)
    : base(TFCType.Unknown)
    {
    SPN = aSPN;
    }

  /// <summary>
  /// A typed value with nothing read yet, so it starts not available.
  /// </summary>
  public TFCValue(ushort aSPN, TFCType aType)
    : base(aType)
    {
    SPN = aSPN;
    NotAvailable = true;
    }

  public TFCValue(ushort aSPN, byte aValue, bool aNotAvailable)
    : base(TFCType.Byte)
    {
    SPN = aSPN;
    vByte = aValue;
    NotAvailable = aNotAvailable;
    }

  public TFCValue(ushort aSPN, double aValue, bool aNotAvailable)
    : base(aValue)
    {
    SPN = aSPN;
    NotAvailable = aNotAvailable;
    }

  public TFCValue(ushort aSPN, ulong aValue)
    : base(TFCType.Long)
    {
    SPN = aSPN;
    vLong = aValue;
    }

  public TFCValue(ushort aSPN, ushort aValue)
    : base(TFCType.Short)
    {
    SPN = aSPN;
    vShort = aValue;
    }

  public TFCValue(ushort aSPN, TFCByteArray aValue)
    : base(TFCType.Bytes)
    {
    SPN = aSPN;
    vBytes = aValue ?? new TFCByteArray();
    }

  public TFCValue(ushort aSPN, TFCVARIANT aValue)
    : base(aValue.FCType)
    {
    SPN = aSPN;
    Load(aValue);
    }
  #endregion

  #region Implementation
  private int fUpdates;
  public int Updates
    {
    get
      {
      return fUpdates;
      }
    }

  /// <summary>
  /// Load plus the counter increment; the increment is what makes TROFCValue.Changed report the new
  /// value.
  /// </summary>
  public void SetVariant(TFCVARIANT aValue)
    {
    Load(aValue);
    fUpdates++;
    }

  public override string ToString()
    {
    return TJBusSPNUtilities.SPNName(SPN) + "=" + base.ToString();
    }
  #endregion
  }

internal class TROFCValue
  {
  #region Initialisation
  private readonly TFCValue fValue;
  private int fSeenUpdates;

  /// <summary>
  /// Starts with the current count, so Changed is false until the next SetVariant.
  /// </summary>
  public TROFCValue(TFCValue aValue)
    {
    fValue = aValue;
    fSeenUpdates = aValue.Updates;
    }
  #endregion

  #region Implementation
  public TFCVARIANT Value
    {
    get
      {
      // Returns a copy taken under the TFCValue's lock, so it can't interleave with ResetValue,
      // which locks the same object.
      lock(fValue)
        return fValue.Copy();
      }
    }

  public TFCType FCType
    {
    get
      {
      return fValue.FCType;
      }
    }

  /// <summary>
  /// Reading it resets it: after one update, two reads give true and then false.
  /// </summary>
  public bool Changed
    {
    get
      {
      int anUpdates = fValue.Updates;
      bool Result = anUpdates != fSeenUpdates;
      fSeenUpdates = anUpdates;
      return Result;
      }
    }

  public long LastUpdatedTicks
    {
    get
      {
      return fValue.LastUpdatedTicks;
      }
    }

  public void ResetValue()
    {
    // Goes through SetVariant, so it counts as a change and takes a fresh LastUpdatedTicks from
    // the new variant.
    lock(fValue)
      fValue.SetVariant(new TFCVARIANT(fValue.FCType) { NotAvailable = true });
    }
  #endregion
  }

public class TFCNameValue
  {
  #region Initialisation
  public string Name;
  public TFCVARIANT Value;

  public TFCNameValue(string aName, TFCVARIANT aValue)
    {
    Name = aName;
    Value = aValue;
    }
  #endregion

  #region Implementation
  public string ToJson()
    {
    // Gives {"name":..,"type":..,"value":..} with the type's enum name.
    return JsonUtilities.JSON_OBJECT_BEGIN + JsonUtilities.ToJson("name", Name) + JsonUtilities.JSON_SEPARATOR
      + JsonUtilities.ToJson("type", Value.FCType.ToString()) + JsonUtilities.JSON_SEPARATOR
      + JsonValue() + JsonUtilities.JSON_OBJECT_END;
    }

  private string JsonValue()
    {
    // A value that is not available, including a NaN double, is written as null.
    if(Value.ValueNotAvailable)
      return JsonUtilities.ToJson("value", (string)null);
    switch(Value.FCType)
      {
      case TFCType.Double:
        return JsonUtilities.ToJson("value", Value.vDouble.Value);
      case TFCType.Byte:
      case TFCType.Short:
      case TFCType.Int32:
        // Byte, Short and Int32 pass through DoubleValue and are truncated to long.
        return JsonUtilities.ToJson("value", (long)Value.DoubleValue);
      case TFCType.Long:
        return JsonUtilities.ToJson("value", Value.vLong);
      case TFCType.Boolean:
        return JsonUtilities.ToJson("value", Value.vBoolean);
      case TFCType.Bytes:
        return JsonUtilities.ToJson("value", Value.vBytes.GetData());
      case TFCType.String:
        return JsonUtilities.ToJson("value", Value.vString);
      default:
        return JsonUtilities.ToJson("value", Value.ToString());
      }
    }

  public override string ToString()
    {
    return Name + "=" + Value;
    }
  #endregion
  }

public abstract class TFCObject
  {
  public abstract TFCObject Duplicate();
  public abstract bool Compare(TFCObject aValue);
  }
