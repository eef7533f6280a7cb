/*
 * Names a value by its TJBusOtherSource member; values undefined there fall back to special-source
 * naming.
 */
namespace GalleDor.Enumerations
{	
	internal static class TJBusOtherSourceUtilities
	{
		public static string Name(UInt16 aValue)
		{
			if (!Enum.IsDefined(typeof(TJBusOtherSource), aValue))
				return TJBusSpecialSourceUtilities.Name(aValue);
			return ((TJBusOtherSource)aValue).ToString();
		}
	}
}
