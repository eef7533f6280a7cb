namespace GalleDor.Pto
{
  public delegate void PtoSensorOnChange(TPtoSensorChangeData aPtoSensorChangeData);

  public class TPtoSensorChangeData
  {
    public TPtoSensorType SensorType;
    public ushort Source;
    public bool PtoOn;
  }
}
