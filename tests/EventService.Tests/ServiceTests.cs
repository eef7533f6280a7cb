/*
 * Covers the service's intent interface as a client uses it: starting with EVENTSERVICE, updating
 * status, ignition, drum volume and external values, registering items, asking for fix reports and
 * opening the binding handshake. Answers come back as REPORTEVENT or BINDINGPROTOCOLSTARTRESPONSE
 * intents, read with Next or through TServiceRun's report helpers. State written to the data
 * directory, as log files and shared preferences, is checked on disk and again through a second
 * run on the same directory. The handshake test builds runs with a permission check that grants or
 * denies each permission by name.
 */
using System.Text.Json;
using Xunit;

namespace EventService.Tests
{
  /// <summary>
  /// Start and configure, fix reports, external values, registered items, the binding handshake.
  /// </summary>
  public class ServiceTests
  {
    private const string EventServiceIntent = "com.fc.vee.EVENTSERVICE";

    [Fact]
    public void StartSavesStateAndRestartsFromIt()
    {
      string aData;
      using (TServiceRun aRun = new TServiceRun())
      {
        aData = aRun.DataDirectory;
        aRun.Send(EventServiceIntent, new { truckNumber = "T-17", trakitContext = "ctx-1" });
        // The status id becomes FCTruckStatus, and its meaning is saved in the shared preferences.
        aRun.Send("com.fc.vee.STATUSUPDATE", new { statusId = "5", statusMeaningId = "Loading" });
        aRun.Send("com.fc.vee.IGNITIONUPDATE", new { ignitionState = true });
        Assert.Equal("5", aRun.Report("FCTruckStatus")["FCTruckStatus"].GetString());
        Assert.Equal("T-17", aRun.Service.TruckNumber);
      }
      string aLogs = Path.Combine(aData, "files", "Logs");
      // The context comes first and the truck number second, one per line.
      Assert.Equal(new[] { "ctx-1", "T-17" }, File.ReadAllLines(Path.Combine(aLogs, "TruckAndContext.txt")));
      Assert.True(File.Exists(Path.Combine(aLogs, "ChangedConfiguration.dat")));
      Assert.Contains("Loading", File.ReadAllText(Path.Combine(aData, "shared_prefs", "com.fc.vee.xml")));

      // a fix report before any start restarts from the saved state
      using (TServiceRun aRun = new TServiceRun(aDataDirectory: aData))
      {
        // No start intent is sent here; the report alone brings back the status meaning and the
        // ignition from the first run.
        Dictionary<string, JsonElement> aReport = aRun.Report("FCTruckStatusMeaning", "FCIgnitionIO");
        Assert.Equal("Loading", aReport["FCTruckStatusMeaning"].GetString());
        Assert.True(aReport["FCIgnitionIO"].GetBoolean());
        Assert.Equal("ctx-1", aRun.Service.TrakItContext);
      }
    }

    [Fact]
    public void FixReportAnswersEveryItemAndEachDataType()
    {
      using TServiceRun aRun = new TServiceRun();
      aRun.Send(EventServiceIntent);
      // An item the service does not know is still answered, with null, and routeTo comes back
      // unchanged.
      aRun.Send("com.fc.vee.FIXREPORT", new { items = new[] { "FCTruckStatus", "NoSuchItem" }, routeTo = "app1" });
      JsonElement aReport = aRun.Next("com.fc.vee.REPORTEVENT").Value;
      Assert.Equal("app1", aReport.GetProperty("routeTo").GetString());
      Assert.Equal(2, aReport.GetProperty("items_json").GetArrayLength());
      Assert.Equal(JsonValueKind.Null, TServiceRun.Items(aReport)["NoSuchItem"].ValueKind);

      Dictionary<string, JsonElement> aTypes = aRun.Report("TestDataTypes");
      // TestDataTypes answers one item per value type, in this order.
      Assert.Equal(new[] { "Byte", "Double", "Short", "Long", "Bytes", "String", "Boolean", "Int32" }, aTypes.Keys);
    }

    [Fact]
    public void ExternalValuesShowInLaterReports()
    {
      using TServiceRun aRun = new TServiceRun();
      aRun.Send(EventServiceIntent);
      aRun.Send("com.fc.vee.DRUMVOLUMEUPDATE", new { drumVolume = 7.5 });
      Assert.Equal(7.5, aRun.Report("FCDrumVolume")["FCDrumVolume"].GetDouble());
      aRun.Send("com.fc.vee.DRUMVOLUMEUPDATE", new { drumVolume = -3.0 });
      aRun.Send("com.fc.vee.EXTERNALSPNUPDATE", new { spn = new { name = "190", value = 1200.5 } });
      aRun.Send("com.fc.vee.EXTERNALITEMUPDATE", new { item = new { name = "Slump", value = "4\"" } });
      aRun.Send("com.fc.vee.EXTERNALITEMUPDATE", new { item = new { name = "FCTruckStatus", value = "9" } });
      Dictionary<string, JsonElement> aReport = aRun.Report("FCDrumVolume", "EngineSpeed", "Slump", "FCTruckStatus");
      // A negative drum volume reads as 0.
      Assert.Equal(0.0, aReport["FCDrumVolume"].GetDouble());
      // An external value for SPN 190 shows as the EngineSpeed item.
      Assert.Equal(1200.5, aReport["EngineSpeed"].GetDouble());
      Assert.Equal("4\"", aReport["Slump"].GetString());
      // An external item can set a built-in item such as FCTruckStatus, and can add a new one such
      // as Slump.
      Assert.Equal("9", aReport["FCTruckStatus"].GetString());
    }

    [Fact]
    public void RegisteredItemsAnswerWithTheirSPN()
    {
      using TServiceRun aRun = new TServiceRun();
      aRun.Send(EventServiceIntent);
      aRun.Send("com.fc.vee.EXTERNALSPNUPDATE", new { spn = new { name = "84", value = 55.0 } });
      // Each entry is name=SPN: RoadSpeed maps to SPN 84 and so gives 55.0, while an entry with no
      // '=' or with nothing after it answers null.
      aRun.Send("com.fc.vee.REGISTERITEM", new { items = new[] { "RoadSpeed=84", "NoSeparator", "=84", "Empty=" } });
      Dictionary<string, JsonElement> aReport = aRun.Report("RoadSpeed", "NoSeparator", "Empty");
      Assert.Equal(55.0, aReport["RoadSpeed"].GetDouble());
      Assert.Equal(JsonValueKind.Null, aReport["NoSeparator"].ValueKind);
      Assert.Equal(JsonValueKind.Null, aReport["Empty"].ValueKind);
    }

    [Fact]
    public void BindingHandshakeReportsThePermissions()
    {
      // Every permission is granted except background location: the minimum set holds, the full
      // and location sets do not, and the client is told to ask.
      using (TServiceRun aRun = new TServiceRun(aPermission => aPermission != "android.permission.ACCESS_BACKGROUND_LOCATION"))
      {
        aRun.Send("com.fc.vee.BINDINGPROTOCOLSTARTREQUEST", new { protocol = 34 });
        JsonElement aResponse = aRun.Next("com.fc.vee.BINDINGPROTOCOLSTARTRESPONSE").Value;
        Assert.True(aResponse.GetProperty("minimumpermission").GetBoolean());
        Assert.False(aResponse.GetProperty("allpermission").GetBoolean());
        Assert.False(aResponse.GetProperty("locationpermission").GetBoolean());
        Assert.True(aResponse.GetProperty("askpermission").GetBoolean());
        // the client unbinds; the host's unbind at the end then finds no connection held
        aRun.Service.OnUnbind(null);
      }
      // denied: the service is not ready, so it answers nothing and keeps the start queued
      using (TServiceRun aRun = new TServiceRun(aPermission => false))
      {
        // With every permission denied, the service is not ready.
        Assert.False(aRun.Service.IsReady());
        aRun.Send("com.fc.vee.BINDINGPROTOCOLSTARTREQUEST", new { protocol = 34 });
        aRun.Send(EventServiceIntent);
        aRun.Send("com.fc.vee.FIXREPORT", new { items = new[] { "FCTruckStatus" } });
        // Both waits run out, after 1.5 s and 0.5 s: no handshake answer and no report come.
        Assert.Null(aRun.Next("com.fc.vee.BINDINGPROTOCOLSTARTRESPONSE", 1500));
        Assert.Null(aRun.Next("com.fc.vee.REPORTEVENT", 500));
      }
    }
  }
}
