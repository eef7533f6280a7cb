/*
 * Looks the value up in TJBusSpecialSources, else falls back to number text.
 */
namespace GalleDor.Enumerations
{	
	internal static class TJBusSpecialSourceUtilities
	{
		public static string Name(UInt16 aValue)
        {
			return EnumUtilities.Name(typeof(TJBusSpecialSources), aValue);
		}
	}
}
