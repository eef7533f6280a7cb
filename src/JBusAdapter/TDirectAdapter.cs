using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.Networks.J1939;

namespace GalleDor.JBusAdapter;

/// <summary>
/// The CAN adapter on the vehicle's buses, read through its USB serial port. Its messages, both ways, are a length
/// byte (how many bytes follow), a TAdapterMessageType byte and the content:
///   Adapter: the CAN bus mode (TCANBusMode) and baud rate (TCANBaudRate); to the adapter it sets them, from the
///     adapter it tells the ones it runs at.
///   J1939: a CAN frame in the layout TJ1939Packet reads: the 29-bit identifier shifted left by 3 in 4 bytes, high
///     byte first, a destination byte, the data.
///   J1708: a J1708 message without its checksum (the adapter has checked it): the MID, then the parameters.
///   Bad: a CAN frame the adapter could not receive, as the bus runs at another baud rate.
/// The adapter passes every frame on; it has no filters. While auto-detection is on, the frames and bad frames
/// that come at the baud rate under test are counted.
/// </summary>
public class TDirectAdapter(TRequestMessageState aRequestMessageState) : TJBusAdapter(aRequestMessageState)
{
    private readonly TFCByteArray fBuffer = new TFCByteArray();
    private volatile TCANBaudRate fAdapterBaudRate = TCANBaudRate.BRNone;
    private volatile TCANBaudRate fDetectBaudRate = TCANBaudRate.BRNone;
    private volatile bool fDetecting;
    private volatile int fFrames;
    private volatile int fBadFrames;

    public override TJBusResponse ProcessData(TFCByteArray Data, bool processNow)
    {
        fBuffer.Extend(Data);
        byte[] lMessage;
        while ((lMessage = NextMessage()) != null)
        {
            switch ((TAdapterMessageType)lMessage[0])
            {
                case TAdapterMessageType.Adapter:
                    fAdapterBaudRate = (TCANBaudRate)(lMessage.Length > 2 ? lMessage[2] : (byte)TCANBaudRate.BRNone);
                    break;
                case TAdapterMessageType.J1939:
                    if (Counting)
                        fFrames++;
                    return Response(TJBusResponse.TType.J1939, lMessage);
                case TAdapterMessageType.J1708:
                    return Response(TJBusResponse.TType.J1708, lMessage);
                case TAdapterMessageType.Bad:
                    if (Counting)
                        fBadFrames++;
                    return Response(TJBusResponse.TType.CANError, lMessage);
            }
        }
        return null;
    }

    private bool Counting => fDetecting && (fAdapterBaudRate == fDetectBaudRate);

    /// <summary>
    /// The next whole message read (its type and content), taken out of the buffer; null when none is whole yet.
    /// </summary>
    private byte[] NextMessage()
    {
        while (fBuffer.Length > 0)
        {
            int lLength = fBuffer.GetByte(0);
            if (fBuffer.Length <= lLength)
                return null;
            byte[] lMessage = fBuffer.GetData(1, lLength);
            fBuffer.SetData(fBuffer.GetData(), lLength + 1, fBuffer.Length - lLength - 1);
            if (lLength > 0)
                return lMessage;
        }
        return null;
    }

    private static TJBusResponse Response(TJBusResponse.TType aType, byte[] aMessage)
    {
        return new TJBusResponse
        {
            ResponseClass = TJBusResponse.TClass.Direct,
            ResponseType = aType,
            ResponseData =
            {
                Packet = new TJBusResponse.TData.TPacket { Data = new TFCByteArray(TFCByteArray.CopyBuffer(aMessage, 1)), TimeStamp = TFCDateTime.Ticks }
            }
        };
    }

    private static byte[] Message(TAdapterMessageType aType, params byte[] aContent)
    {
        return new[] { (byte)(aContent.Length + 1), (byte)aType }.Concat(aContent).ToArray();
    }

    /// <summary>
    /// The adapter message that sets the CAN bus mode and baud rate.
    /// </summary>
    public static byte[] Configure(bool aSilent, TCANBaudRate aCANBaudRate)
    {
        return Message(TAdapterMessageType.Adapter, (byte)(aSilent ? TCANBusMode.Silent : TCANBusMode.Normal), (byte)aCANBaudRate);
    }

    public override TFCByteArray RequestData(ushort aPGN)
    {
        return RequestData(TJBusPGNUtilities.IsJ1939((TJBusPGN)aPGN), aPGN);
    }

    /// <summary>
    /// A J1587 request: from the mobile data terminal, the request parameter (PID 0) of the PID's page, with the PID.
    /// </summary>
    protected override TFCByteArray DNCDRequestDataJ1708(ushort aPGN)
    {
        List<byte> lMessage = new List<byte> { (byte)TJBusMID.MIDMobileDataTerminal };
        lMessage.AddRange(Enumerable.Repeat((byte)TJBusPGN.PGNPage2, aPGN / TJBusPGNUtilities.J1708Page2RequestParameter));
        lMessage.Add((byte)TJBusPGNUtilities.J1708RequestParameter);
        lMessage.Add((byte)aPGN);
        return new TFCByteArray(Message(TAdapterMessageType.J1708, lMessage.ToArray()));
    }

    /// <summary>
    /// A J1939 request (PGN RQST) to all destinations, the requested PGN in its data.
    /// </summary>
    protected override TFCByteArray DNCDRequestDataJ1939(ushort aPGN)
    {
        uint lIdentifier = (((uint)TJ1939Utilities.RequestPriority << 26) + (((uint)TJBusPGN.PGNRQST + TJ1939Utilities.AllDestinations) << 8) + TJ1939Utilities.MyAddress) << 3;
        return new TFCByteArray(Message(TAdapterMessageType.J1939,
            (byte)(lIdentifier >> 24), (byte)(lIdentifier >> 16), (byte)(lIdentifier >> 8), (byte)lIdentifier, TJ1939Utilities.AllDestinations,
            (byte)aPGN, (byte)(aPGN >> 8), 0));
    }

    public override TFCByteArray Initialize(bool aSilent, TCANBaudRate aCANBaudRate)
    {
        return new TFCByteArray(Configure(aSilent, aCANBaudRate));
    }

    public override TFCByteArray EstablishFilters(bool anEngineOnly, ushort[] aPGNList)
    {
        return new TFCByteArray();
    }

    public override TFCByteArray BypassFilters()
    {
        return new TFCByteArray();
    }

    protected override string GetVendorInformation()
    {
        return "Direct";
    }

    public override bool IsJ1708(byte[] data)
    {
        return (data.Length > 0) && (data[0] == (byte)TAdapterMessageType.J1708);
    }

    public override bool IsJ1939(byte[] data)
    {
        return (data.Length > 0) && (data[0] == (byte)TAdapterMessageType.J1939);
    }

    /// <summary>
    /// A J1939 message of DM1, the active diagnostic trouble codes.
    /// </summary>
    public override bool IsDiagnostic(byte[] data)
    {
        if (!IsJ1939(data) || (data.Length < 5))
            return false;
        int lPF = ((data[1] & 7) << 5) + (data[2] >> 3);
        int lPS = ((data[2] & 7) << 5) + (data[3] >> 3);
        return ((lPF << 8) + lPS) == (int)TJBusPGN.PGNDM1;
    }

    /// <summary>
    /// After AutoDetect(true, aBaudrate): a mismatch until the adapter runs at aBaudrate, then valid once a frame
    /// came, invalid once only bad frames came, no traffic while nothing came.
    /// </summary>
    public override TCANDetectionStatus DetermineCANDetectionStatus(TCANBaudRate aBaudrate)
    {
        if (fAdapterBaudRate != aBaudrate)
            return TCANDetectionStatus.BaudrateMismatch;
        if (fFrames > 0)
            return TCANDetectionStatus.BaudrateValid;
        if (fBadFrames > 0)
            return TCANDetectionStatus.BaudrateInvalid;
        return TCANDetectionStatus.NoCANTraffic;
    }

    public override void AutoDetect(bool anActive, TCANBaudRate aBaudrate)
    {
        fDetecting = false;
        fFrames = 0;
        fBadFrames = 0;
        fDetectBaudRate = aBaudrate;
        fDetecting = anActive;
    }
}
