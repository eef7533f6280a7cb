using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.JPacket {

   /// <summary>
   /// One message of a network: the PGN, the source that sent it, when it came and its data.
   /// </summary>
   public class TJBusMessage {
      public readonly TECUNetwork Network;
      public long TimeStamp;
      public ushort PGN;
      public ushort Source;
      public readonly TFCByteArray Data = new TFCByteArray();

      public TJBusMessage(TECUNetwork aNetwork) {
         Network = aNetwork;
      }
   }
}
