/*
 * JBus adapter kinds with sparse values: 0, 1, 12, and 90 to 92.
 */
namespace GalleDor.Enumerations
{
	public enum TJBusAdapterType
	{
		Unknown = 0,
		NoAdapter = 1,
        DigiWVA=12,
		Direct=90,
		Shared=91,
		USB=92
	}
}
