namespace EventManager
{
	/// <summary>
	/// Requests from outside the tablet, by intent or over TCP.
	/// </summary>
	public static class ExternalRequestCommand
	{
		public static byte[] Prepare( byte[] aData, int aCount ) => new byte[0];

		public static byte[] Execute( byte[] aRequest, EventService aService ) => null;

		public static byte[] Wrap( byte[] aResponse ) => aResponse;

		public static string BytesToString( byte[] aData, int aCount ) => BitConverter.ToString( aData, 0, aCount );
	}
}
