/*
 * Drives the sensor inputs of a service run and reads the results through reports. GPIO values
 * sent with Device set the ignition input and the two drum sensor inputs; an iobox object supplies
 * the IO box status; IBBMESSAGE intents carry XML answers. Each test first starts the service with
 * the settings it needs, mostly with the IBB probe off. Pulse times the GPIO changes with
 * Thread.Sleep, which is why the speed asserts take ranges. Two tests start a second run on the
 * first run's data directory to check that values kept on disk come back.
 */
using System.Text.Json;
using Xunit;

namespace EventService.Tests
{
  /// <summary>
  /// Ignition from the GPIO inputs, drum rotation and PTO sensors, IBB messages.
  /// </summary>
  public class SensorTests
  {
    private const string EventServiceIntent = "com.fc.vee.EVENTSERVICE";
    private static readonly string[] DrumItems = { "FCDrumRotationSpeed", "FCDrumRotationDirection", "FCDrumRotationCount", "FCDrumRotationDiagnosticCode", "FCPtoSensorState" };

    /// <summary>
    /// Inputs in turns, each held 100 ms.
    /// </summary>
    private static void Pulse(TServiceRun aRun, int aCycles, params int[] anInputs)
    {
      // Each cycle steps through anInputs in order, so Pulse(aRun, 4, 2, 6, 4, 0) sends 16 values
      // over about 1.6 s.
      for (int i = 0; i < aCycles; i++)
      {
        foreach (int anInput in anInputs)
        {
          aRun.Device(new { gpio = anInput });
          Thread.Sleep(100);
        }
      }
    }

    [Fact]
    public void IgnitionInputIsReportedAndKept()
    {
      string aData;
      using (TServiceRun aRun = new TServiceRun())
      {
        aData = aRun.DataDirectory;
        aRun.Send(EventServiceIntent, new { ibbProbeEnabled = false });
        aRun.Report("FCIgnitionIO");
        // gpio 1 turns the ignition input on and 6 turns it off, as the two reports below show.
        aRun.Device(new { gpio = 1 });
        Assert.True(aRun.Report("FCIgnitionIO")["FCIgnitionIO"].GetBoolean());
        aRun.Device(new { gpio = 6 });
        Assert.False(aRun.Report("FCIgnitionIO")["FCIgnitionIO"].GetBoolean());
        aRun.Device(new { gpio = 1 });
        // The service's own ignition state is the string 1 after the input goes on again.
        Assert.Equal("1", aRun.Service.IgnitionState);
      }
      // the checker starts again with the input not yet known: the kept state stands
      using (TServiceRun aRun = new TServiceRun(aDataDirectory: aData))
      {
        // No gpio value is sent in this run; the true comes from the state the first run kept.
        Assert.True(aRun.Report("FCIgnitionIO")["FCIgnitionIO"].GetBoolean());
      }
    }

    [Fact]
    public void ABSensorCountsTurnsAndTellsDirection()
    {
      using TServiceRun aRun = new TServiceRun();
      // drsNumberOfMagnets -1 reads the two inputs as a pair whose order gives the direction.
      aRun.Send(EventServiceIntent, new { ibbProbeEnabled = false, drsEnabled = true, drsNumberOfMagnets = "-1" });
      aRun.Report(DrumItems);
      // A (IO_2) leads B (IO_3) by a quarter turn: clockwise; a turn every 400 ms
      Pulse(aRun, 4, 2, 6, 4, 0);
      Dictionary<string, JsonElement> aReport = aRun.Report(DrumItems);
      Assert.Equal(1, aReport["FCDrumRotationDirection"].GetDouble());
      // Four cycles give a count of 3; a turn every 400 ms is 150 per minute, and the range allows
      // for sleep jitter.
      Assert.Equal(3, aReport["FCDrumRotationCount"].GetDouble());
      Assert.InRange(aReport["FCDrumRotationSpeed"].GetDouble(), 75, 155);
      // B leads A: counter clockwise, and the count goes on
      Pulse(aRun, 4, 4, 6, 2, 0);
      aReport = aRun.Report(DrumItems);
      Assert.Equal(-1, aReport["FCDrumRotationDirection"].GetDouble());
      // The count goes up by 4 more whatever the direction: 3 + 4 = 7.
      Assert.Equal(7, aReport["FCDrumRotationCount"].GetDouble());
    }

    [Fact]
    public void DirectionPulseSensorCountsEachMagnet()
    {
      using TServiceRun aRun = new TServiceRun();
      // With 4 magnets, each IO_3 pulse counts a quarter turn, and IO_2 gives the direction.
      aRun.Send(EventServiceIntent, new { ibbProbeEnabled = false, drsEnabled = true, drsNumberOfMagnets = "4" });
      aRun.Report(DrumItems);
      // direction (IO_2) off: counter clockwise; a pulse (IO_3) every 200 ms, four to a turn
      Pulse(aRun, 5, 4, 0);
      Dictionary<string, JsonElement> aReport = aRun.Report(DrumItems);
      Assert.Equal(-1, aReport["FCDrumRotationDirection"].GetDouble());
      // Five pulses give 1.0 turns; at one pulse every 200 ms a turn takes 800 ms, which is 75 per
      // minute, near the top of the speed range.
      Assert.Equal(1.0, aReport["FCDrumRotationCount"].GetDouble(), 3);
      Assert.InRange(aReport["FCDrumRotationSpeed"].GetDouble(), 35, 78);
    }

    [Fact]
    public void IOBoxStatusGivesSpeedDiagnosticCodeAndPto()
    {
      using TServiceRun aRun = new TServiceRun();
      aRun.Send(EventServiceIntent, new { ibbProbeEnabled = false, drsEnabled = true, drsNumberOfMagnets = "0", ptoEnabled = true });
      // Ignition is set on before the IO box status is sent.
      aRun.Send("com.fc.vee.IGNITIONUPDATE", new { ignitionState = true });
      // With magnets set to 0, the IO box status gives the values: its signed rpm gives speed 6.5
      // and direction -1.
      aRun.Device(new { iobox = new { rpm = -6.5, diagCode = 3, pto = true } });
      Dictionary<string, JsonElement> aReport = aRun.ReportUntil(aValues => aValues["FCDrumRotationCount"].ValueKind == JsonValueKind.Number && aValues["FCDrumRotationCount"].GetDouble() > 0 && aValues["FCPtoSensorState"].ValueKind == JsonValueKind.True, DrumItems);
      Assert.Equal(6.5, aReport["FCDrumRotationSpeed"].GetDouble());
      Assert.Equal(-1, aReport["FCDrumRotationDirection"].GetDouble());
      Assert.Equal(3, aReport["FCDrumRotationDiagnosticCode"].GetDouble());
      Assert.True(aReport["FCPtoSensorState"].GetBoolean());

      // the reversed PTO input is off while the PTO is on
      aRun.Send(EventServiceIntent, new { ibbProbeEnabled = false, drsEnabled = true, drsNumberOfMagnets = "0", ptoEnabled = true, ptoReverseState = true });
      // Sending the start again with ptoReverseState inverts the reading, so the box's pto true is
      // reported as false.
      Assert.Equal(JsonValueKind.False, aRun.ReportUntil(aValues => aValues["FCPtoSensorState"].ValueKind == JsonValueKind.False, DrumItems)["FCPtoSensorState"].ValueKind);
      // an IOBox that does not answer gives a NACK: the last values stand
      aRun.Device(new { iobox = new { rpm = 2.0, connected = false } });
      // Gives the NACK time to be handled; the 2.0 from the box that is not connected does not
      // replace 6.5.
      Thread.Sleep(2500);
      Assert.Equal(6.5, aRun.Report(DrumItems)["FCDrumRotationSpeed"].GetDouble());
    }

    [Fact]
    public void IBBMessageValuesAreReportedAndKept()
    {
      const string IBBMessage = "com.fc.vee.IBBMESSAGE";
      string aData;
      using (TServiceRun aRun = new TServiceRun())
      {
        aData = aRun.DataDirectory;
        aRun.Send(EventServiceIntent, new { ibbProbeEnabled = false });
        aRun.Send(IBBMessage, new { message = "<Packet><DsMain><Answer><Command>GetCAInfo</Command><IBBDrumRPM>3.25</IBBDrumRPM><IBBRawData>A1;B2</IBBRawData><FCTruckStatus>7</FCTruckStatus></Answer></DsMain></Packet>" });
        // Unclosed XML is ignored, and the 3.25 stands.
        aRun.Send(IBBMessage, new { message = "<Packet><DsMain><Answer><IBBDrumRPM>9</IBBDrumRPM>" });
        // An answer without DsMain is ignored as well.
        aRun.Send(IBBMessage, new { message = "<Packet><Answer><IBBDrumRPM>9</IBBDrumRPM></Answer></Packet>" });
        Dictionary<string, JsonElement> aReport = aRun.Report("FCIBBDrumRPM", "FCIBBRawData", "FCTruckStatus");
        Assert.Equal(3.25, aReport["FCIBBDrumRPM"].GetDouble());
        Assert.Equal("A1;B2", aReport["FCIBBRawData"].GetString());
        // FCTruckStatus inside an IBB answer is not taken as the truck status.
        Assert.Equal(JsonValueKind.Null, aReport["FCTruckStatus"].ValueKind);
        // an empty tag: not available
        aRun.Send(IBBMessage, new { message = "<Packet><DsMain><Answer><Command>SetNewLoad</Command><IBBRawData/></Answer></DsMain></Packet>" });
        Assert.Equal(JsonValueKind.Null, aRun.Report("FCIBBRawData")["FCIBBRawData"].ValueKind);
      }
      // after a restart the last message of each command applies again
      using (TServiceRun aRun = new TServiceRun(aDataDirectory: aData))
      {
        Dictionary<string, JsonElement> aReport = aRun.Report("FCIBBDrumRPM", "FCIBBRawData");
        // After the restart, the GetCAInfo answer sets 3.25 again, and the later SetNewLoad answer
        // leaves the raw data not available.
        Assert.Equal(3.25, aReport["FCIBBDrumRPM"].GetDouble());
        Assert.Equal(JsonValueKind.Null, aReport["FCIBBRawData"].ValueKind);
      }
    }
  }
}
