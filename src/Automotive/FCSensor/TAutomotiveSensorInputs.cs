/*
 * Keeps a cached bitmask of input states fed by a TFCAutomotiveSensor and reports it as GPIO
 * states. The cache starts unset and is filled either by the first sensor event or, if a state is
 * asked for first, by the subclass's ReadState. After that, sensor events replace the cache and
 * trigger the callback only when the masked value differs from it.
 */
using GalleDor.GPIO;
using GalleDor.Utilities;

namespace GalleDor.Automotive.FCSensor;
public abstract class TAutomotiveSensorInputs : TFCAutomotiveInputs
{
	private const string TAG = nameof(TAutomotiveSensorInputs);
	private readonly TFCAutomotiveSensor fSensor;
	/// <summary>
	/// Cleared by whichever of InitializeState or the first OnInputStateChange runs first.
	/// </summary>
	private volatile bool fNeedsInitialization = true;
	private volatile int fCurrentState = -1;

	protected abstract int ReadState();

	protected TAutomotiveSensorInputs(TFCAutomotiveInputsCallback aCallback, TGPIOInformationList aGPIOIL) : base(aCallback, aGPIOIL)
	{
		TDebugUtilities.Log(TAG, "Create");
		if(IsValid())
		{
			fSensor = new TFCAutomotiveSensor(new TFCAutomotiveSensorCallback(OnInputStateChange), GPIOInformationList.InputsMask);
		}
	}
	
	protected override void Cleanup(bool disposing)
	{
		if(IsValid())
		{
			fSensor.Dispose();			
		}
	}

	private void InitializeState()
	{
		if(fNeedsInitialization)
		{
			TDebugUtilities.Log(TAG, "InitializeState");
			fCurrentState = ReadState();
			fNeedsInitialization = false;
		}
	}

	public override TGPIOStates CurrentState()
	{
		InitializeState();
		return new TGPIOStates(GPIOInformationList, fCurrentState);
	}

	public override TGPIOState CurrentState(TGPIO_IO anIO)
	{
		InitializeState();
		int lMask = GPIOInformationList.InputMask(anIO);
		// A -1 mask has every bit set and would read On for any nonzero state, so it is handled
		// before the bit test.
		if (lMask == -1)
		{
			return TGPIOState.Unknown; 
		}
		if((lMask & fCurrentState) != 0)
		{
			return TGPIOState.On;
		}
		return TGPIOState.Off;
	}

	protected void OnInputStateChange (int aState)
	{
		TDebugUtilities.Log(TAG, $@"OnInputStateChange {aState.ToString()}");
		aState &= GPIOInformationList.InputsMask;
		if(fNeedsInitialization)
		{
			TDebugUtilities.Log(TAG, $@"OnInputStateChange Initialize State");
			fCurrentState = aState;
			fNeedsInitialization = false;
			PerformCallback(CurrentState());
		}
		else
		{
			if(aState != fCurrentState)
			{
				fCurrentState = aState;
				PerformCallback(CurrentState());
			}
		}
	}
}
