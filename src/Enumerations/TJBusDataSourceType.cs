/*
 * Marks JBus data as live (1), recorded (2) or unknown (0).
 */
namespace GalleDor.Enumerations
{
	public enum TJBusDataSourceType
	{
		Unknown = 0,
		Live = 1,
		Recorded = 2
	}
}
