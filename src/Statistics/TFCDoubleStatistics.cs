/*
 * Keeps a double sum under a lock, since C# makes no double read or addition atomic; Value,
 * Increment and Reset share that lock.
 */
namespace GalleDor.Statistics
{
  /// <summary>
  /// An accumulated double value, starting at 0.
  /// </summary>
  public class TFCDoubleStatistics
  {
    private readonly object fLock = new object();
    private double fValue;

    public double Value
    {
      get
      {
        lock (fLock)
        {
          return fValue;
        }
      }
    }

    public void Increment(double aValue)
    {
      lock (fLock)
      {
        fValue += aValue;
      }
    }

    public void Reset()
    {
      lock (fLock)
      {
        fValue = 0.0;
      }
    }
  }
}
