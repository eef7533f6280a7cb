using GalleDor.Enumerations;
using GalleDor.DataClasses;
using GalleDor.Utilities;

namespace GalleDor.Networks.J1939;

public partial class TJ1939Utilities : TJBusUtilities
{
    /// <summary>
    /// The value of an SPN in the data of a message of its PGN, by that PGN's decoder; not available for an SPN
    /// whose PGN has no decoder.
    /// </summary>
    public static TFCValue DecodeSPNValue(ushort aSPN, TFCByteArray Data)
    {
        switch (DeterminePGN(aSPN))
        {
            case TJBusPGN.PGNOEL: return DecodeOELCM(aSPN, Data);
            case TJBusPGN.PGNEBC2: return DecodeEBC2(aSPN, Data);
            case TJBusPGN.PGNTF1: return DecodeTF1(aSPN, Data);
            case TJBusPGN.PGNETC1: return DecodeETC1(aSPN, Data);
            case TJBusPGN.PGNERC1: return DecodeERC1(aSPN, Data);
            case TJBusPGN.PGNBT1: return DecodeBT1(aSPN, Data);
            case TJBusPGN.PGNB: return DecodeB(aSPN, Data);
            case TJBusPGN.PGNTP3: return DecodeTP3(aSPN, Data);
            case TJBusPGN.PGNTTI2: return DecodeTTI2(aSPN, Data);
            case TJBusPGN.PGNFD: return DecodeFD(aSPN, Data);
            case TJBusPGN.PGNHRW: return DecodeHRW(aSPN, Data);
            case TJBusPGN.PGNVF: return DecodeVF(aSPN, Data);
            case TJBusPGN.PGNRF: return DecodeRF(aSPN, Data);
            case TJBusPGN.PGNTC1: return DecodeTC1(aSPN, Data);
            // An SPN without a decoder gets an Unknown value that is not available.
            default: return new TFCValue(aSPN);
        }
    }

    /// <summary>
    /// A message holds at least the 8 bytes of a CAN frame's data (a multi-packet message holds more).
    /// </summary>
    private static bool Check1939DataLength(TFCByteArray aData) => aData.Length >= DataLength;

    // DM1 (SAE J1939-73): byte 1 holds each lamp's status, byte 2 its flash, two bits a lamp: malfunction indicator
    // in bits 8-7, red stop in 6-5, amber warning in 4-3, protect in 2-1. A lamp status made of them holds the
    // status in bits 2-1 and the flash in bits 4-3.

    public static byte MakeProtectLampStatus(byte aS1, byte aS2) => MakeLampStatus(aS1, aS2, 0);

    public static byte MakeWarningLampStatus(byte aS1, byte aS2) => MakeLampStatus(aS1, aS2, 2);

    public static byte MakeStopLampStatus(byte aS1, byte aS2) => MakeLampStatus(aS1, aS2, 4);

    public static byte MakeMalfunctionIndicatorLampStatus(byte aS1, byte aS2) => MakeLampStatus(aS1, aS2, 6);

    /// <summary>
    /// Example: aS1 0x04 and aS2 0x0C give warning status 1 and flash 3, so the warning lamp status
    /// is 1 + (3 &lt;&lt; 2) = 13.
    /// </summary>
    private static byte MakeLampStatus(byte aS1, byte aS2, int aPosition) => (byte)(((aS1 >> aPosition) & 0x03) + (((aS2 >> aPosition) & 0x03) << 2));

    // A DTC (SAE J1939-73) in 4 bytes: the SPN's low byte, its second byte, then its 3 high bits in bits 8-6 with
    // the FMI in bits 5-1, then the SPN conversion method in bit 8 with the occurrence count in bits 7-1.
    // The SPN is taken by conversion method 4 (bytes low first), whatever the conversion method bit says.

    public static uint MakeDiagnosticSPN(byte aB1, byte aB2, byte aSPNHighFMI, byte aCount) => (uint)(aB1 + (aB2 << 8) + (((aSPNHighFMI >> 5) & 0x07) << 16));

    /// <summary>
    /// Example: bytes 0x34, 0x12 and 0xE5 give SPN 0x34 + (0x12 &lt;&lt; 8) + (7 &lt;&lt; 16) =
    /// 463412 and FMI 0xE5 &amp; 0x1F = 5.
    /// </summary>
    public static byte MakeDiagnosticFMI(byte aSPNHighFMI) => (byte)(aSPNHighFMI & 0x1F);

    /// <summary>
    /// Bit 8, the conversion method, is dropped.
    /// </summary>
    public static byte MakeDiagnosticOccurrenceCount(byte aCount) => (byte)(aCount & 0x7F);
}
