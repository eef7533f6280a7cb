/*
 * Keeps connection counters and their latest event times for a data source, and turns them into a
 * fixed-size byte buffer and back. ToBytes writes the nine long values through TFCStatistics.Place
 * in a set order that differs from the field order. FromBytes reads them back in that same order.
 * The two methods must be changed together, or stored buffers will load into the wrong fields.
 */
using GalleDor.FCDateTime;
using GalleDor.Statistics;

namespace GalleDor.JBusDataSource {

   public struct TConnectionQuality {
      /// <summary>
      /// Room for nine 8-byte values, so 72 bytes; a new field needs this count raised.
      /// </summary>
      public const int ByteBufferSize = 9 * 8;
      public long StartTime;
      public long ConnectCount;
      public long ResetCount;
      public long StallCount;
      public long PurgeCount;
      public long LastConnectTime;
      public long LastResetTime;
      public long LastStallTime;
      public long LastPurgeTime;

      public byte[] ToBytes() {
         byte[] lResult = new byte[ByteBufferSize];

         // Wire order: StartTime, the connect, reset and stall times, then the reset, stall,
         // connect and purge counts, and last LastPurgeTime.
         int lPosition = TFCStatistics.Place(lResult, 0, StartTime);
         lPosition = TFCStatistics.Place(lResult, lPosition, LastConnectTime);
         lPosition = TFCStatistics.Place(lResult, lPosition, LastResetTime);
         lPosition = TFCStatistics.Place(lResult, lPosition, LastStallTime);
         lPosition = TFCStatistics.Place(lResult, lPosition, ResetCount);
         lPosition = TFCStatistics.Place(lResult, lPosition, StallCount);
         lPosition = TFCStatistics.Place(lResult, lPosition, ConnectCount);
         lPosition = TFCStatistics.Place(lResult, lPosition, PurgeCount);
         // The position after the last value is not needed, so it is dropped.
         TFCStatistics.Place(lResult, lPosition, LastPurgeTime);
         return lResult;
      }

      /// <summary>
      /// Starts at aPosition and returns the position just past the last value, so a caller can
      /// read further data from the same buffer.
      /// </summary>
      public int FromBytes(byte[] aBuffer, int aPosition) {
         int lPosition = TFCStatistics.Extract(aBuffer, aPosition, ref StartTime);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref LastConnectTime);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref LastResetTime);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref LastStallTime);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref ResetCount);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref StallCount);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref ConnectCount);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref PurgeCount);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref LastPurgeTime);
         return lPosition;
      }
   }
}
