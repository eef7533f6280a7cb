/*
 * Drives the vehicle bus code in two ways. End to end, the tests post CAN frames and J1708 bytes
 * into the USB CAN adapter that a TServiceRun's service gets from its UsbManager, then read the
 * values back through reports and fault events. Directly, they call the SPN and DM1 decoders, the
 * J1939 transport reassembly, the J1708 parameter splitter and the direct adapter's baud rate
 * detection. Frame builds every CAN frame in the adapter's byte layout, and several tests share
 * the ETC1, TF1 and DM1 byte arrays. The baud rate test changes the adapter's bus rate and sets it
 * back to 250 when it ends.
 */
using System.Text.Json;
using Android.Content;
using Android.Hardware.Usb;
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.JBusAdapter;
using GalleDor.JBusDataClasses;
using GalleDor.JPacket;
using GalleDor.Networks.J1708;
using GalleDor.Networks.J1939;
using Xunit;

namespace EventService.Tests
{
  /// <summary>
  /// The vehicle bus through the CAN adapter: J1939 and J1708 packets, fault events, CAN baud rate detection,
  /// protocol change; the rules they rest on.
  /// </summary>
  public class J1939Tests
  {
    /// <summary>
    /// Loader XML that picks the Direct adapter on the J1939 network, in place of the built-in
    /// JDUAL setup that a start without xmlConfiguration uses; the J1708 part of the baud rate test
    /// needs the network to be J1939 only.
    /// </summary>
    private const string J1939Config = "<Loader><Configuration><Service><Adapter>Direct</Adapter><Network>J1939</Network></Service><Source><Type>Live</Type><Name></Name></Source></Configuration></Loader>";
    // ETC1: driveline engaged, output shaft 1500 rpm, clutch slip not available, input shaft 2000 rpm
    private static readonly byte[] ETC1 = { 0xFD, 0xE0, 0x2E, 0xFF, 0xFF, 0x80, 0x3E, 0xFF };
    // TF1: oil pressure 1600 kPa, oil temperature 80 C
    private static readonly byte[] TF1 = { 0xFF, 0xFF, 0xFF, 100, 0x20, 0x2C, 0xFF, 0xFF };
    // DM1: malfunction indicator and amber warning lamps on (flash not available); SPN 100 FMI 1 5 times,
    // SPN 520756 FMI 3 twice (conversion method bit set)
    private static readonly byte[] DM1 = { 0x44, 0xFF, 100, 0, 0x01, 0x05, 0x34, 0xF2, 0xE3, 0x82 };

    /// <summary>
    /// A CAN frame as the adapter passes it: the 29-bit identifier shifted left by 3, high byte first, a destination
    /// byte, the data. A PGN below 0xF000 carries its destination in its low byte.
    /// </summary>
    private static byte[] Frame(int aPriority, int aPGN, int aSource, params byte[] aData)
    {
      // Priority goes in bits 26-28, the PGN in bits 8-25 and the source in bits 0-7, and the
      // whole value is then shifted left by 3; Frame(3, 0xF002, 3) gives 0x0CF00203, which becomes
      // 0x67801018 after the shift.
      uint anIdentifier = (uint)((aPriority << 26) + (aPGN << 8) + aSource) << 3;
      // Four identifier bytes, high first, then the 0xFF destination byte, then the data; a frame
      // with 8 data bytes is therefore 13 bytes long.
      return new byte[] { (byte)(anIdentifier >> 24), (byte)(anIdentifier >> 16), (byte)(anIdentifier >> 8), (byte)anIdentifier, 0xFF }.Concat(aData).ToArray();
    }

    /// <summary>
    /// Joins the parts in order into one array; the transport packets below are built from a
    /// sequence byte, a slice of payload and padding.
    /// </summary>
    private static byte[] Bytes(params IEnumerable<byte>[] aParts) => aParts.SelectMany(aPart => aPart).ToArray();

    /// <summary>
    /// The service's UsbManager carries the CanAdapter that the tests post frames and J1708 bytes
    /// through and whose BusBaudRate they set.
    /// </summary>
    private static UsbCanAdapter CanAdapter(TServiceRun aRun) => ((UsbManager)aRun.Service.GetSystemService(Context.UsbService)).CanAdapter;

    /// <summary>
    /// Formats each dtc entry as spn/fmi/occurrenceCount, in the order the fault event lists them,
    /// so that a whole code list compares with one string array.
    /// </summary>
    private static string[] Codes(JsonElement aDiagnostic)
    {
      return aDiagnostic.GetProperty("dtc").EnumerateArray()
        .Select(aCode => $"{aCode.GetProperty("spn")}/{aCode.GetProperty("fmi")}/{aCode.GetProperty("occurrenceCount")}").ToArray();
    }

    [Fact]
    public void FramesGiveValuesAndDM1GivesFaultEvents()
    {
      using TServiceRun aRun = new TServiceRun();
      aRun.Send("com.fc.vee.EVENTSERVICE");   // the built-in loader XML: the CAN adapter, JDUAL
      aRun.Report("FCTruckStatus");
      UsbCanAdapter anAdapter = CanAdapter(aRun);
      anAdapter.PostCan(Frame(3, 0xF002, 3, ETC1));
      anAdapter.PostCan(Frame(6, 0xFEF8, 3, TF1));
      anAdapter.PostCan(Frame(6, 0xFEF8, 3, 0xFF, 0xFF, 0xFF, 200));   // data too short: dropped
      anAdapter.PostCan(Frame(6, 0xFEF8, 3).Take(4).ToArray());       // not even a header: dropped
      anAdapter.PostCan(Frame(3, 0xF002, 3, ETC1.Select((aByte, anIndex) => anIndex == 2 ? (byte)0x32 : aByte).ToArray()));   // output shaft 1628 rpm
      // Frames are handled while the test goes on, so the report is asked for again until the
      // second ETC1 frame's 1628 shows up.
      Dictionary<string, JsonElement> aReport = aRun.ReportUntil(aValues => aValues["TransmissionOutputShaftSpeed"].ValueKind == JsonValueKind.Number
          && aValues["TransmissionOutputShaftSpeed"].GetDouble() == 1628,
        "TransmissionOutputShaftSpeed", "TransmissionInputShaftSpeed", "PercentClutchSlip", "Transmission1OilTemperature", "TransmissionOilPressure", "FCETC1Count");
      Assert.Equal(1628, aReport["TransmissionOutputShaftSpeed"].GetDouble());
      Assert.Equal(2000, aReport["TransmissionInputShaftSpeed"].GetDouble());
      // ETC1 marks clutch slip as not available, and the report gives that as JSON null rather
      // than a number.
      Assert.Equal(JsonValueKind.Null, aReport["PercentClutchSlip"].ValueKind);
      // The report gives TF1's 80 C in Fahrenheit: 80 × 9 / 5 + 32 = 176. The oil pressure below
      // is TF1's 1600 kPa in psi, about 232.06.
      Assert.Equal(176, aReport["Transmission1OilTemperature"].GetDouble(), 6);
      Assert.Equal(232.06, aReport["TransmissionOilPressure"].GetDouble(), 2);
      // Only the two whole ETC1 frames are counted; TF1 frames, whole or cut short, do not add to
      // the count.
      Assert.Equal(2, aReport["FCETC1Count"].GetDouble());

      // a DM1 with two DTCs, broadcast in two packets, then one with none
      anAdapter.PostCan(Frame(7, 0xECFF, 0, 32, 10, 0, 2, 0xFF, 0xCA, 0xFE, 0x00));
      // Sequence 1 carries DM1's first 7 bytes; sequence 2 carries the last 3, padded with 0xFF to
      // fill the 8 data bytes of a frame.
      anAdapter.PostCan(Frame(7, 0xEBFF, 0, Bytes(new byte[] { 1 }, DM1.Take(7))));
      anAdapter.PostCan(Frame(7, 0xEBFF, 0, Bytes(new byte[] { 2 }, DM1.Skip(7), new byte[] { 0xFF, 0xFF, 0xFF, 0xFF })));
      // The fault event comes once both packets are in; source address 0 is named Engine1.
      JsonElement aFault = aRun.Next("com.fc.vee.FAULTEVENT").Value;
      Assert.Equal("Engine1", aFault.GetProperty("name").GetString());
      JsonElement aDiagnostic = Assert.Single(aFault.GetProperty("items").EnumerateArray());
      Assert.Equal(new[] { "100/1/5", "520756/3/2" }, Codes(aDiagnostic));
      // Only the two low bits of each lamp field are compared, which hold the on/off state; the
      // bits above them hold the flash, which DM1LampsHoldTheirFlashAndOnlyJ1939IsDecoded checks.
      Assert.Equal((1, 1, 0, 0), (aDiagnostic.GetProperty("milLamp").GetInt32() & 3, aDiagnostic.GetProperty("warningLamp").GetInt32() & 3,
        aDiagnostic.GetProperty("stopLamp").GetInt32() & 3, aDiagnostic.GetProperty("protectLamp").GetInt32() & 3));
      // A single-frame DM1 from the same source that lists no code: the next fault event still
      // comes, with an empty code list and the MIL off.
      anAdapter.PostCan(Frame(6, 0xFECA, 0, 0x00, 0xFF, 0, 0, 0, 0, 0xFF, 0xFF));
      aDiagnostic = Assert.Single(aRun.Next("com.fc.vee.FAULTEVENT").Value.GetProperty("items").EnumerateArray());
      Assert.Empty(Codes(aDiagnostic));
      Assert.Equal(0, aDiagnostic.GetProperty("milLamp").GetInt32() & 3);
    }

    [Fact]
    public void ABusAtAnotherBaudRateIsDetectedAndAnotherNetworkRestartsTheService()
    {
      using TServiceRun aRun = new TServiceRun();
      UsbCanAdapter anAdapter = CanAdapter(aRun);
      // The simulated bus now runs at 500 while the adapter starts at 250, so the first frames
      // arrive at the wrong rate.
      anAdapter.BusBaudRate = 500;
      try
      {
        aRun.Send("com.fc.vee.EVENTSERVICE", new { xmlConfiguration = J1939Config });
        aRun.Report("FCTruckStatus");
        // the adapter starts at 250: its bad frames start the detection, which needs the frames that keep coming
        bool aDone = false;
        // Posts ETC1 every 20 ms until the report shows a value, because detection needs traffic
        // that keeps arriving; the flag goes through Volatile because this task and the test
        // thread share it.
        Task aBus = Task.Run(() =>
        {
          while (!Volatile.Read(ref aDone))
          {
            anAdapter.PostCan(Frame(3, 0xF002, 3, ETC1));
            Thread.Sleep(20);
          }
        });
        Dictionary<string, JsonElement> aReport = aRun.ReportUntil(aValues => aValues["TransmissionInputShaftSpeed"].ValueKind == JsonValueKind.Number,
          "TransmissionInputShaftSpeed");
        // Stops the bus task and waits for it before asserting, so that no frame is posted once
        // the test moves on.
        Volatile.Write(ref aDone, true);
        aBus.Wait();
        // 2000 is ETC1's input shaft speed, which shows only after the adapter has found 500.
        Assert.Equal(2000, aReport["TransmissionInputShaftSpeed"].GetDouble());

        // J1708 traffic on the J1939 network: the service restarts with JDual, which takes it
        string aPreferences = Path.Combine(aRun.DataDirectory, "shared_prefs", "com.fc.vee.xml");
        // One J1708 packet from MID 128 starts the switch; the service then saves JDual in its
        // shared preferences file.
        anAdapter.PostJ1708(new byte[] { 128, 84, 100 });
        aReport = aRun.ReportUntil(aValues =>
        {
          // Once JDual shows in the preferences, each poll posts the packet again, so the
          // restarted service gets J1708 traffic of its own to count.
          if (File.ReadAllText(aPreferences).Contains("JDual"))
            anAdapter.PostJ1708(new byte[] { 128, 84, 100 });
          return aValues["FCVehicle1708DataBusPacketCount"].ValueKind == JsonValueKind.Number && aValues["FCVehicle1708DataBusPacketCount"].GetDouble() > 0;
        }, "FCVehicle1708DataBusPacketCount");
        Assert.True(aReport["FCVehicle1708DataBusPacketCount"].GetDouble() > 0);
      }
      finally
      {
        // Sets the bus back to 250 even when an assertion above fails.
        anAdapter.BusBaudRate = 250;
      }
    }

    [Fact]
    public void DecodersReadTheirBytesAndNotAvailable()
    {
      // Wraps an SPN and its raw bytes into the decoder call, so each assert names only the SPN
      // and the data.
      TFCValue Decode(TJBusSPN anSPN, byte[] aData) => TJ1939Utilities.DecodeSPNValue((ushort)anSPN, new TFCByteArray(aData));
      Assert.Equal(1, Decode(TJBusSPN.SPNDrivelineEngaged, ETC1).DoubleValue);
      Assert.True(Decode(TJBusSPN.SPNTorqueConverterLockupEngaged, ETC1).NotAvailable);
      // Cut to 7 bytes, TF1 no longer decodes: the temperature comes out NotAvailable.
      Assert.True(Decode(TJBusSPN.SPNTransmission1OilTemperature, TF1.Take(7).ToArray()).NotAvailable);
      Assert.True(Decode(TJBusSPN.SPNEngineSpeed, ETC1).NotAvailable);   // EEC1 has no decoder
    }

    [Fact]
    public void DM1LampsHoldTheirFlashAndOnlyJ1939IsDecoded()
    {
      // Builds a message on the given network with the DM1 bytes and decodes its new codes; the
      // network alone decides whether a diagnostic comes back.
      TJBusDiagnostic Decode(TECUNetwork aNetwork, byte[] aCodes)
      {
        TJBusMessage aMessage = new TJBusMessage(aNetwork);
        aMessage.Data.SetData(aCodes);
        return TJ1939Packet.StaticDecodeDiagnostic(TDiagnosticRecord.NewCodes(aMessage), false);
      }
      // 0x0D & 3 = 1, the on state that the end-to-end test reads; the bits above it are the
      // flash, kept as sent.
      Assert.Equal(0x0D, Decode(TECUNetwork.J1939, DM1).MILLampStatus);
      // The same bytes tagged J1708 give no diagnostic, because only J1939 messages are decoded as
      // DM1.
      Assert.Null(Decode(TECUNetwork.J1708, DM1));
    }

    [Fact]
    public void TransportMessagesAreReassembledInAnyOrderAndDroppedOnAbort()
    {
      TJ1939Packet aPacket = new TJ1939Packet();
      // Feeds one frame to the packet's processor and returns the messages that frame completes;
      // open sessions live in aPacket from one call to the next.
      TJBusMessage[] Process(byte[] aFrame) => aPacket.Process(TJBusResponse.TType.J1939, new TJBusResponse.TData.TPacket { Data = new TFCByteArray(aFrame) });
      // TTI2, 20 bytes from source 3 to 0xF9 in three packets: trip idle time 100 h in bytes 12-15
      byte[] aTTI2 = Bytes(Enumerable.Repeat((byte)0xFF, 12), new byte[] { 0xD0, 0x07, 0, 0 }, Enumerable.Repeat((byte)0xFF, 4));
      // Request to send (control 16): 20 bytes in 3 packets, at most 3 per clear to send, of PGN
      // 0xFEB0, from source 3 to 0xF9 as PGN 0xECF9 gives.
      byte[] RTS() => Frame(7, 0xECF9, 3, 16, 20, 0, 3, 3, 0xB0, 0xFE, 0x00);
      // A sequence byte, then 7 payload bytes from offset 7 × (n − 1), padded with 0xFF and cut to
      // 8; DT(3) takes bytes 14-19, six of them, plus one 0xFF.
      byte[] DT(int aSequence) => Frame(7, 0xEBF9, 3, Bytes(new[] { (byte)aSequence }, aTTI2.Skip(7 * (aSequence - 1)).Take(7), Enumerable.Repeat((byte)0xFF, 7)).Take(8).ToArray());

      Assert.Empty(Process(RTS()));
      // Control 17 from 0xF9 back to 3: 3 packets may follow, starting at sequence 1.
      Assert.Empty(Process(Frame(7, 0xEC03, 0xF9, 17, 3, 1, 0xFF, 0xFF, 0xB0, 0xFE, 0x00)));   // the destination's CTS
      Assert.Empty(Process(DT(1)));
      // Control 255 aborts the session, so the data packets that follow belong to no open message
      // and give nothing.
      Assert.Empty(Process(Frame(7, 0xEC03, 0xF9, 255, 3, 0xFF, 0xFF, 0xFF, 0xB0, 0xFE, 0x00)));   // the destination aborts
      Assert.Empty(Process(DT(2)));
      Assert.Empty(Process(DT(3)));

      // A fresh request opens a new session; its packets come in the order 3, 1, 2, and the
      // message completes only when the last missing one arrives.
      Assert.Empty(Process(RTS()));
      Assert.Empty(Process(DT(3)));
      Assert.Empty(Process(DT(1)));
      TJBusMessage aMessage = Assert.Single(Process(DT(2)));
      Assert.Equal(((ushort)TJBusPGN.PGNTTI2, (ushort)3, (ushort)0xF9), (aMessage.PGN, aMessage.Source, aMessage.Destination));
      Assert.Equal(aTTI2, aMessage.Data.GetData());
      Assert.Equal(100, TJ1939Utilities.DecodeSPNValue((ushort)TJBusSPN.SPNTripIdleTime, aMessage.Data).DoubleValue, 6);
      Assert.Empty(Process(DT(1)));   // the message is done
    }

    [Fact]
    public void J1708ParametersByLengthAndPage()
    {
      TJ1708Packet aPacket = new TJ1708Packet(false);
      // Parameters split by number range: below 128 one byte (84:100); 128-191 two bytes
      // (190:64,31); 192-253 a count byte, then that many bytes (243 with count 3 gives 1,2,3).
      // Each 255 moves the next number up a page of 256: 255 then 10 gives 266, and 255, 255 then
      // 200 gives 712 with a count of 2. The trailing 190, 1 adds no parameter.
      byte[] aMessage = { 128, 84, 100, 190, 0x40, 0x1F, 243, 3, 1, 2, 3, 255, 10, 7, 255, 255, 200, 2, 9, 9, 190, 1 };
      TJBusMessage[] aMessages = aPacket.Process(TJBusResponse.TType.J1708, new TJBusResponse.TData.TPacket { Data = new TFCByteArray(aMessage) });
      // Every parameter carries the network and the message's first byte, 128, as its source.
      Assert.All(aMessages, aParameter => Assert.Equal((TECUNetwork.J1708, (ushort)128), (aParameter.Network, aParameter.Source)));
      Assert.Equal(new[] { "84:100", "190:64,31", "243:1,2,3", "266:7", "712:9,9" },
        aMessages.Select(aParameter => aParameter.PGN + ":" + string.Join(",", aParameter.Data.GetData())));
    }

    [Fact]
    public void DetectionCountsOnlyWhatComesAtTheBaudRateUnderTest()
    {
      TDirectAdapter anAdapter = new TDirectAdapter(TRequestMessageState.Allow);
      // Feeds the bytes once, then calls again with null until nothing more comes, so every
      // response the adapter holds is drained.
      List<TJBusResponse> Read(params byte[] aBytes)
      {
        List<TJBusResponse> aResponses = new List<TJBusResponse>();
        for (TJBusResponse aResponse = anAdapter.ProcessData(new TFCByteArray(aBytes), true); aResponse != null; aResponse = anAdapter.ProcessData(null, true))
          aResponses.Add(aResponse);
        return aResponses;
      }
      byte[] AdapterAt(TCANBaudRate aBaudRate) => new byte[] { 3, 0, 2, (byte)aBaudRate };
      byte[] aBad = { 1, 3 };
      // A 2-byte prefix in front of a 13-byte frame; the response's packet data is the frame
      // without that prefix.
      byte[] aFrame = Bytes(new byte[] { 14, 1 }, Frame(3, 0xF002, 3, ETC1));

      anAdapter.AutoDetect(true, TCANBaudRate.BR500);
      // The adapter says it runs at 250, then bad bytes come: a mismatch with the 500 under test.
      Read(Bytes(AdapterAt(TCANBaudRate.BR250), aBad));
      Assert.Equal(TCANDetectionStatus.BaudrateMismatch, anAdapter.DetermineCANDetectionStatus(TCANBaudRate.BR500));
      // At 500 with nothing received yet: no CAN traffic.
      Read(AdapterAt(TCANBaudRate.BR500));
      Assert.Equal(TCANDetectionStatus.NoCANTraffic, anAdapter.DetermineCANDetectionStatus(TCANBaudRate.BR500));
      // Bad bytes at the rate under test make that rate invalid.
      Read(aBad);
      Assert.Equal(TCANDetectionStatus.BaudrateInvalid, anAdapter.DetermineCANDetectionStatus(TCANBaudRate.BR500));
      // a frame that comes in two reads is taken whole
      Assert.Empty(Read(aFrame.Take(6).ToArray()));
      TJBusResponse aResponse = Assert.Single(Read(aFrame.Skip(6).ToArray()));
      Assert.Equal(TJBusResponse.TType.J1939, aResponse.ResponseType);
      Assert.Equal(aFrame.Skip(2), aResponse.ResponseData.Packet.Data.GetData());
      // A whole frame at 500 turns the status valid, even after the bad bytes that came before.
      Assert.Equal(TCANDetectionStatus.BaudrateValid, anAdapter.DetermineCANDetectionStatus(TCANBaudRate.BR500));
    }
  }
}
