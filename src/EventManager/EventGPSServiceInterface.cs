/*
 * Shares one GPS location subscription among any number of handler delegates through a single
 * static instance. Start adds a handler and, for the first one, gets the LocationManager from the
 * context and requests fixes at most once a second with no minimum distance. Stop removes a
 * handler and drops the subscription when none remain. Each fix goes to a snapshot of the
 * handlers.
 */
using Android.Content;
using Android.Locations;
using GalleDor.Utilities;

namespace EventManager
{
	/// <summary>
	/// Hands the device's location fixes to the handlers that EventService starts. Location updates are
	/// requested from the Android location service (GPS provider) while there is a handler.
	/// </summary>
	public class EventGPSServiceInterface
	{
		private const string TAG = "EventGPSServiceInterface";
		private const long MinimumTimeMs = 1000;
		private const float MinimumDistanceM = 0;

		private static readonly EventGPSServiceInterface fInstance = new EventGPSServiceInterface();
		private readonly List<TGPSProcessLocation> fHandlers = new List<TGPSProcessLocation>();
		private readonly TLocationListener fListener;
		private LocationManager fLocationManager;

		private EventGPSServiceInterface()
		{
			fListener = new TLocationListener( this );
		}

		public static EventGPSServiceInterface Get() => fInstance;

		public void Start( Context aContext, TGPSProcessLocation aHandler )
		{
			lock ( fHandlers )
			{
				// a handler started again (the same method of the same service) is kept once
				if ( fHandlers.Contains( aHandler ) )
				{
					return;
				}
				fHandlers.Add( aHandler );
				if ( fHandlers.Count == 1 )
				{
					fLocationManager = (LocationManager)aContext.GetSystemService( Context.LocationService );
					// Only the Context given with the first handler is used; contexts passed by
					// later calls go unused until the list empties again.
					fLocationManager.RequestLocationUpdates( LocationManager.GpsProvider, MinimumTimeMs, MinimumDistanceM, fListener );
					TDebugUtilities.LogRecord( TAG, "Location updates requested" );
				}
			}
		}

		public void Stop( TGPSProcessLocation aHandler )
		{
			lock ( fHandlers )
			{
				// Stopping a handler that was never started does nothing, because Remove returns
				// false.
				if ( fHandlers.Remove( aHandler ) && fHandlers.Count == 0 )
				{
					fLocationManager.RemoveUpdates( fListener );
					fLocationManager = null;
					TDebugUtilities.LogRecord( TAG, "Location updates removed" );
				}
			}
		}

		private void ProcessLocation( Location aLocation )
		{
			TGPSProcessLocation[] aHandlers;
			lock ( fHandlers )
			{
				// Handlers run on this copy outside the lock, so one that calls Start or Stop does
				// not change the list being enumerated.
				aHandlers = fHandlers.ToArray();
			}
			foreach ( TGPSProcessLocation aHandler in aHandlers )
			{
				aHandler( aLocation );
			}
		}

		private class TLocationListener : Java.Lang.Object, ILocationListener
		{
			private readonly EventGPSServiceInterface fOwner;

			public TLocationListener( EventGPSServiceInterface anOwner )
			{
				fOwner = anOwner;
			}

			public void OnLocationChanged( Location aLocation )
			{
				fOwner.ProcessLocation( aLocation );
			}
		}
	}
}
