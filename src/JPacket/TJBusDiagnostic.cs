/*
 * Holds one diagnostic report: the network, a source address, four lamp status bytes and a list of
 * trouble codes. Copy makes a deep copy by duplicating each code, and ToJson renders the report as
 * text. ToBytes and FromBytes write and read a binary layout: a fixed header followed by DTCCount
 * code records. Copy and ToBytes loop on DTCCount, not on DTC.Length, so anything that changes DTC
 * must update DTCCount to match.
 */
using GalleDor.Enumerations;
using GalleDor.Statistics;
using GalleDor.Utilities;

namespace GalleDor.JPacket {

   public class TJBusDiagnostic {
      /// <summary>
      /// Header size before the codes; five single bytes are written directly, which leaves four
      /// bytes for Source and DTCCount.
      /// </summary>
      public const int ByteBufferSize = 9;

      public TECUNetwork Network;
      public ushort Source;
      public byte ProtectLampStatus;
      public byte WarningLampStatus;
      public byte StopLampStatus;
      public byte MILLampStatus;
      public ushort DTCCount;

      public TJBusDiagnosticCode[] DTC;

      public TJBusDiagnostic() {
         DTCCount = 0;
         DTC = new TJBusDiagnosticCode[0];
      }

      public TJBusDiagnostic Copy() {
         TJBusDiagnostic lResult = new TJBusDiagnostic();

         lResult.Network = Network;
         lResult.Source = Source;
         lResult.ProtectLampStatus = ProtectLampStatus;
         lResult.WarningLampStatus = WarningLampStatus;
         lResult.StopLampStatus = StopLampStatus;
         lResult.MILLampStatus = MILLampStatus;
         lResult.DTCCount = DTCCount;
         // The new array is sized from DTCCount, so DTCCount must not exceed DTC.Length or the
         // loop reads past the source array.
         lResult.DTC = new TJBusDiagnosticCode[DTCCount];
         for (int i = 0; i < DTCCount; ++i) {
            lResult.DTC[i] = DTC[i].Duplicate();
         }
         return lResult;
      }

      private const byte fLampOn = 0x01;

      /// <summary>
      /// A lamp counts as on only when its low two bits are 01. For example 0x05 masks to 0x01 and
      /// is on, while 0x02 and 0x03 are off; higher bits such as the flash bits are ignored.
      /// </summary>
      public bool ProtectLampOn => (ProtectLampStatus & 0x03) == fLampOn;

      public bool MILLampOn => (MILLampStatus & 0x03) == fLampOn;

      public bool StopLampOn => (StopLampStatus & 0x03) == fLampOn;

      public bool WarningLampOn => (WarningLampStatus & 0x03) == fLampOn;

      /// <summary>
      /// The network, source, lamps (status in bits 2-1, flash in bits 4-3) and trouble codes as JSON.
      /// </summary>
      public string ToJson() {
         // The lamp fields are written as raw bytes, flash bits included, not as the On flags. The
         // code list comes from the DTC array itself, so an empty list gives an empty JSON array.
         return JsonUtilities.JSON_OBJECT_BEGIN + JsonUtilities.ToJson("network", Network.ToString()) + JsonUtilities.JSON_SEPARATOR
            + JsonUtilities.ToJson("source", Source) + JsonUtilities.JSON_SEPARATOR
            + JsonUtilities.ToJson("protectLamp", ProtectLampStatus) + JsonUtilities.JSON_SEPARATOR
            + JsonUtilities.ToJson("warningLamp", WarningLampStatus) + JsonUtilities.JSON_SEPARATOR
            + JsonUtilities.ToJson("stopLamp", StopLampStatus) + JsonUtilities.JSON_SEPARATOR
            + JsonUtilities.ToJson("milLamp", MILLampStatus) + JsonUtilities.JSON_SEPARATOR
            + "\"dtc\" : " + JsonUtilities.JSON_ARRAY_BEGIN + string.Join(JsonUtilities.JSON_SEPARATOR, DTC.Select(lCode => lCode.ToJson()))
            + JsonUtilities.JSON_ARRAY_END + JsonUtilities.JSON_OBJECT_END;
      }

      public byte[] ToBytes() {
         // For example, two codes need 9 + 2 × TJBusDiagnosticCode.ByteBufferSize bytes.
         byte[] lResult = new byte[ByteBufferSize + DTCCount * TJBusDiagnosticCode.ByteBufferSize];
         int lPosition = TFCStatistics.Place(lResult, 0, Source);
         // The network is stored as a single byte, so only enum values up to 255 survive the round
         // trip.
         lResult[lPosition] = (byte)Network;
         lResult[lPosition + 1] = ProtectLampStatus;
         lResult[lPosition + 2] = WarningLampStatus;
         // MIL is written before Stop, which differs from the field order; FromBytes reads them in
         // this same order.
         lResult[lPosition + 3] = MILLampStatus;
         lResult[lPosition + 4] = StopLampStatus;
         lPosition = TFCStatistics.Place(lResult, lPosition + 5, DTCCount);
         for (int i = 0; i < DTCCount; ++i) {
            lPosition = TFCStatistics.Place(lResult, lPosition, DTC[i].ToBytes());
         }
         return lResult;
      }

      public int FromBytes(byte[] aBuffer, int aPosition) {
         int lPosition = TFCStatistics.Extract(aBuffer, aPosition, ref Source);
         Network = (TECUNetwork)aBuffer[lPosition];
         ProtectLampStatus = aBuffer[lPosition + 1];
         WarningLampStatus = aBuffer[lPosition + 2];
         MILLampStatus = aBuffer[lPosition + 3];
         StopLampStatus = aBuffer[lPosition + 4];
         // The count is read just after the five bytes at lPosition through lPosition + 4.
         lPosition = TFCStatistics.Extract(aBuffer, lPosition + 5, ref DTCCount);
         // The old array is replaced by a new one sized from the stored count, which keeps
         // DTC.Length and DTCCount equal after loading.
         DTC = new TJBusDiagnosticCode[DTCCount];
         for (int i = 0; i < DTCCount; ++i) {
            TJBusDiagnosticCode lDTC = new TJBusDiagnosticCode();
            lPosition = lDTC.FromBytes(aBuffer, lPosition);
            DTC[i] = lDTC;
         }
         // Returns the position just past the last code, so more data can be read after it.
         return lPosition;
      }
   }
}
