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
      // parceled as a plain ResultReceiver that sends to fReceiver: the other app cannot load TReceiver's class
      Parcel aParcel = Parcel.Obtain();
      fReceiver.WriteToParcel(aParcel, ParcelableWriteFlags.None);
      // Rewind so CreateFromParcel reads what WriteToParcel just wrote.
      aParcel.SetDataPosition(0);
      ResultReceiver aResult = (ResultReceiver)ResultReceiver.Creator.CreateFromParcel(aParcel);
      aParcel.Recycle();
      return aResult;
    }

    private class TReceiver : ResultReceiver
    {
      private readonly TOnResultReceiver fCallback;

      /// <summary>
      /// With a null handler, the callback runs on whichever thread delivers the result, not on the
      /// main thread.
      /// </summary>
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
