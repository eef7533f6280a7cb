using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.JPacket {

   /// <summary>
   /// One message of a network: the PGN, the source that sent it (and, on J1939, its priority and destination),
   /// when it came and its data.
   /// </summary>
   public class TJBusMessage {
      public readonly TECUNetwork Network;
      public long TimeStamp;
      public byte Priority;
      public ushort PGN;
      public ushort Source;
      public ushort Destination;
      public readonly TFCByteArray Data = new TFCByteArray();

      public TJBusMessage(TECUNetwork aNetwork) {
         Network = aNetwork;
      }
   }
}
