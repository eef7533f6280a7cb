/*
 * Exposes automotive inputs as GPIO notifications. It creates the inputs object through the
 * factory and takes its GPIO list, then for each update calls Notify for every GPIO that has a
 * value index. The initial state is pushed once from the constructor, and a lock shared with
 * Cleanup ensures no update is delivered after the GPIO list is cleared.
 */
using GalleDor.GPIO;
using GalleDor.Utilities;
using GalleDor.Enumerations;

namespace GalleDor.Automotive.GPIO;
public class TGPIOSensor : TGPIOBase
{
	private const string TAG = nameof(TGPIOSensor);
	private readonly TFCAutomotiveInputs fInputs;
	private TGPIO_IO[] fGPIOs;
	private readonly object fLock = new();

    public TGPIOSensor(TGPIOType aGPIOType, TGPIO_IO anIOs, TGPIOCallback aCallback)
        : base(aGPIOType, anIOs, aCallback)
    {
        if (IsValid())
        {
            TDebugUtilities.Log(TAG, $@"Create {aGPIOType.ToString()}");
            fInputs = TFCAutomotiveInputsFactory.Create (new TFCAutomotiveInputsCallback (HandleAutomotiveInputs), anIOs);
            // Must be set before the initial HandleAutomotiveInputs call, which skips all work
            // while fGPIOs is null.
            fGPIOs = fInputs.GPIOInformationList.GPIOs();
			TGPIOStates lStates = fInputs.CurrentState();
			HandleAutomotiveInputs(lStates);
        }
    }

    protected override void Cleanup(bool disposing)
    {
		lock (fLock)
		{
			fGPIOs = null;
			if (disposing && (fInputs != null))
            {
                fInputs.Dispose();
            }
		}
    }

    private void HandleAutomotiveInputs(TGPIOStates aValue)
    {
		TDebugUtilities.Log(TAG, "HandleAutomotiveInputs");
		lock (fLock)
		{
			if ((fGPIOs != null) && (fInputs != null))
			{
				foreach (TGPIO_IO lGPIO in fGPIOs)
				{
					int lIndex = fInputs.GPIOInformationList.ValueIndex (lGPIO);
					if (lIndex != -1)
					{
						Notify (lGPIO, aValue [lIndex]);
					}
				}
			}
			else
			{
				TDebugUtilities.Log(TAG, "fGPIOs is null or fInputs is null");
			}
		}
    }
}
