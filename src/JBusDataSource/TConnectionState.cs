/*
 * Connection states of a data source, with Stopped at zero as the default.
 */
namespace GalleDor.JBusDataSource
{
  public enum TConnectionState
  {
    Stopped = 0,
    Suspended = 1,
    Started = 2,
  }
}
