/*
 * Service loader versions, where V1 is zero and so is the default.
 */
namespace GalleDor.Loader
{
  using GalleDor.Debug;
  using GalleDor.ObteVan;
  using GalleDor.FCEventLog;

  public enum TServiceLoaderVersion
  {
    V1 = 0,
    V2 = 1
  }
}
