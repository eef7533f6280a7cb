using System.Text.Json;
using GalleDor.DigiWVA;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using Xunit;

namespace EventService.Tests
{
  /// <summary>
  /// The vehicle bus through a Digi WVA, its messages carried by subscription intents.
  /// </summary>
  public class DigiWVATests
  {
    private const string SubscriptionIntent = "com.fc.vt.SUBSCRIPTION";
    private const string DigiWVAConfig = "<Loader><Configuration><Service><Adapter>DigiWVA</Adapter><Network>DigiWVA</Network><Delay>1</Delay><Environment></Environment></Service><Source><Type>Live</Type><Name></Name></Source></Configuration></Loader>";

    /// <summary>
    /// A subscription message as the host takes it: an array of numbers.
    /// </summary>
    private static int[] Subscription(ushort anSPN, double aValue)
    {
      // Layout: type 1, source 0, the SPN in 2 bytes, then the value as an 8-byte double.
      // BitConverter uses the machine's byte order, which gives the low-byte-first layout only on
      // little-endian hosts.
      return new byte[] { 1, 0 }.Concat(BitConverter.GetBytes(anSPN)).Concat(BitConverter.GetBytes(aValue)).Select(aByte => (int)aByte).ToArray();
    }

    /// <summary>
    /// Sends the messages a cadence (250 ms) apart until the fix report of anItem shows aValue, or 10 s have passed:
    /// the first update of an SPN only starts its record, and under load an update may miss its window.
    /// </summary>
    private static JsonElement SubscribeUntil(TServiceRun aRun, object aMessages, string anItem, double aValue)
    {
      long aDeadline = System.Environment.TickCount64 + 10000;
      JsonElement aReport;
      do
      {
        // Sleeping before each send keeps the sends at least one cadence apart, so the repeat
        // after the first update, which only starts the record, can be taken.
        Thread.Sleep(250);
        aRun.Send(SubscriptionIntent, aMessages);
        aReport = aRun.Report(anItem)[anItem];
      }
      while (!(aReport.ValueKind == JsonValueKind.Number && aReport.GetDouble() == aValue) && System.Environment.TickCount64 < aDeadline);
      return aReport;
    }

    [Fact]
    public void SubscriptionsReachFixReportsOnTheirCadence()
    {
      using TServiceRun aRun = new TServiceRun();
      aRun.Send("com.fc.vee.EVENTSERVICE", new { xmlConfiguration = DigiWVAConfig });
      SubscribeUntil(aRun, new { message0 = Subscription(190, 1250.0), message1 = Subscription(84, 56.5) }, "EngineSpeed", 1250.0);
      // at once: inside the block window, dropped
      aRun.Send(SubscriptionIntent, new { message0 = Subscription(190, 9999.0) });
      Dictionary<string, JsonElement> aReport = aRun.Report("EngineSpeed", "WheelBasedVehicleSpeed");
      Assert.Equal(1250.0, aReport["EngineSpeed"].GetDouble());
      Assert.Equal(56.5, aReport["WheelBasedVehicleSpeed"].GetDouble());

      // malformed and unknown messages are skipped, the good one after them is taken
      Assert.Equal(1300.0, SubscribeUntil(aRun, new { message0 = new[] { 1, 2 }, message1 = new[] { 9, 1 }, message2 = Subscription(190, 1300.0) }, "EngineSpeed", 1300.0).GetDouble());

      // a DTC alert's J1939 codes give a fault event
      aRun.Send(SubscriptionIntent, new { message0 = new[] { 2, 2, 0, 0xCA, 0xFE, 0x04, 0xFF, 0x6E, 0x00, 0x03, 0x01 } });
      JsonElement aDiagnostic = Assert.Single(aRun.Next("com.fc.vee.FAULTEVENT").Value.GetProperty("items").EnumerateArray());
      Assert.Equal(("J1939", 13), (aDiagnostic.GetProperty("network").GetString(), aDiagnostic.GetProperty("warningLamp").GetInt32()));
      JsonElement aCode = Assert.Single(aDiagnostic.GetProperty("dtc").EnumerateArray());
      Assert.Equal((110, 3, 1), (aCode.GetProperty("spn").GetInt32(), aCode.GetProperty("fmi").GetInt32(), aCode.GetProperty("occurrenceCount").GetInt32()));
    }

    [Fact]
    public void UpdatesAreTakenOnlyOnTheSubscribedCadence()
    {
      TDigiWVASPNUpdateRecords aRecords = new TDigiWVASPNUpdateRecords();
      long aStart = TFCDateTime.Ticks;
      // True means blocked. Every call, taken or blocked, restarts the SPN's timing; an update is
      // taken only about one cadence after the previous one.
      Assert.True(aRecords.BlockUpdate(190, aStart));
      Assert.True(aRecords.BlockUpdate(190, aStart + 100));     // too soon
      Assert.False(aRecords.BlockUpdate(190, aStart + 350));    // 250 after the last
      Assert.True(aRecords.BlockUpdate(190, aStart + 1350));    // too late
      Assert.False(aRecords.BlockUpdate(190, aStart + 1600));
      Assert.True(aRecords.BlockUpdate(84, aStart + 1600));     // each SPN keeps its own record
    }

    [Fact]
    public void MessagesDecodeByTheirLayout()
    {
      // SPN 0xF5, 0x00 is 245, low byte first; the last 8 bytes are the double 55.0.
      var aSubscription = (TDigiWVASPNSubscriptionPacket)TDigiWVAPacketFactory.Create(new byte[] { 1, 3, 0xF5, 0x00, 0, 0, 0, 0, 0, 0x80, 0x4B, 0x40 });
      Assert.Equal((3, 245, 55.0), (aSubscription.Source, aSubscription.SPN, aSubscription.Value.DoubleValue));
      // Network byte 2 is J1939, source 0x17, PGN 0xCA, 0xFE is 0xFECA; what follows is the value.
      var anAlert = (TDigiWVADTCAlertPacket)TDigiWVAPacketFactory.Create(new byte[] { 2, 2, 0x17, 0xCA, 0xFE, 0xAA });
      Assert.Equal((TECUNetwork.J1939, 0x17, 0xFECA), (anAlert.Network, anAlert.Source, anAlert.PGN));
      Assert.Equal(new byte[] { 0xAA }, anAlert.Value);
      // Type 5, then four 4-byte counts, low byte first.
      var aStats = (TDigiWVAInterfaceStatsResponsePacket)TDigiWVAPacketFactory.Create(new byte[] { 5, 1, 0, 0, 0, 2, 0, 0, 0, 3, 0, 0, 0, 4, 0, 0, 0 });
      Assert.Equal((1, 2, 3, 4), (aStats.InPackets0, aStats.OutPackets0, aStats.InPackets1, aStats.OutPackets1));
      // One byte short of a subscription gives null.
      Assert.Null(TDigiWVAPacketFactory.Create(new byte[] { 1, 3, 0xF5, 0x00, 0, 0, 0, 0, 0, 0x80, 0x4B }));
      Assert.Null(TDigiWVAPacketFactory.Create(new byte[] { 3, 2, 0, 0 }));
      Assert.Null(TDigiWVAPacketFactory.Create(new byte[] { 0 }));

      // Extras are put out of order on purpose: messages come back by index from message0, and
      // message3 is dropped after the gap at message1's successor, message2.
      Android.Content.Intent anIntent = new Android.Content.Intent(SubscriptionIntent);
      anIntent.PutExtra("message1", new byte[] { 2 });
      anIntent.PutExtra("message0", new byte[] { 1 });
      anIntent.PutExtra("message3", new byte[] { 3 });
      Assert.Equal(new[] { new byte[] { 1 }, new byte[] { 2 } }, TDigiWVAUtilities.GetMessages(anIntent));
    }

    [Fact]
    public void FiltersAskForTheConfiguredSPNs()
    {
      using TServiceRun aRun = new TServiceRun();
      aRun.Send("com.fc.vee.EVENTSERVICE", new { xmlConfiguration = DigiWVAConfig });
      aRun.Send("com.fc.vee.REGISTERITEM", new { items = new[] { "RPM=190", "RoadSpeed=84", "Revs=190" } });
      aRun.Report("RPM");
      // After the leading byte, each active SPN once in 2 bytes, low byte first: 190 stands once
      // though RPM and Revs both use it.
      Assert.Equal(new byte[] { 17, 190, 0, 84, 0 }, TDigiWVAUtilities.EncodeSPNFilters(aRun.Service.engDiag.GetActiveSPNs()));

      // a loader without a WVA adapter, or one that does not parse, starts no bus: subscriptions on their cadence go nowhere
      aRun.Send("com.fc.vee.EVENTSERVICE", new { xmlConfiguration = "<Loader>" });
      for (int i = 0; i < 3; i++)
      {
        Thread.Sleep(250);
        aRun.Send(SubscriptionIntent, new { message0 = Subscription(190, 1200.5) });
      }
      // Three sends on the cadence would pass the first-update and block rules, so the null shows
      // the bus was never started.
      Assert.Equal(JsonValueKind.Null, aRun.Report("EngineSpeed")["EngineSpeed"].ValueKind);
    }
  }
}
