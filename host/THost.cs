// The host that plays Android's part: it starts the application, its activity and the service, answers permission
// requests as a user would, and carries intents and the devices' input between the service and JSON lines.
using System.Text;
using System.Text.Json;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hardware;
using Android.Hardware.Usb;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using AndroidX.Core.App;
using Com.Fc.Ibb;
using EventManager;
using GalleDor.BoundService;
using GalleDor.DataClasses;

namespace Host
{
  /// <summary>
  /// Plays Android's part for the service: creates the application, launches EventActivity and answers its
  /// permission requests as a user would, creates and binds the service, and carries intents between the
  /// service and a client given as JSON lines.
  /// </summary>
  public class THost : IIntentServiceConnectionCallback, IDisposable
  {
    private readonly Func<string, bool> fAllow;
    private readonly Action<string> fOutput;
    private readonly Intent fBindIntent = new Intent(EventManager.EventService.VEE_EVENTSERVICE_INTENT);
    private EventManager.EventService fService;
    private IntentServiceConnection fConnection;
    private long fLastOutputTicks = System.Environment.TickCount64;

    /// <param name="anAllow">whether the user taps "Allow" for a permission (or, for null, for the battery optimization exemption)</param>
    public THost(string aDataDirectory, Func<string, bool> anAllow, Action<string> anOutput)
    {
      fAllow = anAllow;
      fOutput = anOutput;
      Context.DataDirectory = aDataDirectory;
      Directory.CreateDirectory(aDataDirectory);
      lock (Context.GrantedPermissions)
      {
        Context.GrantedPermissions.Clear();
      }
      PowerManager.IgnoringBatteryOptimizations = false;
      Context.ActivityStarter = StartActivity;
      IBBProbeManager.Install();
    }

    public EventManager.EventService Service => fService;

    /// <summary>
    /// The application starts, the launcher opens EventActivity, then a client binds the service.
    /// </summary>
    public void Start()
    {
      new EventService.MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
      StartActivity(new Intent(Android.App.Application.Context, typeof(EventService.EventActivity)));
      fService = new EventManager.EventService();
      fService.OnCreate();
      fConnection = new IntentServiceConnection(fService.OnBind(fBindIntent), this);
    }

    private void StartActivity(Intent anIntent)
    {
      if (anIntent.ComponentType != typeof(EventService.EventActivity))
      {
        return;
      }
      EventService.EventActivity anActivity = new EventService.EventActivity { Intent = anIntent };
      anActivity.PerformCreate(null);
      anActivity.PerformResume();
      AnswerRequests();
      anActivity.PerformDestroy();
    }

    /// <summary>
    /// The user answers each dialog that the activity opens, until it opens no more.
    /// </summary>
    private void AnswerRequests()
    {
      bool anAnswered = true;
      while (anAnswered)
      {
        anAnswered = false;
        while (ActivityCompat.PendingPermissionRequests.TryDequeue(out var aRequest))
        {
          anAnswered = true;
          Permission[] aResults = aRequest.permissions.Select(aPermission => fAllow(aPermission) ? Permission.Granted : Permission.Denied).ToArray();
          lock (Context.GrantedPermissions)
          {
            Context.GrantedPermissions.UnionWith(aRequest.permissions.Where(aPermission => fAllow(aPermission)));
          }
          aRequest.activity.OnRequestPermissionsResult(aRequest.requestCode, aRequest.permissions, aResults);
        }
        while (Activity.PendingActivityResults.TryDequeue(out var aRequest))
        {
          anAnswered = true;
          PowerManager.IgnoringBatteryOptimizations |= fAllow(null);
          aRequest.activity.DeliverActivityResult(aRequest.requestCode, fAllow(null) ? Result.Ok : Result.Canceled, null);
        }
      }
    }

    /// <summary>
    /// Sends one JSON line: an intent {"action":..,"extras":{..}}, a GPS fix {"location":{..}}, the automotive inputs'
    /// state {"gpio": bits}, what the CA IOBox reads {"iobox":{"rpm":..,"pto":..,"diagCode":..,"connected":..}},
    /// a CAN frame {"can":[..]}, a J1708 message {"j1708":[..]}, the CAN bus's baud rate {"canbaud": kbit/s} or
    /// {"wait": milliseconds}.
    /// </summary>
    public void Send(string aLine)
    {
      using JsonDocument aDocument = JsonDocument.Parse(aLine);
      JsonElement aRoot = aDocument.RootElement;
      if (aRoot.TryGetProperty("wait", out JsonElement aWait))
      {
        Thread.Sleep(aWait.GetInt32());
        return;
      }
      if (aRoot.TryGetProperty("location", out JsonElement aLocation))
      {
        ((LocationManager)fService.GetSystemService(Context.LocationService)).Post(Location(aLocation));
        return;
      }
      if (aRoot.TryGetProperty("gpio", out JsonElement aGPIO))
      {
        ((SensorManager)fService.GetSystemService(Context.SensorService)).Post(SensorType.MagneticFieldUncalibrated, new float[] { aGPIO.GetInt32() });
        return;
      }
      if (aRoot.TryGetProperty("iobox", out JsonElement anIOBox))
      {
        JsonElement? Value(string aName) => anIOBox.TryGetProperty(aName, out JsonElement aValue) ? aValue : null;
        IBBProbeManager.Feed(Value("rpm")?.GetDouble(), Value("pto")?.GetBoolean(), Value("diagCode")?.GetInt32(), Value("connected")?.GetBoolean());
        return;
      }
      UsbCanAdapter aCanAdapter = ((UsbManager)fService.GetSystemService(Context.UsbService)).CanAdapter;
      if (aRoot.TryGetProperty("canbaud", out JsonElement aBaudRate))
      {
        aCanAdapter.BusBaudRate = aBaudRate.GetInt32();
        return;
      }
      if (aRoot.TryGetProperty("can", out JsonElement aFrame))
      {
        aCanAdapter.PostCan(aFrame.EnumerateArray().Select(aByte => aByte.GetByte()).ToArray());
        return;
      }
      if (aRoot.TryGetProperty("j1708", out JsonElement aMessage))
      {
        aCanAdapter.PostJ1708(aMessage.EnumerateArray().Select(aByte => aByte.GetByte()).ToArray());
        return;
      }
      Intent anIntent = new Intent(aRoot.GetProperty("action").GetString());
      if (aRoot.TryGetProperty("extras", out JsonElement anExtras))
      {
        foreach (JsonProperty anExtra in anExtras.EnumerateObject())
        {
          PutExtra(anIntent, anExtra.Name, anExtra.Value);
        }
      }
      fConnection.Send(anIntent);
    }

    /// <summary>
    /// A fix from the GPS: {"latitude":..,"longitude":..,"time": ms since 1970 UTC} and, when known, speed (m/s),
    /// altitude (m), bearing (degrees).
    /// </summary>
    private static Location Location(JsonElement aValue)
    {
      Location aLocation = new Location(LocationManager.GpsProvider)
      {
        Latitude = aValue.GetProperty("latitude").GetDouble(),
        Longitude = aValue.GetProperty("longitude").GetDouble(),
        Time = aValue.GetProperty("time").GetInt64(),
      };
      if (aValue.TryGetProperty("speed", out JsonElement aSpeed))
        aLocation.Speed = aSpeed.GetSingle();
      if (aValue.TryGetProperty("altitude", out JsonElement anAltitude))
        aLocation.Altitude = anAltitude.GetDouble();
      if (aValue.TryGetProperty("bearing", out JsonElement aBearing))
        aLocation.Bearing = aBearing.GetSingle();
      return aLocation;
    }

    private static void PutExtra(Intent anIntent, string aName, JsonElement aValue)
    {
      switch (aValue.ValueKind)
      {
        case JsonValueKind.String:
          anIntent.PutExtra(aName, aValue.GetString());
          break;
        case JsonValueKind.True:
        case JsonValueKind.False:
          anIntent.PutExtra(aName, aValue.GetBoolean());
          break;
        case JsonValueKind.Number:
          if (aValue.TryGetInt32(out int anInt))
            anIntent.PutExtra(aName, anInt);
          else if (aValue.TryGetInt64(out long aLong))
            anIntent.PutExtra(aName, aLong);
          else
            anIntent.PutExtra(aName, aValue.GetDouble());
          break;
        case JsonValueKind.Array:
          if (aValue.EnumerateArray().All(anElement => anElement.ValueKind == JsonValueKind.Number))
            anIntent.PutExtra(aName, aValue.EnumerateArray().Select(anElement => anElement.GetByte()).ToArray());
          else
            anIntent.PutStringArrayListExtra(aName, aValue.EnumerateArray().Select(anElement => anElement.GetString()).ToList());
          break;
        case JsonValueKind.Object:
          anIntent.PutExtra(aName, new XferNameValue(new TFCNameValue(aValue.GetProperty("name").GetString(), Variant(aValue.GetProperty("value")))));
          break;
      }
    }

    private static TFCVARIANT Variant(JsonElement aValue)
    {
      switch (aValue.ValueKind)
      {
        case JsonValueKind.Number:
          return new TFCVARIANT(aValue.GetDouble());
        case JsonValueKind.True:
        case JsonValueKind.False:
          return new TFCVARIANT(aValue.GetBoolean());
        default:
          return new TFCVARIANT(aValue.GetString());
      }
    }

    /// <summary>
    /// An intent from the service, printed as one JSON line.
    /// </summary>
    public void HandleMessage(Intent anIntent)
    {
      fOutput(ToJson(anIntent));
      fLastOutputTicks = System.Environment.TickCount64;
    }

    public static string ToJson(Intent anIntent)
    {
      using MemoryStream aStream = new MemoryStream();
      using (Utf8JsonWriter aWriter = new Utf8JsonWriter(aStream))
      {
        aWriter.WriteStartObject();
        aWriter.WriteString("action", anIntent.Action);
        aWriter.WriteStartObject("extras");
        Bundle anExtras = anIntent.Extras;
        foreach (string aKey in anExtras?.KeySet() ?? new List<string>())
        {
          aWriter.WritePropertyName(aKey);
          WriteValue(aWriter, anExtras.Get(aKey));
        }
        aWriter.WriteEndObject();
        aWriter.WriteEndObject();
      }
      return Encoding.UTF8.GetString(aStream.ToArray());
    }

    private static void WriteValue(Utf8JsonWriter aWriter, object aValue)
    {
      switch (aValue)
      {
        case null:
          aWriter.WriteNullValue();
          break;
        case string aString:
          aWriter.WriteStringValue(aString);
          break;
        case bool aBool:
          aWriter.WriteBooleanValue(aBool);
          break;
        case int anInt:
          aWriter.WriteNumberValue(anInt);
          break;
        case long aLong:
          aWriter.WriteNumberValue(aLong);
          break;
        case double aDouble:
          aWriter.WriteNumberValue(aDouble);
          break;
        case byte[] aBytes:
          aWriter.WriteStartArray();
          foreach (byte aByte in aBytes)
            aWriter.WriteNumberValue(aByte);
          aWriter.WriteEndArray();
          break;
        case IParcelable aParcelable:
          aWriter.WriteRawValue(aParcelable.ToString());
          break;
        case System.Collections.IEnumerable aList:
          aWriter.WriteStartArray();
          foreach (object anItem in aList)
            WriteValue(aWriter, anItem);
          aWriter.WriteEndArray();
          break;
        default:
          aWriter.WriteStringValue(aValue.ToString());
          break;
      }
    }

    /// <summary>
    /// Waits until the service has sent nothing for the given time.
    /// </summary>
    public void Settle(int aQuietMilliseconds)
    {
      Thread.Sleep(aQuietMilliseconds);
      while (System.Environment.TickCount64 - fLastOutputTicks < aQuietMilliseconds)
      {
        Thread.Sleep(aQuietMilliseconds / 4);
      }
    }

    /// <summary>
    /// The client unbinds and Android destroys the service.
    /// </summary>
    public void Dispose()
    {
      fConnection?.Dispose();
      fService?.OnUnbind(fBindIntent);
      fService?.OnDestroy();
    }
  }
}
