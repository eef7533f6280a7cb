using Android.Content;
using Android.Locations;

namespace EventManager
{
	/// <summary>
	/// Hands the device's location fixes to the handlers that EventService starts.
	/// </summary>
	public class EventGPSServiceInterface
	{
		private static readonly EventGPSServiceInterface fInstance = new EventGPSServiceInterface();
		private readonly List<TGPSProcessLocation> fHandlers = new List<TGPSProcessLocation>();

		public static EventGPSServiceInterface Get() => fInstance;

		public void Start( Context aContext, TGPSProcessLocation aHandler )
		{
			lock ( fHandlers )
			{
				fHandlers.Add( aHandler );
			}
		}

		public void Stop( TGPSProcessLocation aHandler )
		{
			lock ( fHandlers )
			{
				fHandlers.Remove( aHandler );
			}
		}
	}
}
