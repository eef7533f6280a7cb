/*
 * Internal enum whose only member, SPNFilters, has the value 17.
 */
namespace GalleDor.DigiWVA
{
	internal enum TDigiWVAEncodedBytes
	{
		SPNFilters = 17
	}
}
