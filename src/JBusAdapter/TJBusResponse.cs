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
      Unknown = 0,
      DigiWVA,
    }

    public enum TType
    {
      Unknown = 0,
      DigiWVA,
    }

    public class TData
    {
      public TDigiWVABasePacket DigiWVAPacket;
    }

    public TClass ResponseClass;
    public TType ResponseType;
    public TData ResponseData = new TData();
  }
}
