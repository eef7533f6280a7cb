using GalleDor.FCDateTime;

namespace GalleDor.Utilities
{
  /// <summary>
  /// A time span that starts when the object is made and expires after an interval in milliseconds.
  /// </summary>
  public class TTimeState
  {
    private readonly long fStarted;
    private readonly long fInterval;

    public TTimeState(long anInterval)
    {
      fStarted = TFCDateTime.Ticks;
      fInterval = anInterval;
    }

    /// <summary>
    /// True when aState's interval has passed; aDefault when there is no state.
    /// </summary>
    public static bool HasExpired(TTimeState aState, bool aDefault)
    {
      if (aState == null)
        return aDefault;
      return TFCDateTime.Elapsed(aState.fStarted) >= aState.fInterval * TFCDateTime.TicksPerMilliSecond;
    }
  }
}
