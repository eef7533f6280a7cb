/*
 * Tests custom events defined by a MUG configuration. Each test opens a service run and sends it
 * the event service intent, with or without a configuration. It then feeds SPN values through
 * external SPN update intents and checks the custom event intents that come back, in order, along
 * with the values the run reports. The MUG text is written with readable separators and converted
 * by Mug before sending. The malformed-record test reads the run's log files only after the run is
 * disposed.
 */
using System.Text.Json;
using Xunit;

namespace EventService.Tests
{
  /// <summary>
  /// Custom events from the MUG configuration.
  /// </summary>
  public class CustomEventTests
  {
    private const string EventServiceIntent = "com.fc.vee.EVENTSERVICE";

    /// <summary>
    /// A MUG configuration written with readable separators: | sections, ; records, , fields, : sub-fields.
    /// </summary>
    private static string Mug(string aText)
    {
      return aText.Replace('|', '\u0001').Replace(';', '\u0002').Replace(',', '\u0003').Replace(':', '\u0005');
    }

    private static void SendSPN(TServiceRun aRun, string anSPN, double aValue)
    {
      aRun.Send("com.fc.vee.EXTERNALSPNUPDATE", new { spn = new { name = anSPN, value = aValue } });
    }

    /// <summary>
    /// The next custom event: its name, whether active, and its items' values.
    /// </summary>
    private static (string, bool, Dictionary<string, JsonElement>) NextEvent(TServiceRun aRun)
    {
      // If no custom event arrives, Value throws and the test fails.
      JsonElement anEvent = aRun.Next("com.fc.vee.CUSTOMEVENT").Value;
      return (anEvent.GetProperty("name").GetString(), anEvent.GetProperty("isActive").GetBoolean(), TServiceRun.Items(anEvent));
    }

    [Fact]
    public void BuiltInConfigurationCountsRPMOverThreshold()
    {
      using TServiceRun aRun = new TServiceRun();
      aRun.Send(EventServiceIntent);
      SendSPN(aRun, "190", 150.0);
      (string aName, bool isActive, Dictionary<string, JsonElement> anItems) = NextEvent(aRun);
      // Both events come from SPN 190 alone. The count is 1 after the first event and still 1
      // after the second, so the accumulator counts activations, not updates.
      Assert.Equal(("CPT_Trigger", true, 150.0, 1), (aName, isActive, anItems["RPM"].GetDouble(), anItems["CPT_RPM"].GetInt32()));
      SendSPN(aRun, "190", 50.0);
      (aName, isActive, anItems) = NextEvent(aRun);
      Assert.Equal(("CPT_Trigger", false, 50.0, 1), (aName, isActive, anItems["RPM"].GetDouble(), anItems["CPT_RPM"].GetInt32()));
      // The report read after the event ends still gives 1: ending the event does not clear the
      // count.
      Assert.Equal(1, aRun.Report("CPT_RPM")["CPT_RPM"].GetInt32());
    }

    [Fact]
    public void EventNeedsAllItsConditionsAndItsResetEventClearsTheAccumulator()
    {
      using TServiceRun aRun = new TServiceRun();
      // HighRevs needs RPM over 2500. Speeding needs Speed over 100 and RPM over 1000. Revs counts
      // HighRevs and names Speeding after it.
      aRun.Send(EventServiceIntent, new { configuration = Mug("1|190,RPM;84,Speed|Revs,HighRevs,Speeding,COUNT"
        + "|HighRevs,,,RPM:Revs,C0:OVER:2500:0:0:RPM:;Speeding,,,Speed:Revs,C0:OVER:100:0:0:Speed:C1:OVER:1000:0:0:RPM:|") });
      aRun.Send(EventServiceIntent, new { truckNumber = "T-9" });  // a start without a configuration keeps the saved one
      SendSPN(aRun, "190", 3000.0);  // Speed not available: Speeding stays off
      SendSPN(aRun, "84", 120.0);
      SendSPN(aRun, "190", 2000.0);
      SendSPN(aRun, "190", 500.0);
      (string, bool, double)[] anEvents = Enumerable.Range(0, 4).Select(i => NextEvent(aRun)).Select(anEvent => (anEvent.Item1, anEvent.Item2, anEvent.Item3["Revs"].GetDouble())).ToArray();
      Assert.Equal(new[] { ("HighRevs", true, 1.0), ("Speeding", true, 0.0), ("HighRevs", false, 0.0), ("Speeding", false, 0.0) }, anEvents);
    }

    [Fact]
    public void MalformedRecordsAreLoggedAndLeftOut()
    {
      string aData;
      using (TServiceRun aRun = new TServiceRun())
      {
        // Kept before disposal, because the log is read after the run is gone.
        aData = aRun.DataDirectory;
        aRun.Send(EventServiceIntent, new { configuration = Mug("2|19x0,Bad;190,RPM|Avg,Hi,,AVERAGE;Revs,Hi,,COUNT;Over,Hi,,SPNVALUE,NoItem"
          + "|Low,,,RPM,C0:UNDER:500:0:0:RPM:;Short,,,RPM,C0:OVER:500:RPM:;Hi,,,Revs,C0:OVER:2500:0:0:RPM:|extra") });
        // The records that are well formed still work: 3000 on SPN 190 turns on Hi, and Revs
        // counts it.
        SendSPN(aRun, "190", 3000.0);
        Assert.Equal("Hi", NextEvent(aRun).Item1);
        Dictionary<string, JsonElement> aReport = aRun.Report("Revs", "Bad", "Avg", "Over");
        Assert.Equal(1, aReport["Revs"].GetInt32());
        Assert.All(new[] { "Bad", "Avg", "Over" }, aName => Assert.Equal(JsonValueKind.Null, aReport[aName].ValueKind));
      }
      // Joins every *_EVENT.dat file under files/Logs in the run's data directory.
      string aLog = string.Concat(Directory.GetFiles(Path.Combine(aData, "files", "Logs"), "*_EVENT.dat").Select(File.ReadAllText));
      // Splitting on the message gives one more piece than it has occurrences, so six occurrences
      // give seven pieces.
      Assert.Equal(6, aLog.Split("Malformed MUG configuration").Length - 1);
    }
  }
}
