using System;
using System.Buffers.Binary;
using System.Threading;

using GalleDor.FCDateTime;

namespace GalleDor.Statistics
{
  /// <summary>
  /// Base of the statistics classes: remembers when collection started and writes values into
  /// byte buffers. Place and Extract use little-endian order: 8 bytes for a long, 2 for a ushort;
  /// a byte[] is copied as it is, without a length.
  /// </summary>
  public abstract class TFCStatistics
  {
    private const int LongSize = sizeof(long);
    private const int UShortSize = sizeof(ushort);

    private long fStartTime = TFCDateTime.Ticks;

    /// <summary>
    /// The ticks at which collection started (creation or the last Reset).
    /// </summary>
    public long StartTime => fStartTime;

    /// <summary>
    /// Ticks since StartTime.
    /// </summary>
    public long Elapsed => TFCDateTime.Elapsed(fStartTime);

    public virtual void Reset()
    {
      fStartTime = TFCDateTime.Ticks;
    }

    /// <summary>
    /// Clears the values that are only meaningful per reporting period; the base holds none.
    /// </summary>
    public virtual void ResetVolatile()
    {
    }

    public abstract TFCStatistics Copy();

    protected virtual void Load(TFCStatistics aValue)
    {
      if (OkToCopy(aValue))
        fStartTime = aValue.fStartTime;
    }

    /// <summary>
    /// True when aValue can be loaded into this object: another object of the same class.
    /// </summary>
    protected bool OkToCopy(TFCStatistics aValue)
    {
      return aValue != null && !ReferenceEquals(aValue, this) && aValue.GetType() == GetType();
    }

    /// <summary>
    /// Adds aValue to aCounter atomically and returns the new value.
    /// </summary>
    public static long Increment(ref long aCounter, long aValue)
    {
      return Interlocked.Add(ref aCounter, aValue);
    }

    public virtual byte[] ToBytes()
    {
      byte[] lBytes = new byte[LongSize];
      Place(lBytes, 0, fStartTime);
      return lBytes;
    }

    public virtual int FromBytes(byte[] aBuffer, int aPosition)
    {
      return Extract(aBuffer, aPosition, ref fStartTime);
    }

    /// <summary>
    /// Writes aValue (a long, ushort or byte[]) into aBuffer at aPosition; returns the position after it.
    /// </summary>
    public static int Place<T>(byte[] aBuffer, int aPosition, T aValue)
    {
      switch (aValue)
      {
        case long lLong:
          BinaryPrimitives.WriteInt64LittleEndian(aBuffer.AsSpan(aPosition, LongSize), lLong);
          return aPosition + LongSize;
        case ushort lUShort:
          BinaryPrimitives.WriteUInt16LittleEndian(aBuffer.AsSpan(aPosition, UShortSize), lUShort);
          return aPosition + UShortSize;
        case byte[] lBytes:
          Buffer.BlockCopy(lBytes, 0, aBuffer, aPosition, lBytes.Length);
          return aPosition + lBytes.Length;
        default:
          throw new ArgumentException("Cannot place a " + typeof(T).Name, nameof(aValue));
      }
    }

    /// <summary>
    /// Reads aValue (a long or ushort) from aBuffer at aPosition; returns the position after it.
    /// </summary>
    public static int Extract<T>(byte[] aBuffer, int aPosition, ref T aValue)
    {
      if (typeof(T) == typeof(long))
      {
        long lLong = BinaryPrimitives.ReadInt64LittleEndian(aBuffer.AsSpan(aPosition, LongSize));
        aValue = (T)(object)lLong;
        return aPosition + LongSize;
      }
      if (typeof(T) == typeof(ushort))
      {
        ushort lUShort = BinaryPrimitives.ReadUInt16LittleEndian(aBuffer.AsSpan(aPosition, UShortSize));
        aValue = (T)(object)lUShort;
        return aPosition + UShortSize;
      }
      throw new ArgumentException("Cannot extract a " + typeof(T).Name, nameof(aValue));
    }
  }
}
