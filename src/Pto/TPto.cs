namespace GalleDor.Pto
{
  public delegate void PtoSensorOnChange(TPtoSensorChangeData aPtoSensorChangeData);
}
