/*
 * A PTO change callback signature and the data it passes, which is whether PTO is on.
 */
namespace GalleDor.Pto
{
  public delegate void PtoSensorOnChange(TPtoSensorChangeData aPtoSensorChangeData);

  public class TPtoSensorChangeData
  {
    public bool PtoOn;
  }
}
