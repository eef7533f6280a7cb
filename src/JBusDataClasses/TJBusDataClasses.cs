/*
 * Internal delegate signatures that each give a double, a choice between a greater-than and a
 * less-than test, and a pair of a time and a value.
 */
namespace GalleDor.JBusDataClasses
{
  internal delegate double TEngineRPMConversion(double aValue);
  internal delegate double TIntegrationThreshold(double aValue);
  internal delegate double TQualificationThreshold(double aValue);
  internal delegate double TQualifiedIntervalReadValue();
  internal delegate double TQualifiedIntervalThreshold(TQualifiedIntervalValue aValue);

  internal enum TTestRecordTest
  {
    GreaterThan = 0,
    LessThan = 1,
  }

  internal struct TTimeValue
  {
    public long Time;
    public double Value;
  }
}
