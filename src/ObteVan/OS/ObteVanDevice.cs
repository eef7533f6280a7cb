using Android.Content;
using Android.Hardware;

namespace GalleDor.ObteVan.OS
{
  public static class ObteVanDevice
  {
    /// <summary>
    /// The device's sensor service, through which the vehicle dock reports its automotive inputs.
    /// </summary>
    public static SensorManager GetSensorManager()
    {
      return (SensorManager)Android.App.Application.Context.GetSystemService(Context.SensorService);
    }
  }
}
