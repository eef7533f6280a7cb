using GalleDor.DataClasses;
using GalleDor.DigiWVA;

namespace GalleDor.JBusAdapter
{
  /// <summary>
  /// One response of an adapter: its class and type say which member of ResponseData carries it.
  /// </summary>
  public class TJBusResponse
  {
    public enum TClass
    {
      DigiWVA,
      Direct,
    }

    public enum TType
    {
      DigiWVA,
      J1939,
      J1708,
      CANError,
    }

    public class TData
    {
      /// <summary>
      /// A packet of a network as the adapter received it, and when.
      /// </summary>
      public class TPacket
      {
        public TFCByteArray Data = new TFCByteArray();
        public long TimeStamp;
      }

      public TDigiWVABasePacket DigiWVAPacket;
      public TPacket Packet;
    }

    public TClass ResponseClass;
    public TType ResponseType;
    public TData ResponseData = new TData();
  }
}
