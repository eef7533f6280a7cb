using Android.OS;

namespace GalleDor.ObteVan.OS
{
  /// <summary>
  /// A ResultReceiver, handed to another app with a request, that passes the app's result to the callback.
  /// </summary>
  public class TFCResultReceiver
  {
    private readonly TReceiver fReceiver;

    public TFCResultReceiver(TOnResultReceiver aCallback)
    {
      fReceiver = new TReceiver(aCallback);
    }

    public ResultReceiver Receiver()
    {
      return fReceiver;
    }

    private class TReceiver : ResultReceiver
    {
      private readonly TOnResultReceiver fCallback;

      public TReceiver(TOnResultReceiver aCallback) : base(null)
      {
        fCallback = aCallback;
      }

      protected override void OnReceiveResult(int resultCode, Bundle resultData)
      {
        fCallback(resultCode, resultData);
      }
    }
  }
}
