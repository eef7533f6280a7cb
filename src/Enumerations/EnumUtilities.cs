/*
 * Gives an enum member's name for an integer, else formats the integer through USCulture.USInfo.
 */
namespace GalleDor.Enumerations
{
	internal static class EnumUtilities
	{
		public static string Name(Type aType, int aValue)
		{
			if(aType.IsEnum) {
				string lName = Enum.GetName(aType, aValue);
				if(lName is not null) return lName;
			}
			return USCulture.USInfo.ToString(aValue);
		}
	}
}
