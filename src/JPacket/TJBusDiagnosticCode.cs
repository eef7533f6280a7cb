/*
 * Holds one diagnostic trouble code and converts it to JSON or to a fixed 8-byte record and back.
 * ToBytes and FromBytes share one layout, so a change to either must be made to the other as well.
 */
using GalleDor.Utilities;

namespace GalleDor.JPacket {

   /// <summary>
   /// One diagnostic trouble code: the SPN (or SID) at fault, its failure mode and how often it occurred.
   /// </summary>
   public class TJBusDiagnosticCode {
      public const int ByteBufferSize = 8;

      public uint SPN;
      public byte FMI;
      public byte RawFMI;
      public byte OccurrenceCount;
      public bool Active;
      public bool IsSID;

      public TJBusDiagnosticCode Duplicate() {
         return (TJBusDiagnosticCode)MemberwiseClone();
      }

      /// <summary>
      /// Only spn, fmi, occurrenceCount and active are written; RawFMI and IsSID appear only in the
      /// byte form.
      /// </summary>
      public string ToJson() {
         return JsonUtilities.JSON_OBJECT_BEGIN + JsonUtilities.ToJson("spn", SPN) + JsonUtilities.JSON_SEPARATOR
            + JsonUtilities.ToJson("fmi", FMI) + JsonUtilities.JSON_SEPARATOR
            + JsonUtilities.ToJson("occurrenceCount", OccurrenceCount) + JsonUtilities.JSON_SEPARATOR
            + JsonUtilities.ToJson("active", Active) + JsonUtilities.JSON_OBJECT_END;
      }

      public byte[] ToBytes() {
         byte[] lResult = new byte[ByteBufferSize];
         // SPN fills bytes 0 to 3 in the machine's byte order, which FromBytes reads back the same
         // way.
         BitConverter.GetBytes(SPN).CopyTo(lResult, 0);
         lResult[4] = FMI;
         lResult[5] = RawFMI;
         lResult[6] = OccurrenceCount;
         // Bit 0 is Active and bit 1 is IsSID, so both set gives 0x03.
         lResult[7] = (byte)((Active ? 0x01 : 0x00) | (IsSID ? 0x02 : 0x00));
         return lResult;
      }

      /// <summary>
      /// aBuffer needs 8 bytes from aPosition; the returned position lets codes be read one after
      /// another, at 0, 8, 16 and so on.
      /// </summary>
      public int FromBytes(byte[] aBuffer, int aPosition) {
         SPN = BitConverter.ToUInt32(aBuffer, aPosition);
         FMI = aBuffer[aPosition + 4];
         RawFMI = aBuffer[aPosition + 5];
         OccurrenceCount = aBuffer[aPosition + 6];
         Active = (aBuffer[aPosition + 7] & 0x01) != 0;
         IsSID = (aBuffer[aPosition + 7] & 0x02) != 0;
         return aPosition + ByteBufferSize;
      }
   }
}
