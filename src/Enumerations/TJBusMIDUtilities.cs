/*
 * Names a value by its TJBusMID member, passing undefined values to special-source naming.
 */
namespace GalleDor.Enumerations
{	
	internal static class TJBusMIDUtilities
	{
		public static string Name(UInt16 aValue)
		{
			if (!Enum.IsDefined(typeof(TJBusMID), aValue))
				return TJBusSpecialSourceUtilities.Name(aValue);
			return ((TJBusMID)aValue).ToString();
		}
	}
}
