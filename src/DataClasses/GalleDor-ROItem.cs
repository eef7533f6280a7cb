/*
 * Provides the read-only item view and the byte containers used for packet data. TROBaseItem wraps
 * an item and answers every query with a fixed fallback when the wrapped item is null.
 * TFCByteArray owns a byte array that it copies on every way in and out, so callers never share
 * its storage. TFCByteBuffer is a fixed-capacity queue of bytes read from a moving head.
 * TCircularBuffer collects appended bytes and repeatedly cuts packets out of them using start and
 * end searches supplied by a subclass, passing each packet to an attached callback.
 */
using System.Text;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.USCulture;
namespace GalleDor.DataClasses;

internal class TROBaseItem
  {
  #region Initialisation
  /// <summary>
  /// May be null; members then return neutral values: Unknown type and value, SPNNotAvailable, the
  /// name ItemNotFound, and the current ticks.
  /// </summary>
  private TBaseItem fItem;

  public TROBaseItem(TBaseItem anItem)
    {
    fItem = anItem;
    }
  #endregion
  #region Implementation
  public TFCVARIANT Value
    {
    get
      {
      if(fItem == null)
        return new TFCVARIANT(TFCType.Unknown);
      return fItem.Value;
      }
    }

  public TFCType DataType
    {
    get
      {
      if(fItem == null)
        return TFCType.Unknown;
      return fItem.DataType();
      }
    }

  /// <summary>
  /// The typed properties read one field of Value without checking DataType; DoubleValue reads the
  /// Value of vDouble.
  /// </summary>
  public double DoubleValue
    {
    get
      {
      return Value.vDouble.Value;
      }
    }

  public byte ByteValue
    {
    get
      {
      return Value.vByte;
      }
    }

  public ushort ShortValue
    {
    get
      {
      return Value.vShort;
      }
    }

  public uint Int32Value
    {
    get
      {
      return Value.vInt32;
      }
    }

  public ulong LongValue
    {
    get
      {
      return Value.vLong;
      }
    }

  public TFCByteArray BytesValue
    {
    get
      {
      return Value.vBytes;
      }
    }

  public string StringValue
    {
    get
      {
      return Value.vString;
      }
    }

  public bool BooleanValue
    {
    get
      {
      return Value.vBoolean;
      }
    }

  public ushort SPN
    {
    get
      {
      if(fItem == null)
        return (ushort)TJBusSPN.SPNNotAvailable;
      return fItem.SPN;
      }
    }

  public TFCNameValue FetchNameValue()
    {
    if(fItem == null)
      return new TFCNameValue("ItemNotFound", Value);
    return new TFCNameValue(fItem.Name, Value);
    }

  /// <summary>
  /// False for a missing item; otherwise the item's own Changed, which for some item kinds clears a
  /// flag as it reports.
  /// </summary>
  public bool Changed()
    {
    return fItem != null && fItem.Changed();
    }

  public long LastUpdatedTicks()
    {
    if(fItem == null)
      return TFCDateTime.Ticks;
    return fItem.LastUpdatedTicks();
    }

  public bool NotAvailable
    {
    get
      {
      return Value.NotAvailable;
      }
    }
  #endregion
  }

public class TFCByteArray
  {
  #region Initialisation
  /// <summary>
  /// Replaced rather than resized by SetData and Extend.
  /// </summary>
  private byte[] BAData;

  public TFCByteArray()
    {
    BAData = new byte[0];
    }
  
  public TFCByteArray(byte[] Data)
    {
    if(Data==null)
      {
      BAData=new byte[0];
      return;
      }
    int Size=Data.Length;
    if(Size == 0)
      {
      BAData=new byte[0];
      return;
      }
    BAData=new byte[Size];
    for(int i=0; i!=Size; i++)
      BAData[i]=Data[i];
    }

  /// <summary>
  /// The result is exactly DataLength bytes: a shorter source is zero-padded and a longer one
  /// truncated. Example: a source of 3 bytes with DataLength 5 gives the 3 bytes followed by two
  /// zeros.
  /// </summary>
  public TFCByteArray(byte[] Data, int DataLength)
    {
    if(DataLength <= 0)
      {
      BAData=new byte[0];
      return;
      }
    BAData=new byte[DataLength];
    if(Data==null)
      return;
    int SourceSize=Data.Length;
    if(SourceSize <= 0)
      return;
    if(SourceSize > DataLength)
      SourceSize = DataLength;
    for(int i=0; i != SourceSize; i++)
      BAData[i]=Data[i];
    }
    

  /// <summary>
  /// Each char is cast to byte, keeping only its low 8 bits.
  /// </summary>
  public TFCByteArray(string Data)
    {
    BAData = new byte[Data.Length];
    int x=0;
    foreach(char w in Data)
      {
      BAData[x] = (byte)w;
      x++;
      }
    }
  
  public static byte[] CopyBuffer(byte[] Data)
    {
    if(Data==null)
      return new byte[0];
    int DataLen=Data.Length;
    if(DataLen == 0)
      return new byte[0];
    byte[] Result = new byte[DataLen];
    for(int i=0; i != DataLen;i++)
      Result[i] = Data[i];
    return Result;
    }
  
  public static byte[] CopyBuffer(byte[] Data, int startPosition)
    {
    if(Data==null)
      return new byte[0];
    if(startPosition < 0)
      startPosition=0;
    int DataLen=Data.Length;
    if(startPosition>=DataLen)
      return new byte[0];
    int outLength=DataLen - startPosition;
    byte[] Result = new byte[outLength];
    int Count=0;
    for(int i=startPosition; i != DataLen;i++)
      {
      Result[Count++] = Data[i];
      }
    return Result;
    }
  
  /// <summary>
  /// The result always has outLength bytes, zero wherever the source runs out; a negative outLength
  /// yields an empty array. Example: 5 source bytes, start 3 and outLength 4 give bytes 3 and 4
  /// followed by two zeros. A start at or past the end gives all zeros, and a negative start is
  /// read from 0.
  /// </summary>
  public static byte[] CopyBuffer(byte[] Data, int startPosition, int outLength)
    {
    if(outLength<0)
      return new byte[0];
    byte[] Result = new byte[outLength];
    if(Data==null)
      return Result;
    int DataLen=Data.Length;
    if(DataLen == 0)
      return Result;
    if(startPosition>=DataLen)
      return Result;
    if(startPosition < 0)
      startPosition=0;
    int outLen=startPosition + outLength;
    if(outLen > DataLen)
      outLen=DataLen;
    int Count=0;
    for(int i=startPosition; i != outLen;i++)
      Result[Count++] = Data[i];
    return Result;
    }
    #endregion
    #region Implementation
  public int Length
    {
    get
      {
      return BAData.Length;
      }
    }

  public byte[] GetData()
    {
    return CopyBuffer(BAData);
    }

  public byte[] GetData(int outLength)
    {
    return CopyBuffer(BAData, 0, outLength);
    }

  public byte[] GetData(int startPosition, int outLength)
    {
    return CopyBuffer(BAData, startPosition, outLength);
    }

  public void SetData(byte[] Data)
    {
    BAData = CopyBuffer(Data);
    }

  public void SetData(byte[] Data, int DataLength)
    {
    BAData = CopyBuffer(Data, 0, DataLength);
    }

  public void SetData(byte[] Data, int startPosition, int DataLength)
    {
    BAData = CopyBuffer(Data, startPosition, DataLength);
    }

  public void SetData(TFCByteArray Data)
    {
    BAData = Data == null ? CopyBuffer(null) : Data.GetData();
    }

  public byte GetByte(int pos)
    {
    if ((pos >= 0) && (pos < BAData.Length))
      return BAData[pos];
    return 0;
    }

  public TFCByteArray Duplicate()
    {
    return new TFCByteArray(BAData);
    }

  /// <summary>
  /// Builds a new array holding both contents, reading the other instance's BAData directly rather
  /// than through GetData.
  /// </summary>
  public void Extend(TFCByteArray Data)
    {
    if(Data==null)
      return;
    byte[] Bytes=Data.BAData;
    int Current=BAData.Length;
    int New=Current + Bytes.Length;
    byte[] Combined = new byte[New];
    int i;
    for(i=0;i<Current;i++)
      Combined[i] = BAData[i];
    int j=0;
    for(i=Current;i<New;i++)
      {
      Combined[i] = Bytes[j];
      j++;
      }
    BAData = Combined;
    }

  public void Extend(byte aByte)
    {
    int Current=BAData.Length;
    byte[] Combined = new byte[Current + 1];
    for(int i=0;i!=Current;i++)
      Combined[i] = BAData[i];
    Combined[Current]=aByte;
    BAData = Combined;
    }

  public void Extend(byte[] Data)
    {
    if(Data==null)
      return;
    int Current=BAData.Length;
    int New=Current + Data.Length;
    byte[] Combined = new byte[New];
    int i;
    for(i=0;i!=Current;i++)
      Combined[i] = BAData[i];
    int j=0;
    for(i=Current; i!=New;i++)
      {
      Combined[i] = Data[j];
      j++;
      }
    BAData = Combined;
    }

  public TFCByteArray Copy(int startPosition, int outLength)
    {
    return new TFCByteArray(GetData(startPosition, outLength));
    }

  /// <summary>
  /// Takes everything from startPosition to the end; a start past the end makes the length negative
  /// and yields an empty array.
  /// </summary>
  public TFCByteArray Copy(int startPosition)
    {
    return new TFCByteArray(GetData(startPosition, Length-startPosition));
    }

  /// <summary>
  /// Equal only when the lengths and every byte match; null never matches.
  /// </summary>
  public bool Compare(TFCByteArray Data)
    {
    if(Data == null)
      return false;
    if(Data.Length != BAData.Length)
      return false;
    int Len=BAData.Length;
    byte[] dt=Data.GetData();
    for(int i=0; i!=Len;i++)
      {
      if(dt[i] != BAData[i])
        return false;
      }
    return true;
    }

  /// <summary>
  /// Two upper-case hex digits and a space per byte, e.g. bytes 10 and 255 give "0A FF ".
  /// </summary>
  public override string ToString()
    {
    StringBuilder Result=new(4 * BAData.Length);
    foreach(byte anItem in BAData)
      {
      Result.Append(USInfo.ToString(anItem,"X2"));
      Result.Append(" ");
      }
    return Result.ToString();
    }

  /// <summary>
  /// Plain unsigned total of all bytes, accumulated in a ulong.
  /// </summary>
  public ulong Sum()
    {
    ulong Result=0;
    foreach(byte anItem in BAData)
      Result+=anItem;
    return Result;
    }
  #endregion
  }



internal class TFCByteBuffer
  {
  #region Initialisation
  /// <summary>
  /// Live bytes occupy DB from DBCH up to but not including DBCL. Consumed bytes are skipped by
  /// moving DBCH and are reclaimed only by ShiftHead.
  /// </summary>
  private int DBCL, DBCH;
  private readonly byte[] DB;

  public TFCByteBuffer()
    {
    DB = new byte[1024];
    DBCL=0;
    DBCH=0;
    }

  public TFCByteBuffer(int len)
    {
    DB = new byte[len];
    DBCL=0;
    DBCH=0;
    }

  /// <summary>
  /// Starts full: the whole input is live, and free space appears only after bytes are shifted off
  /// the head.
  /// </summary>
  public TFCByteBuffer(byte[] data)
    {
    DBCL = data.Length;
    DBCH = 0;
    DB = new byte[DBCL];
    for(int i=DBCH;i<DBCL;i++)
      {
      DB[i]=data[i];
      }
    }
    #endregion
    #region Implementation
  public int Length
    {
    get
      {
      return DBCL - DBCH;
      }
    }

  public int MaxLength
	  {
    get
      {
      return DB.Length;
      }
    }

  /// <summary>
  /// Copies up to len bytes from the head without consuming them; pair with Shift to remove them.
  /// </summary>
  public TFCByteArray Fetch(int len)
    {
    if(len >= Length)
      len = Length;
    return new TFCByteArray(TFCByteArray.CopyBuffer(DB,DBCH,len));
    }

  private void ShiftHead()
    {
    int j = 0;
    for(int i=DBCH; i<DBCL;i++)
      {
      DB[j]=DB[i];
      j++;
      }
    DBCL = Length;
    DBCH = 0;
    }

  private int FreeBytes
    {
    get
      {
      return DB.Length - DBCL;
      }
    }

  /// <summary>
  /// Compacts only when the data would not fit, then keeps as much as fits and drops the rest.
  /// Example: with capacity 1024, head 200 and end 1000, appending 300 bytes compacts to 800 live
  /// bytes and stores only the first 224.
  /// </summary>
  public void Append(TFCByteArray Data)
    {
    if(Data == null)
      return;
    int TotalBytes,i;
    byte[] Bytes=Data.GetData();
    TotalBytes=Bytes.Length;
    if(TotalBytes > FreeBytes)
      {
      if(DBCH > 0)
        ShiftHead();
      if(TotalBytes > FreeBytes)
        TotalBytes=FreeBytes;
      }
    i = 0;
    int j=DBCL;
    while(i < TotalBytes)
      {
      DB[j] = Bytes[i];
      i++;
      j++;
      }
    DBCL += TotalBytes;
    }

  public void Clear()
    {
    DBCL = 0;
    DBCH = 0;
    }

  /// <summary>
  /// Consumes len bytes from the head; consuming everything resets both indices so the full
  /// capacity is free again.
  /// </summary>
  public void Shift(int len)
    {
    if(len <= 0)
      return;
    if(len >= Length)
      {
      DBCL = 0;
      DBCH = 0;
      return;
      }
    DBCH += len;
    }

  /// <summary>
  /// Position is relative to the head; out-of-range reads give 0.
  /// </summary>
  public byte Byte(int position)
    {
    if(position >= 0 && position < Length)
      return DB[position+DBCH];
    return 0;
    }

  /// <summary>
  /// Discards the bytes before the first occurrence of aByte, which becomes the new head; if it is
  /// absent, everything is discarded. Returns the bytes left, so 0 means not found or already
  /// empty.
  /// </summary>
  public int ShiftTo(byte aByte)
    {
    int NewHead=-1;
    for(int i=DBCH; i<DBCL;i++)
      {
      if(DB[i] == aByte)
        {
        NewHead = i;
        break;
        }
      }
    if(NewHead == -1)
      {
      DBCL = 0;
      DBCH = 0;
      }
    else
      DBCH = NewHead;
    return Length;
    }

  /// <summary>
  /// Writes relative to the head and ignores out-of-range positions.
  /// </summary>
  public void SetByte(int position, byte aByte)
    {
    if(position >= 0 && position < Length)
      DB[position+DBCH] = aByte;
    }
  #endregion
  }

/// <summary>
/// Derived classes define packet boundaries through FindStart and FindEnd. The FindByte helpers
/// search only the unread range from fStart to fEnd.
/// </summary>
public abstract class TCircularBuffer
  {
  #region Initialisation
  protected TCircularBuffer(uint aBufferSize, TCallback aCallback)
    : this(aBufferSize)
    {
    Attach(aCallback);
    }

  protected TCircularBuffer(uint aBufferSize)
    {
    // Sizes under 128 are replaced by 1024 rather than raised to 128; e.g. 64 gives 1024.
    fSize = aBufferSize < MinimumBufferSize ? DefaultBufferSize : aBufferSize;
    fData=new byte[fSize];
    }

  public void Attach(TCallback aCallback)
    {
    fCallback = aCallback;
    }

  private const int MinimumBufferSize = 128;
  private const int DefaultBufferSize = 1024;
  private readonly byte[] fData;
  /// <summary>
  /// fStart and fEnd bound the unread bytes in fData, with fEnd exclusive.
  /// </summary>
  private uint fStart, fEnd, fSize;
  /// <summary>
  /// When set, appended data goes straight to the callback without buffering or packet searching.
  /// </summary>
  protected bool fPassThru;
  private TCallback fCallback;

  #endregion

  #region Implementation
  protected abstract int FindStart();
  protected abstract int FindEnd(uint aStart);

  protected uint Start
	  {
		get
		  {
		  return fStart;
		  }
	  }

  protected uint End
		{
		get
		  {
		  return fEnd;
		  }
	  }

  protected byte this[int i]
	  {
		get
		  {
		  return fData[i];
		  }
	  }

  protected byte[] Data
		{
		get
		  {
		  return fData;
		  }
	  }

  private byte[] Copy(byte[] aData)
    {
    if(aData == null)
      return new byte[0];
    int aSize = aData.Length;
    byte[] Result = new byte[aSize];
    Buffer.BlockCopy(aData, 0, Result, 0, aSize);
    return Result;
    }

  /// <summary>
  /// Both bounds are inclusive, so 4 to 7 copies 4 bytes; out-of-order or out-of-range bounds give
  /// null.
  /// </summary>
  private byte[] Copy(int aStart, int anEnd)
    {
    if((anEnd < aStart) || (aStart < 0) || (anEnd > fSize))
      return null;
    int aSize = anEnd - aStart + 1;
    byte[] Result = new byte[aSize];
    Buffer.BlockCopy(fData, aStart, Result, 0, aSize);
    return Result;
    }

  public void Clear()
    {
    fStart = fEnd = 0;
    }

  /// <summary>
  /// Moves the unread bytes to the front of fData to free space at the end.
  /// </summary>
  private void ShiftBuffer()
    {
    uint Bytes = fEnd - fStart;
    Buffer.BlockCopy(fData, (int) fStart, fData, 0, (int) Bytes);
    fStart = 0;
    fEnd = Bytes;
    }

  public void Append(byte[] aData)
		{
    if(aData==null)
      return;
    InternalAppend(aData, (uint)aData.Length);
    }

  public void Append(byte[] aData, uint aLength)
		{
		if((aData == null) || (aLength == 0))
      return;
    InternalAppend(aData, aLength > aData.Length ? (uint)aData.Length : aLength);
    }

  /// <summary>
  /// With no callback attached, the data is dropped and nothing is buffered.
  /// </summary>
  private void InternalAppend(byte[] aData, uint aLength)
    {
    if(fCallback==null)
      return;
		if(aData == null)
      return;
    if(aLength == 0)
      return;
    if(fPassThru)
      {
      // The range creates a new array holding just the first aLength bytes.
      fCallback(aData[..(int)aLength]);
      return;
      }
    // Input larger than the whole buffer replaces its contents with the last fSize - 1 bytes.
    // Example: with fSize 1024 and 2000 input bytes, bytes 977 to 1999 are copied.
    if(aLength > fSize)
      {
      Buffer.BlockCopy(aData, (int)(aLength - fSize) + 1, fData, 0, (int)fSize - 1);
      fStart = 0;
      fEnd = fSize - 1;
      }
    else
      {
      // If the tail lacks room, compaction is tried first; if even the space before fStart is not
      // enough, the buffered bytes are discarded. Example: fSize 1024, fStart 600, fEnd 1000 and
      // 100 new bytes give 24 free at the tail but 624 counting the head, so 400 bytes move to the
      // front and the new data lands at 400.
      uint FreeBytes = fSize - fEnd;
      if(FreeBytes < aLength)
        {
        if(FreeBytes + fStart < aLength)
          {
          Clear();
          }
        else
          {
          ShiftBuffer();
          }
        }
      Buffer.BlockCopy(aData, 0, fData, (int)fEnd, (int)aLength);
      fEnd += aLength;
      }
    ProcessBuffer();
    }

  /// <summary>
  /// Hands out packets until Extract reports none, so one append can deliver several packets.
  /// </summary>
  private void ProcessBuffer()
    {
    for(;;)
      {
      byte[] packet = Extract();
      if(packet == null)
        break;
      fCallback?.Invoke(packet);
      }
    }

  /// <summary>
  /// With no start found nothing useful is buffered, so it clears. A packet runs from the start
  /// position up to the byte before the end position. fStart then moves to the end position, so
  /// that byte is scanned again for the next packet. With no end found, the partial packet stays
  /// buffered for the next append.
  /// </summary>
  private byte[] Extract()
    {
    int startPosition = FindStart();
    if(startPosition == -1)
      {
      Clear();
      return null;
      }
    int endPosition = FindEnd((uint)(startPosition + 1));
    if(endPosition == -1)
      return null;
    byte[] Result = Copy(startPosition, endPosition - 1);
    fStart = (uint)endPosition;
    return Result;
    }

  protected int FindByte(byte aByte)
    {
    for(uint i = fStart; i < fEnd; i++)
      {
      if(fData[i] == aByte)
        return (int)i;
      }
    return -1;
    }

  /// <summary>
  /// Searches from aStart, but never before fStart.
  /// </summary>
  protected int FindByte(byte aByte, uint aStart)
    {
    if(aStart < fStart)
      aStart = fStart;
    for(uint i = aStart; i < fEnd; i++)
      {
      if(fData[i] == aByte)
        return (int)i;
      }
    return -1;
    }


  public delegate void TCallback(byte[] aData);
  #endregion
  }
