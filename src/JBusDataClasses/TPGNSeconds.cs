using System;

namespace GalleDor.JBusDataClasses
{
   public class TPGNSeconds
  {
    //Tracks the history of a J1939/J1587 packet over a number of 1 second intervals.
    //The PGN specific access maintains the countPerSecond. This may very from vehicle to vehicle,
    //however this will be used as the expected value base. In addition source/PGN are tracked via this object.

    private const uint NetworkMask = 0x00100000;
    private const int SourceShift = 24;
    private const uint PGNMask = 0x000FFFFF;

    private double fExpectedCountPerSecond;
    private double fIntervalsPerSecond = 10;
    private bool fActive = true;
    private uint fCurrentCount;
    private uint fKey;

    public static uint MakeKey(bool anIsJ1939, ushort aSource, uint aPGN) //J1939 /J1587 decides the network bit
    {
      // Fields are added, not masked: aPGN must fit in 20 bits or it spills into the network bit
      // and source. Only the low 8 bits of aSource survive the shift. Example: J1939, source 0x03,
      // PGN 0xFEF1 gives 0x0310FEF1.
      return (uint)((aSource << SourceShift) + (anIsJ1939 ? NetworkMask : 0) + aPGN);
    }

    //J1939 returns true, J1587 returns false.
    public static bool IsJ1939(uint aKey)
    {
      return ((aKey & NetworkMask) == NetworkMask);
    }

    public static ushort Source(uint aKey)
    {
      return (ushort) (aKey >> SourceShift);
    }

    public static uint PGN(uint aKey)
    {
      return (aKey & PGNMask);
    }

    //1 second bases
    public TPGNSeconds(bool anIsJ1939, ushort aSource, uint aPGN,
                       double anExpectedCountPerSecond, double anIntervalsPerSecond)
    {
      SetExpectedCountPerSecond(anExpectedCountPerSecond);
      SetIntervalsPerSecond(anIntervalsPerSecond);
      fCurrentCount = 0;
      fKey = MakeKey(anIsJ1939, aSource, aPGN);
    }

    private void SetExpectedCountPerSecond(double aValue)
    {
      // Anything below 1 becomes 0.1 (so 0.5 also becomes 0.1). This keeps the divisor in Seconds
      // non-zero.
      fExpectedCountPerSecond = ((aValue < 1) ? 0.1 : aValue);
    }

    private void SetIntervalsPerSecond(double aValue)
    {
      // Floored at 1 because Seconds divides by it.
      fIntervalsPerSecond = ((aValue < 1) ? 1 : aValue);
    }

    public void Increment()
    {
      // While inactive the count stays frozen and Seconds reports 0.
      if (fActive)
      {
        fCurrentCount++;
      }
    }

    public uint Key
    {
      get { return fKey; }
    }

    public double Seconds(uint aBaseCount, double anIntervalBias)
    {
      if (!fActive)
        return 0;
      // aBaseCount must not exceed CurrentCount, or the uint subtraction wraps. The result is
      // rounded down to a multiple of 1/IntervalsPerSecond. Example: 25 counts since base at 10
      // per second, 10 intervals, bias 0: floor(25) / 10 = 2.5 s. A bias of 0.5 rounds to the
      // nearest interval instead.
      return Math.Floor( (((double)(fCurrentCount - aBaseCount) * fIntervalsPerSecond) / (fExpectedCountPerSecond)) + anIntervalBias) / fIntervalsPerSecond;
    }

    public uint CurrentCount
    {
      get { return fCurrentCount; }
    }

    public bool PGNInKey(uint aPGN)
    {
      return (aPGN == PGN(fKey));
    }

    public bool IsJ1939()
    {
      return IsJ1939(fKey);
    }

    public ushort Source()
    {
      return Source(fKey);
    }

    public uint PGN()
    {
      return PGN(fKey);
    }

    public double ExpectedCountPerSecond
    {
      get { return fExpectedCountPerSecond; }
      set { SetExpectedCountPerSecond(value); }
    }

    public double IntervalsPerSecond
    {
      get { return fIntervalsPerSecond; }
      set { SetIntervalsPerSecond(value); }
    }

    public bool Active
    {
      get { return fActive; }
      set { fActive = value; }
    }
  }
}
