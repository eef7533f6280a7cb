/*
 * A G-sensor callback signature, the empty class it passes, and resolutions where Unknown is -1,
 * so an unset value reads as Resolution2G.
 */
namespace GalleDor.GSensor
{
  using GalleDor.ObteVan.OS;
  using GalleDor.FCEventLog;

  public delegate void TFCGSensorCallback(TFCGSensorData aValue);

  public class TFCGSensorData
  {
  }

  public enum TGSensorResolution
  {
    Unknown = -1,
    Resolution2G = 0,
    Resolution4G = 1,
    Resolution8G = 2,
    Resolution16G = 3,
  }
}
