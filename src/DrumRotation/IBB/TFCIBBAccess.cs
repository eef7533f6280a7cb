/*
 * Sends commands to an external IBB service as Android intents through
 * FCServices.SendIBBProbeManager and routes replies back to a caller-supplied callback. Start,
 * stop and force-stop send only an action. EchoData and SendData also attach the payload and the
 * shared result receiver, so replies arrive on OnReceiveResult. Each send method returns whatever
 * SendIBBProbeManager reports.
 */
namespace GalleDor.DrumRotation.IBB
{
  using Android.Content;
  using Android.OS;
  using GalleDor.ObteVan.OS;
  using GalleDor.Utilities;

  public class TFCIBBAccess
  {
    const string TAG = "TFCIBBAccess";
    const string IBB_STARTSERVICE_INTENT = "com.fc.ibb.ibbservice.STARTSERVICE";
    const string IBB_STOPSERVICE_INTENT = "com.fc.ibb.ibbservice.STOPSERVICE";
    const string IBB_FORCESTOPSERVICE_INTENT = "com.fc.ibb.ibbservice.FORCESTOPSERVICE";
    const string IBB_SENDDATA_INTENT = "com.fc.ibb.ibbservice.SENDDATA";
    const string IBB_ECHO_INTENT = "com.fc.ibb.ibbservice.ECHO";
    const string IBBMANAGER_DATA_KEY = "data";
    const string IBBMANAGER_RECEIVER_KEY = "receiver";
    const string IBBMANAGER_SENDER_KEY = "sender";
    /// <summary>
    /// Matches Android's Activity.RESULT_OK value of -1; any other result code is only logged.
    /// </summary>
    const int RESULT_OK = -1;

    TFCIBBAccessCallback fCallback;
    readonly TFCResultReceiver fResultReceiver;

    public TFCIBBAccess(TFCIBBAccessCallback aCallback)
    {
      fCallback = aCallback;
      // One receiver is built per instance and reused by every send that asks for a reply, so all
      // replies land in OnReceiveResult.
      fResultReceiver = new TFCResultReceiver(OnReceiveResult);
    }

    /// <summary>
    /// With no callback set, results are dropped without logging. Any exception raised while
    /// reading the bundle or running the callback is caught and discarded, so it never reaches
    /// whoever delivered the result.
    /// </summary>
    public void OnReceiveResult(int resultCode, Bundle resultData)
    {
      try
      {
        if (fCallback != null)
        {
          if (resultCode == RESULT_OK)
          {
            var data = resultData.GetString(IBBMANAGER_DATA_KEY);
            TDebugUtilities.LogRecord(TAG, data);
            fCallback.Invoke(data);
          }
          else
          {
            TDebugUtilities.LogRecord(TAG, "OnReceiveResult received result code " + resultCode.ToString());
          }
        }
      }
      catch
      {
      }
    }

    public bool StartService()
    {
      Intent anIntent = new Intent(IBB_STARTSERVICE_INTENT);

      TDebugUtilities.LogRecord(TAG, "StartService");
      return FCServices.SendIBBProbeManager(anIntent);
    }


    public bool StopService()
    {
      Intent anIntent = new Intent(IBB_STOPSERVICE_INTENT);

      TDebugUtilities.LogRecord(TAG, "StopService");
      return FCServices.SendIBBProbeManager(anIntent);
    }


    public bool ForceStopService()
    {
      Intent anIntent = new Intent(IBB_FORCESTOPSERVICE_INTENT);

      TDebugUtilities.LogRecord(TAG, "ForceStopService");
      return FCServices.SendIBBProbeManager(anIntent);
    }


    public bool EchoData(string aData)
    {
      Intent anIntent = new Intent(IBB_ECHO_INTENT);

      // The receiver travels with the payload so the service has a way to answer this echo through
      // OnReceiveResult.
      anIntent.PutExtra(IBBMANAGER_RECEIVER_KEY, fResultReceiver.Receiver());
      anIntent.PutExtra(IBBMANAGER_DATA_KEY, aData);
      TDebugUtilities.Log(TAG, "EchoData " + aData);
      return FCServices.SendIBBProbeManager(anIntent);
    }


    public bool SendData(string aData)
    {
      Intent anIntent = new Intent(IBB_SENDDATA_INTENT);

      anIntent.PutExtra(IBBMANAGER_RECEIVER_KEY, fResultReceiver.Receiver());
      anIntent.PutExtra(IBBMANAGER_DATA_KEY, aData);
      // Unlike EchoData, a fixed sender string is added alongside the receiver and the data.
      anIntent.PutExtra(IBBMANAGER_SENDER_KEY, "com.fc.vee.EventServiceManager TFCIBBAccess");
      TDebugUtilities.LogRecord(TAG, "SendData " + aData);
      return FCServices.SendIBBProbeManager(anIntent);
    }


  } //end of TFCIBBAccess
}
