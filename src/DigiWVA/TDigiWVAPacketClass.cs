/*
 * Classifies DigiWVA packets; Unknown is zero and the rest count up from one.
 */
namespace GalleDor.DigiWVA
{
	public enum TDigiWVAPacketClass
	{
		Unknown = 0,
		SPNSubscription,
		DTCAlert,
		ECUResponse,
		ActiveDTCResponse,
		InterfaceStatsResponse
	}

}
