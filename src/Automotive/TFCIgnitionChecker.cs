namespace GalleDor.Automotive
{
  /// <summary>
  /// Watches the ignition input and reports its state to the callback.
  /// </summary>
  public class TFCIgnitionChecker : IDisposable
  {
    private TFCAutomotiveInputCallback fCallback;

    public TFCIgnitionChecker(TFCAutomotiveInputCallback aCallback)
    {
      fCallback = aCallback;
    }

    public void Dispose()
    {
      fCallback = null;
    }
  }

  public static class TFCIgnitionCheckerFactory
  {
    public static TFCIgnitionChecker Create(TFCAutomotiveInputCallback aCallback)
    {
      return new TFCIgnitionChecker(aCallback);
    }
  }
}
