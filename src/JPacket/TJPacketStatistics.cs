/*
 * Adds packet counts, diagnostic decode requests and a copy of the multipart-packet statistics to
 * the base statistics. The multipart data is copied whenever it comes in or goes out, in
 * LoadMPManager, Load and the MultiPartPackets getter, so no two objects share it. ToBytes writes
 * the base bytes, then the multipart bytes, then the two counters into a fixed 64-byte buffer.
 * FromBytes reads them back in that same order.
 */
using System.Text;
using GalleDor.Statistics;
using GalleDor.USCulture;
using GalleDor.MPManager;

namespace GalleDor.JPacket {

   public class TJPacketStatistics : TFCStatistics {
      /// <summary>
      /// Must hold the base bytes, the multipart bytes and the two longs written after them.
      /// </summary>
      public const int ByteBufferSize = 64;

      private TMPManagerStatistics fMultiPartPackets = new TMPManagerStatistics();

      private long fPackets;
      private long fDecodeDiagnosticRequests;

      public long Packets => fPackets;

      public long DecodeDiagnosticRequests => fDecodeDiagnosticRequests;

      /// <summary>
      /// Returns a copy, so changes made by the caller do not reach these statistics.
      /// </summary>
      public TMPManagerStatistics MultiPartPackets => (TMPManagerStatistics)fMultiPartPackets.Copy();

      public void LoadMPManager(TMPManagerStatistics aStatistics) {
         fMultiPartPackets = (TMPManagerStatistics)aStatistics.Copy();
      }

      public override void Reset() {
         fPackets = 0;
         fDecodeDiagnosticRequests = 0;
         fMultiPartPackets.Reset();
         base.Reset();
      }

      /// <summary>
      /// All counters here are treated as volatile, so a volatile reset clears everything.
      /// </summary>
      public override void ResetVolatile() => Reset();

      public override TFCStatistics Copy() {
         TJPacketStatistics lResult = new TJPacketStatistics();

         lResult.Load(this);
         return lResult;
      }

      protected override void Load(TFCStatistics aValue) {
         // If OkToCopy rejects the value, nothing is loaded and this object keeps its current
         // values.
         if (OkToCopy(aValue)) {
            TJPacketStatistics aStatistics = (TJPacketStatistics)aValue;

            base.Load(aStatistics);
            fPackets = aStatistics.fPackets;
            fDecodeDiagnosticRequests = aStatistics.fDecodeDiagnosticRequests;
            fMultiPartPackets = (TMPManagerStatistics)aStatistics.fMultiPartPackets.Copy();
         }
      }

      /// <summary>
      /// Adds the counts and the multipart statistics only; the base fields, such as the elapsed
      /// time, are left unchanged.
      /// </summary>
      public void Combine(TJPacketStatistics aValue) {
         fPackets += aValue.fPackets;
         fDecodeDiagnosticRequests += aValue.fDecodeDiagnosticRequests;
         fMultiPartPackets.Combine(aValue.fMultiPartPackets);
      }

      public long IncrementPackets(long aValue) => Increment(ref fPackets, aValue);

      /// <summary>
      /// Uses a plain increment, unlike IncrementPackets, which goes through the base Increment
      /// helper.
      /// </summary>
      public long IncrementDecodeDiagnosticRequests() => ++fDecodeDiagnosticRequests;

      public override string ToString() {
         StringBuilder lResult = new StringBuilder();

         lResult.Append($"[Packet] Time={USInfo.ToString(Elapsed)} Packets Count={USInfo.ToString(fPackets)} Diagnostic Fetchs=");
         lResult.AppendLine(fDecodeDiagnosticRequests.ToString());
         lResult.Append(fMultiPartPackets.ToString());
         return lResult.ToString();
      }

      public override byte[] ToBytes() {
         byte[] lResult = new byte[ByteBufferSize];
         // The order here must match FromBytes: base, multipart, packets, then requests.
         int lPosition = TFCStatistics.Place(lResult, 0, base.ToBytes());
         lPosition = TFCStatistics.Place(lResult, lPosition, fMultiPartPackets.ToBytes());
         lPosition = TFCStatistics.Place(lResult, lPosition, fPackets);
         TFCStatistics.Place(lResult, lPosition, fDecodeDiagnosticRequests);
         return lResult;
      }

      public override int FromBytes(byte[] aBuffer, int aPosition) {
         int lPosition = base.FromBytes(aBuffer, aPosition);

         lPosition = fMultiPartPackets.FromBytes(aBuffer, lPosition);
         lPosition = TFCStatistics.Extract(aBuffer, lPosition, ref fPackets);
         // Returns the position just past the request count.
         return TFCStatistics.Extract(aBuffer, lPosition, ref fDecodeDiagnosticRequests);
      }
   }
}
