using GalleDor.DigiWVA;
using GalleDor.Enumerations;

namespace GalleDor.JBusDataSource;

public static class TJBusDataSourceFactory
{
    /// <summary>
    /// The data source of this adapter type; the default data source for a type that has none.
    /// </summary>
    public static TJBusDataSource Create(TJBusAdapterType anAdapterType, TJBusDataSourceType aDSType, string aDSName,
        TCANTransceiverState aTransceiverState, TCANBaudRate aBaudRate)
    {
        switch (anAdapterType)
        {
            case TJBusAdapterType.DigiWVA:
                return new TDigiWVADataSource();
            default:
                return new TDefaultDataSource(aDSType, aDSName, aTransceiverState, anAdapterType);
        }
    }
}
