/*
 * Provides an abstract base for the device's automotive inputs and a factory that builds the
 * sensor-backed subclass over a TGPIOInformationList made from the requested IOs. Subclasses
 * supply the state readers and Cleanup. The base keeps the callback and the list and forwards
 * state changes through PerformCallback.
 */
using GalleDor.Automotive.FCSensor;
using GalleDor.GPIO;
using GalleDor.Utilities;

namespace GalleDor.Automotive
{
  /// <summary>
  /// The automotive inputs (GPIO) of the device in a TGPIOInformationList: their current states, and a callback
  /// with the states whenever they change.
  /// </summary>
  public abstract class TFCAutomotiveInputs : TFCDisposable
  {
    private readonly TFCAutomotiveInputsCallback fCallback;
    private readonly TGPIOInformationList fGPIOInformationList;

    protected TFCAutomotiveInputs(TFCAutomotiveInputsCallback aCallback, TGPIOInformationList aGPIOIL)
    {
      fCallback = aCallback;
      fGPIOInformationList = aGPIOIL;
    }

    public TGPIOInformationList GPIOInformationList
    {
      get { return fGPIOInformationList; }
    }

    public abstract TGPIOStates CurrentState();

    public abstract TGPIOState CurrentState(TGPIO_IO anIO);

    protected abstract void Cleanup(bool disposing);

    protected bool IsValid()
    {
      return fCallback != null;
    }

    /// <summary>
    /// With no callback given, this does nothing instead of throwing.
    /// </summary>
    protected void PerformCallback(TGPIOStates aValue)
    {
      if (IsValid())
      {
        fCallback(aValue);
      }
    }

    /// <summary>
    /// The disposed check comes before base.Dispose, so once that flag is set, a repeated Dispose
    /// skips Cleanup. Cleanup runs after the base's own disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposed)
      {
        return;
      }
      base.Dispose(disposing);
      Cleanup(disposing);
    }
  }

  public static class TFCAutomotiveInputsFactory
  {
    /// <summary>
    /// Whatever IOs are asked for, the result is always a TFCAutomotiveSensorInputs.
    /// </summary>
    public static TFCAutomotiveInputs Create(TFCAutomotiveInputsCallback aCallback, TGPIO_IO anIOs)
    {
      return new TFCAutomotiveSensorInputs(aCallback, new TGPIOInformationList(anIOs));
    }
  }
}
