using GalleDor.DataClasses;

namespace EventManager
{
	/// <summary>
	/// An SPN value from outside the vehicle bus, with the source that sent it.
	/// </summary>
	public class TExternalDataValue
	{
		public readonly ushort Source;
		public readonly ushort SPN;
		public readonly TFCVARIANT Value;

		public TExternalDataValue( ushort aSource, ushort aSPN, TFCVARIANT aValue )
		{
			Source = aSource;
			SPN = aSPN;
			Value = aValue;
		}
	}
}
