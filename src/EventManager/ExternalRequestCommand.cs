using System.Text;
using GalleDor.DataClasses;
using GalleDor.Utilities;

namespace EventManager
{
	/// <summary>
	/// Requests from outside the tablet, by intent or over TCP.
	/// 
	/// A request is one command byte, for item values followed by the item names (UTF-8, separated by commas).
	/// The response is the command byte followed by the answer as UTF-8 text; item values answer as a JSON array
	/// of the items (as items_json of a fix report).  Over TCP every request and every response is preceded by
	/// its length in two bytes, high byte first.
	/// </summary>
	public static class ExternalRequestCommand
	{
		public const byte RequestTruckNumber = 1;
		public const byte RequestTrakItContext = 2;
		public const byte RequestIgnitionState = 3;
		public const byte RequestIsConfigured = 4;
		public const byte RequestGPSRestart = 5;
		public const byte RequestItemValues = 6;

		private const int LengthSize = 2;
		private const char ItemSeparator = ',';
		private const string TRUE_DIGITAL = "1";
		private const string FALSE_DIGITAL = "0";

		/// <summary>
		/// Takes the request out of what a client sent.
		/// </summary>
		/// <returns>the request, or an empty array when the bytes are not one whole request with a known command</returns>
		public static byte[] Prepare( byte[] aData, int aCount )
		{
			if ( aCount <= LengthSize || ( ( aData[0] << 8 ) | aData[1] ) != aCount - LengthSize ||
				aData[LengthSize] < RequestTruckNumber || aData[LengthSize] > RequestItemValues )
			{
				return new byte[0];
			}
			return TFCByteArray.CopyBuffer( aData, LengthSize, aCount - LengthSize );
		}

		/// <summary>
		/// Answers a request from the service.
		/// </summary>
		/// <returns>the response, or null when there is no answer</returns>
		public static byte[] Execute( byte[] aRequest, EventService aService )
		{
			string anAnswer;
			switch ( aRequest.Length > 0 ? aRequest[0] : 0 )
			{
				case RequestTruckNumber:
					anAnswer = aService.TruckNumber;
					break;
				case RequestTrakItContext:
					anAnswer = aService.TrakItContext;
					break;
				case RequestIgnitionState:
					anAnswer = aService.IgnitionState;
					break;
				case RequestIsConfigured:
					anAnswer = aService.IsConfigured() ? TRUE_DIGITAL : FALSE_DIGITAL;
					break;
				case RequestGPSRestart:
					aService.GPSRestart();
					anAnswer = "";
					break;
				case RequestItemValues:
					string[] aNames = Encoding.UTF8.GetString( aRequest, 1, aRequest.Length - 1 ).Split( ItemSeparator, StringSplitOptions.RemoveEmptyEntries );
					IList<TFCNameValue> anItems = aService.engDiag?.processFetchItems( aNames );
					if ( anItems == null )
					{
						return null;
					}
					anAnswer = JsonUtilities.JSON_ARRAY_BEGIN + string.Join( JsonUtilities.JSON_SEPARATOR, anItems.Select( anItem => anItem.ToJson() ) ) + JsonUtilities.JSON_ARRAY_END;
					break;
				default:
					return null;
			}
			byte[] aText = Encoding.UTF8.GetBytes( anAnswer ?? "" );
			byte[] aResponse = new byte[1 + aText.Length];
			aResponse[0] = aRequest[0];
			aText.CopyTo( aResponse, 1 );
			return aResponse;
		}

		/// <summary>
		/// Frames a response for the sockets: its length first.
		/// </summary>
		public static byte[] Wrap( byte[] aResponse )
		{
			byte[] aWrapped = new byte[LengthSize + aResponse.Length];
			aWrapped[0] = (byte)( aResponse.Length >> 8 );
			aWrapped[1] = (byte)aResponse.Length;
			aResponse.CopyTo( aWrapped, LengthSize );
			return aWrapped;
		}

		public static string BytesToString( byte[] aData, int aCount )
		{
			return TDebugUtilities.BytesToString( TFCByteArray.CopyBuffer( aData, 0, aCount ) );
		}
	}
}
