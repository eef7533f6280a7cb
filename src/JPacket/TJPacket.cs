/*
 * Defines the base for packet decoders, which turn bus responses into messages and decode
 * diagnostic records. The base also keeps packet statistics and a timer for manually issued PGN
 * requests. TDefaultPacket only counts its calls; it returns no messages and no diagnostic.
 * TJPacketFactory chooses an implementation from the adapter type and the network type. A USB
 * adapter always gets TDefaultPacket, whatever network is chosen.
 */
using GalleDor.JBusAdapter;
using GalleDor.JBusDataClasses;
using GalleDor.MPManager;
using GalleDor.FCDateTime;
using GalleDor.Enumerations;
using GalleDor.Networks.J1708;
using GalleDor.Networks.J1939;
using GalleDor.Networks.JDual;
using GalleDor.Networks.JSpecified;

namespace GalleDor.JPacket {
   public abstract class TJPacket {
      /// <summary>
      /// Private, so subclasses change these counts only through the Increment methods below.
      /// </summary>
      private TJPacketStatistics fStatistics = new TJPacketStatistics();

      protected TMPManager fMPManager;

      /// <summary>
      /// Set by subclasses; a value of zero or less makes ManualPGNOk always false.
      /// </summary>
      protected long fManualPGNIssuedInterval;
      private long fManualPGNIssuedTicks;


      public abstract TJBusMessage[] Process(TJBusResponse.TType aResponseType, TJBusResponse.TData.TPacket aData);

      public abstract TJBusDiagnostic DecodeDiagnostic(TDiagnosticRecord aValue, bool anIncludeNotActive);
      protected abstract TJPacketStatistics GetJ1939Statistics();
      protected abstract TJPacketStatistics GetJ1708Statistics();

      public abstract void SetIsJ1708DiagnosticIncremental(bool anIsJ1708DiagnosticIncremental);

      /// <summary>
      /// Refreshes the multipart counts from the MP manager, when there is one, and then returns a
      /// copy, so callers cannot change the internal counters.
      /// </summary>
      protected virtual TJPacketStatistics GetStatistics() {
         if (fMPManager != null) {
            fStatistics.LoadMPManager(fMPManager.Statistics);
         }
         return (TJPacketStatistics)fStatistics.Copy();
      }

      /// <summary>
      /// Each read of these properties builds a new snapshot.
      /// </summary>
      public TJPacketStatistics Statistics => GetStatistics();
      public TJPacketStatistics J1939Statistics => GetJ1939Statistics();
      public TJPacketStatistics J1708Statistics => GetJ1708Statistics();

      protected long IncrementPackets() => fStatistics.IncrementPackets(1);
      protected long IncrementPackets(long aValue) => fStatistics.IncrementPackets(aValue);
      protected long IncrementDecodeDiagnosticRequests() => fStatistics.IncrementDecodeDiagnosticRequests();

      public void ManualPGNIssued() {
         fManualPGNIssuedTicks = TFCDateTime.Ticks;
      }

      /// <summary>
      /// True only when an interval is set and the time since the last ManualPGNIssued call exceeds
      /// it.
      /// </summary>
      public bool ManualPGNOk() => (fManualPGNIssuedInterval > 0) && TFCDateTime.Exceeds(fManualPGNIssuedTicks, fManualPGNIssuedInterval);

   }

   public class TDefaultPacket : TJPacket {
      public TDefaultPacket() {
         // Setting an MP manager here means Statistics also reports its multipart counts.
         fMPManager = new TDefaultMPManager();
      }

      public override TJBusMessage[] Process(TJBusResponse.TType aResponseType, TJBusResponse.TData.TPacket aData) {
         IncrementPackets();
         return new TJBusMessage[0];
      }

      public override TJBusDiagnostic DecodeDiagnostic(TDiagnosticRecord aValue, bool anIncludeNotActive) {
         IncrementDecodeDiagnosticRequests();
         // Always returns null, so callers must be ready for a missing diagnostic.
         return null;
      }

      /// <summary>
      /// Without per-network decoding, both network views are new, empty statistics.
      /// </summary>
      protected override TJPacketStatistics GetJ1708Statistics() => new TJPacketStatistics();
      protected override TJPacketStatistics GetJ1939Statistics() => new TJPacketStatistics();

      public override void SetIsJ1708DiagnosticIncremental(bool anIsJ1708DiagnosticIncremental) {
      }
   }

   public static class TJPacketFactory {
      /// <summary>
      /// The J1708 incremental flag is passed only to the decoders that handle J1708 traffic.
      /// </summary>
      public static TJPacket Create(TJBusAdapterType anAdapterType, TJBusNetworkType aNetworkType, bool aJ1708IsIncrementalDiagnosticMessage) {
         if (anAdapterType == TJBusAdapterType.USB) {
            return new TDefaultPacket();
         }
         switch (aNetworkType) {
            case TJBusNetworkType.J1708: return new TJ1708Packet(aJ1708IsIncrementalDiagnosticMessage);
            case TJBusNetworkType.J1939: return new TJ1939Packet();
            case TJBusNetworkType.JDual: return new TJDualPacket(aJ1708IsIncrementalDiagnosticMessage);
            case TJBusNetworkType.JSpecified: return new TJSpecifiedPacket(aJ1708IsIncrementalDiagnosticMessage);
            // GalroNia shares the J1939 decoder; DigiWVA and any unlisted network get the default
            // packet.
            case TJBusNetworkType.GalroNia: return new TJ1939Packet();
            case TJBusNetworkType.DigiWVA: return new TDefaultPacket();
            default: return new TDefaultPacket();
         }
      }
   }
}
