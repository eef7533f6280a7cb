namespace GalleDor.DrumRotation.IBB
{
  using GalleDor.USCulture;

  /// <summary>
  /// IBB Basic type is a group of basic high level abstractions for IBB attributes. It contains primarily strings
  /// with tables to identify the results. As a base type for data elements is there to establish
  /// a state of operation for a value from the sensor.
  /// </summary>
  public abstract class TIBBValue
  {
    public bool NoChange;
    public bool NotAvailable = true;

    protected TIBBValue()
    {
    }

    /// <summary>
    /// A null source leaves the defaults: NotAvailable true and NoChange false.
    /// </summary>
    protected TIBBValue(TIBBValue aValue)
    {
      if (aValue == null)
      {
        return;
      }
      NotAvailable = aValue.NotAvailable;
      NoChange = aValue.NoChange;
    }

    /// <summary>
    /// IBB has three state communications. A value might be present, a state of no change can
    /// automatically indicate and value that might be non zero. The third state is not available
    /// which might mean no connectivity, or the sensors internals reports that it cannot or did 
    /// not measure the property.
    /// </summary>
    /// <param name="aValue">raw buffer from IBB</param>
    /// <returns>return indicates false, there is no time to process further</returns>
    protected bool Process(string aValue)
    {
      // A null buffer means no change, an empty one means not available, and anything else is a
      // value to parse. The method returns true only in that last case.
      if (aValue == null)
      {
        NotAvailable = false;
        NoChange = true;
        return false;
      }

      if ("".Equals(aValue))
      {
        NotAvailable = true;
        NoChange = false;
        return false;
      }

      NotAvailable = false;
      NoChange = false;
      return true;
    }

    /// <summary>
    /// True only when neither flag is set.
    /// </summary>
    public bool HasValue => !NotAvailable && !NoChange;

    public override string ToString()
    {
      if (NotAvailable)
      {
        return "Not Available";
      }

      if (NoChange)
      {
        return "No Change";
      }

      return "Has Value";
    }
  }

  /// <summary>
  /// All reals are communicated via strings from IBB. So a real is represented by a double as
  /// a short normalized values. A derived type is provided for situations where integer types
  /// are presented from the sensor and a warning is needed should there be truncation or loss of
  /// accuracy.
  /// </summary>
  public class TIBBDouble : TIBBValue
  {
    public double Value;

    public TIBBDouble()
    {
    }

    public TIBBDouble(string aValue)
    {
      Parse(aValue);
    }

    public TIBBDouble(double aValue)
    {
      NotAvailable = false;
      NoChange = false;
      Value = aValue;
    }

    /// <summary>
    /// Values above 2^53 in magnitude may lose precision in the double. A null source leaves the
    /// value not available.
    /// </summary>
    public TIBBDouble(TIBBInt64 aValue)
    {
      if (aValue == null)
      {
        return;
      }
      NoChange = aValue.NoChange;
      NotAvailable = aValue.NotAvailable;
      Value = aValue.Value;
    }
    /// <summary>
    /// A null source leaves the value not available.
    /// </summary>
    public TIBBDouble(TIBBInt32 aValue)
    {
      if (aValue == null)
      {
        return;
      }
      NoChange = aValue.NoChange;
      NotAvailable = aValue.NotAvailable;
      Value = aValue.Value;
    }

    protected void Parse(string aValue)
    {
      if (Process(aValue))
      {
        double num;
        // Text that does not parse counts as not available, and Value keeps its default of 0.
        if (USInfo.TryParseDouble(aValue, out num) == true)
        {
          Value = num;
        }
        else
        {
          NotAvailable = true;
        }
      }
    }

    /// <summary>
    /// All fields are value types, so the shallow clone is independent of the source.
    /// </summary>
    public TIBBDouble Copy()
    {
      return (TIBBDouble)MemberwiseClone();
    }

    public TIBBDouble Copy(double aValue)
    {
      TIBBDouble copy = Copy();
      copy.Value = aValue;
      return copy;
    }

    /// <summary>
    /// Tempering a new value happens when merging with the old value to replace missing
    /// values or to preserve a non change.
    /// </summary>
    /// <param name="anOldValue"></param>
    public void Temper(TIBBDouble anOldValue)
    {
      if (anOldValue == null)
      {
        return;
      }

      if (HasValue)
      {
        return;
      }

      if (anOldValue.HasValue)
      {
        NotAvailable = false;
        NoChange = false;
        Value = anOldValue.Value;
        return;
      }

      if (anOldValue.NoChange)
      {
        NotAvailable = false;
        NoChange = true;
        return;
      }
    }

    /// <summary>
    /// Negation keeps the flags. A null operand gives a not-available result.
    /// </summary>
    static public TIBBDouble operator -(TIBBDouble x)
    {
      if (x != null)
      {
        return x.Copy(-x.Value);
      }
      return new TIBBDouble();
    }

    /// <summary>
    /// A side without a value is ignored, not treated as an error. For example, 3 + not available =
    /// 3, and a null operand yields a copy of the other.
    /// </summary>
    static public TIBBDouble operator +(TIBBDouble x, TIBBDouble y)
    {
      if ((x == null) && (y == null))
      {
        return new TIBBDouble();
      }
      if (x == null)
      {
        return y.Copy();
      }
      if (y == null)
      {
        return x.Copy();
      }

      if ((x.HasValue == true) && (y.HasValue == true))
      {
        return new TIBBDouble(x.Value + y.Value);
      }
      else if (x.HasValue == true)
      {
        return x.Copy();
      }
      else if (y.HasValue == true)
      {
        return y.Copy();
      }
      return new TIBBDouble();
    }

    /// <summary>
    /// If y is null, -y is not available, so x - null returns a copy of x. For example, 5 - null =
    /// 5.
    /// </summary>
    static public TIBBDouble operator -(TIBBDouble x, TIBBDouble y)
    {
      return x + (-y);
    }

    static public TIBBDouble operator /(TIBBDouble x, TIBBDouble y)
    {
      if ((x == null) || (y == null))
      {
        return new TIBBDouble();
      }

      if ((x.HasValue == true) && (y.HasValue == true))
      {
        // Division by zero yields a real 0.0 with a value, never infinity and never not available.
        if (y.Value != 0.0)
        {
          return new TIBBDouble(x.Value / y.Value);
        }
        return new TIBBDouble(0.0);
      }
      return new TIBBDouble();
    }
    static public TIBBDouble operator *(TIBBDouble x, TIBBDouble y)
    {
      if ((x == null) || (y == null))
      {
        return new TIBBDouble();
      }

      // Unlike +, both sides must have a value, otherwise the result is not available.
      if ((x.HasValue == true) && (y.HasValue == true))
      {
        return new TIBBDouble(x.Value * y.Value);
      }
      return new TIBBDouble();
    }

    static public TIBBDouble operator *(TIBBDouble x, double y)
    {
      if (x == null)
      {
        return new TIBBDouble();
      }

      if (x.HasValue == true)
      {
        return new TIBBDouble(x.Value * y);
      }
      return new TIBBDouble();
    }

    /// <summary>
    /// A null x becomes a not-available double, so the product is not available.
    /// </summary>
    static public TIBBDouble operator *(TIBBInt64 x, TIBBDouble y)
    {
      return new TIBBDouble(x) * y;
    }

    public override string ToString()
    {
      if (!HasValue)
      {
        return base.ToString();
      }

      // Two decimals, for example 3.14159 gives "3.14".
      return USInfo.ToString(Value, "F2");
    }

    public string ToString(string aFormat)
    {
      if (!HasValue)
      {
        return base.ToString();
      }
      return USInfo.ToString(Value, aFormat);
    }

  }//TIBBDouble

  /// <summary>
  /// Buffer to Int32 is one of the most fundamental transformations of 
  /// communication formats to memory. There is not industry consensus
  /// for 16 bit integers versus 32. The implementations depend upon the
  /// use of native types.
  /// </summary>
  public class TIBBInt32 : TIBBValue
  {
    public int Value;

    public TIBBInt32()
    {
    }

    public TIBBInt32(int aValue)
    {
      NotAvailable = false;
      NoChange = false;
      Value = aValue;
    }

    public TIBBInt32(string aValue)
    {
      Parse(aValue);
    }

    protected void Parse(string aValue)
    {
      if (Process(aValue))
      {
        int num;
        if (USInfo.TryParseInt32(aValue, out num) == true)
        {
          Value = num;
        }
        else
        {
          NotAvailable = true;
        }
      }
    }

    public TIBBInt32 Copy()
    {
      return (TIBBInt32)MemberwiseClone();
    }

    public TIBBInt32 Copy(int aValue)
    {
      TIBBInt32 copy = Copy();
      copy.Value = aValue;
      return copy;
    }
    /// <summary>
    /// Tempering a new value happens when merging with the old value to replace missing
    /// values or to preserve a non change.
    /// </summary>
    /// <param name="anOldValue"></param>
    public void Temper(TIBBInt32 anOldValue)
    {
      if (anOldValue == null)
      {
        return;
      }

      if (HasValue)
      {
        return;
      }

      if (anOldValue.HasValue)
      {
        NotAvailable = false;
        NoChange = false;
        Value = anOldValue.Value;
        return;
      }

      if (anOldValue.NoChange)
      {
        NotAvailable = false;
        NoChange = true;
        return;
      }
    }

    public override string ToString()
    {
      if (!HasValue)
      {
        return base.ToString();
      }
      return USInfo.ToString(Value);
    }

  }//TIBBInt32

  /// <summary>
  /// Int64 as a variable is not as fundamental as Int32 as a
  /// buffer member. In the computer memory it can be part of 
  /// a native hardware register size. Typical implementations
  /// words are viewed as 16 bits versus 32 bit.
  /// </summary>
  public class TIBBInt64 : TIBBValue
  {
    public long Value;

    public TIBBInt64()
    {
    }

    public TIBBInt64(long aValue)
    {
      NotAvailable = false;
      NoChange = false;
      Value = aValue;
    }

    public TIBBInt64(string aValue)
    {
      Parse(aValue);
    }
    protected void Parse(string aValue)
    {
      if (Process(aValue))
      {
        long num;
        if (USInfo.TryParseInt64(aValue, out num) == true)
        {
          Value = num;
        }
        else
        {
          NotAvailable = true;
        }
      }
    }

    public TIBBInt64 Copy()
    {
      return (TIBBInt64)MemberwiseClone();
    }

    public TIBBInt64 Copy(long aValue)
    {
      TIBBInt64 copy = Copy();
      copy.Value = aValue;
      return copy;
    }
    /// <summary>
    /// Tempering a new value happens when merging with the old value to replace missing
    /// values or to preserve a non change.
    /// </summary>
    /// <param name="anOldValue"></param>
    public void Temper(TIBBInt64 anOldValue)
    {
      if (anOldValue == null)
      {
        return;
      }

      if (HasValue)
      {
        return;
      }

      if (anOldValue.HasValue)
      {
        NotAvailable = false;
        NoChange = false;
        Value = anOldValue.Value;
        return;
      }

      if (anOldValue.NoChange)
      {
        NotAvailable = false;
        NoChange = true;
        return;
      }
    }

    static public TIBBInt64 operator -(TIBBInt64 x)
    {
      if (x != null)
      {
        return x.Copy(-x.Value);
      }
      return new TIBBInt64();
    }

    static public TIBBInt64 operator +(TIBBInt64 x, TIBBInt64 y)
    {
      if ((x == null) && (y == null))
      {
        return new TIBBInt64();
      }
      if (x == null)
      {
        return y.Copy();
      }
      if (y == null)
      {
        return x.Copy();
      }

      if ((x.HasValue == true) && (y.HasValue == true))
      {
        return new TIBBInt64(x.Value + y.Value);
      }
      else if (x.HasValue == true)
      {
        // The value constructor clears both flags, which match those of a copy since x has a
        // value.
        return new TIBBInt64(x.Value);
      }
      else if (y.HasValue == true)
      {
        return new TIBBInt64(y.Value);
      }
      return new TIBBInt64();
    }

    static public TIBBInt64 operator -(TIBBInt64 x, TIBBInt64 y)
    {
      return x + (-y);
    }

    /// <summary>
    /// Without a value both x &gt; y and x &lt; y are false, so they are not complements.
    /// </summary>
    static public bool operator >(TIBBInt64 x, long y)
    {
      if (x == null)
      {
        return false;
      }

      return x.HasValue && (x.Value > y);
    }

    static public bool operator <(TIBBInt64 x, long y)
    {
      if (x == null)
      {
        return false;
      }

      return x.HasValue && (x.Value < y);
    }

    public override string ToString()
    {
      if (!HasValue)
      {
        return base.ToString();
      }
      return USInfo.ToString(Value);
    }

  }//TIBBInt64

  ///<remarks>
  /// The external connectivity models used allow for bools to have a
  /// value with over the air transactions. This class is ready for
  /// derived implementations to add the more complete range of bool
  /// semantics.
  /// </remarks>
  public class TIBBBool : TIBBValue
  {
    public bool Value;

    public TIBBBool()
    {
    }

    public TIBBBool(bool aValue)
    {
      NoChange = false;
      NotAvailable = false;
      Value = aValue;
    }
    ///<remarks>
    /// Derived implementations for external connectivity can
    /// realize the TIBBBool via a TIBBInt32 buffer member.
    /// </remarks>
    public TIBBBool(TIBBInt32 aValue) : base(aValue)
    {
      // Only exactly 1 maps to true, and any other number maps to false. The flags come from the
      // base copy.
      if ((aValue != null) && (aValue.HasValue == true))
      {
        Value = (aValue.Value == 1);
      }
    }

    public TIBBBool(string aValue)
    {
      Parse(aValue);
    }

    protected void Parse(string aValue)
    {
      if (Process(aValue))
      {
        bool flag;
        if (USInfo.TryParseBool(aValue, out flag) == true)
        {
          Value = flag;
        }
        else
        {
          NotAvailable = true;
        }
      }
    }

    public TIBBBool Copy()
    {
      return (TIBBBool)MemberwiseClone();
    }

    public TIBBBool Copy(bool aValue)
    {
      TIBBBool copy = Copy();
      copy.Value = aValue;
      return copy;
    }
    /// <summary>
    /// Tempering a new value happens when merging with the old value to replace missing
    /// values or to preserve a non change.
    /// </summary>
    /// <param name="anOldValue"></param>
    public void Temper(TIBBBool anOldValue)
    {
      if (anOldValue == null)
      {
        return;
      }

      if (HasValue)
      {
        return;
      }

      if (anOldValue.HasValue)
      {
        NotAvailable = false;
        NoChange = false;
        Value = anOldValue.Value;
        return;
      }

      if (anOldValue.NoChange)
      {
        NotAvailable = false;
        NoChange = true;
        return;
      }
    }

    public override string ToString()
    {
      if (!HasValue)
      {
        return base.ToString();
      }
      return USInfo.ToString(Value);
    }

  }//TIBBBool

  /// <summary>
  /// A text attribute from IBB, taken as it comes.
  /// </summary>
  public class TIBBString : TIBBValue
  {
    public string Value;

    /// <summary>
    /// Value stays null for null or empty input, and the flags show which case occurred.
    /// </summary>
    public TIBBString(string aValue)
    {
      if (Process(aValue))
      {
        Value = aValue;
      }
    }

  }//TIBBString
}
