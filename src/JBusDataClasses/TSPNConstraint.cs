/*
 * Decides that an SPN reading has settled. It needs a run of consecutive readings in which each
 * one is no lower than the one before and no more than MaximumChange above it, and the run must
 * reach MinimumUpdates. Arguments at or below 1 for updates, or at or below 0 for change, fall
 * back to the defaults of 2 and 100.
 */
namespace GalleDor.JBusDataClasses
{
  public class TSPNConstraint
  {
    //This class is used to establish the presence of a valid SPN from a number of readings within a
    //maximum range. A new instance is needed for each SPN repesented.

    private const int DefaultMinimumUpdates = 2;
    private const double DefaultMaximumChange = 100;

    private double fMaximumChange = DefaultMaximumChange;
    private int fMinimumUpdates = DefaultMinimumUpdates;
    private int fUpdateCount;
    private double fSetPoint;

    public TSPNConstraint()
    {
    }

    public TSPNConstraint(int aMinimumUpdates, double aMaximumChange)
    {
      SetMinimumUpdates(aMinimumUpdates);
      SetMaximumChange(aMaximumChange);
    }

    /// <summary>
    /// Only a zero or positive step up to fMaximumChange is accepted, so any decrease breaks the
    /// run.
    /// </summary>
    public bool Current(double cValue, double nValue)
    {
      var tValue = nValue - cValue;
      return ((tValue >= 0) && (tValue <= fMaximumChange));
    }

    /// <summary>
    /// Trace with the defaults: 50 sets the count to 1 and returns false; 120 is 70 higher, so the
    /// count becomes 2 and it returns true; 300 is 180 higher, so the count resets to 1 and it
    /// returns false. Once set, each accepted reading returns true without raising the count
    /// further.
    /// </summary>
    public bool Initial(double nValue)
    {
      if (fUpdateCount == 0)
      {
        fUpdateCount = 1;
        fSetPoint = nValue;
        return false;
      }
      if (Current(fSetPoint, nValue))
      {
        fSetPoint = nValue;
        if (IsSet())
          return true;
        fUpdateCount++;
        return IsSet();
      }
      fUpdateCount = 1;
      fSetPoint = nValue;
      return false;
    }

    public double MaximumChange
    {
      get { return fMaximumChange; }
    }

    public int MinimumUpdates
    {
      get { return fMinimumUpdates; }
    }

    public bool IsSet()
    {
      return (fUpdateCount >= fMinimumUpdates);
    }

    public int UpdateCount
    {
      get { return fUpdateCount; }
    }

    public double SetPoint
    {
      get { return fSetPoint; }
    }

    private void SetMinimumUpdates(int aMinimumUpdates)
    {
      fMinimumUpdates = aMinimumUpdates > 1 ? aMinimumUpdates : DefaultMinimumUpdates;
    }

    private void SetMaximumChange(double aMaximumChange)
    {
      fMaximumChange = aMaximumChange > 0 ? aMaximumChange : DefaultMaximumChange;
    }
  }
}
