using System.Collections.Generic;

namespace GalleDor.JBusDataClasses
{
  /// <summary>
  /// A moving average over the latest samples: at most aMaxEntries of them, none older than
  /// aMaxInterval ticks (milliseconds) before the newest.
  /// </summary>
  public class TSmooth
  {
    private readonly int fMaxEntries;
    private readonly long fMaxInterval;
    private readonly Queue<KeyValuePair<long, double>> fEntries = new Queue<KeyValuePair<long, double>>();

    public TSmooth(int aMaxEntries, long aMaxInterval)
    {
      fMaxEntries = aMaxEntries < 1 ? 1 : aMaxEntries;
      fMaxInterval = aMaxInterval < 0 ? 0 : aMaxInterval;
    }

    /// <summary>
    /// Adds the sample taken at aTicks and returns the mean of the samples kept.
    /// </summary>
    public double Update(long aTicks, double aValue)
    {
      fEntries.Enqueue(new KeyValuePair<long, double>(aTicks, aValue));
      while (fEntries.Count > fMaxEntries || aTicks - fEntries.Peek().Key > fMaxInterval)
        fEntries.Dequeue();
      double lSum = 0.0;
      foreach (KeyValuePair<long, double> lEntry in fEntries)
        lSum += lEntry.Value;
      return lSum / fEntries.Count;
    }

    public void Reset()
    {
      fEntries.Clear();
    }

    public TSmooth Copy()
    {
      TSmooth lResult = new TSmooth(fMaxEntries, fMaxInterval);
      foreach (KeyValuePair<long, double> lEntry in fEntries)
        lResult.fEntries.Enqueue(lEntry);
      return lResult;
    }
  }
}
