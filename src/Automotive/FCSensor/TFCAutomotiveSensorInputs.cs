using GalleDor.GPIO;

namespace GalleDor.Automotive.FCSensor;

/// <summary>
/// The inputs as the device's automotive sensor reports them. The sensor reports only changes, so the state is
/// not known (-1) until its first report.
/// </summary>
internal class TFCAutomotiveSensorInputs : TAutomotiveSensorInputs
{
	public TFCAutomotiveSensorInputs(TFCAutomotiveInputsCallback aCallback, TGPIOInformationList aGPIOIL) : base(aCallback, aGPIOIL)
	{
	}

	protected override int ReadState()
	{
		return -1;
	}
}
