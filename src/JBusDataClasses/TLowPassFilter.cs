namespace GalleDor.JBusDataClasses
{
  /// <summary>
  /// A first order low pass filter: each update moves the value 1/coefficient of the way to the
  /// new sample, so the coefficient is about the number of samples it averages over (1 does no filtering).
  /// The first update after creation or Reset sets the value to the sample.
  /// </summary>
  public class TLowPassFilter
  {
    private readonly double fCoefficient;
    private double fValue;
    private bool fInitialized;

    public TLowPassFilter(double aCoefficient)
    {
      fCoefficient = aCoefficient < 1.0 ? 1.0 : aCoefficient;
    }

    public double Value
    {
      get { return fValue; }
    }

    public double Update(double aValue)
    {
      if (fInitialized)
      {
        fValue += (aValue - fValue) / fCoefficient;
      }
      else
      {
        fValue = aValue;
        fInitialized = true;
      }
      return fValue;
    }

    public void Reset()
    {
      fValue = 0.0;
      fInitialized = false;
    }

    public TLowPassFilter Copy()
    {
      return new TLowPassFilter(fCoefficient) { fValue = fValue, fInitialized = fInitialized };
    }
  }
}
