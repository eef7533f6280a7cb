using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Locations;
using Android.OS;
using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.Utilities;
using GalleDor.Automotive;
using GalleDor.BoundService;
using GalleDor.Loader;
using GalleDor.DigiWVA;
using GalleDor.FCDateTime;
using GalleDor.ObteVan.OS;
using GalleDor.JPacket;
using GalleDor.USCulture;
using GalleDor.GPIO;
using System.Text.Json;
using System.Threading.Tasks;
using GalleDor.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Environment = Android.OS.Environment;

namespace EventManager
{
	/// <summary>
	/// EventService is the ground base for the External Event system.
	/// It can accept external entries for monitoring from just about any predetermined source.
	/// It monitors bus traffic for data that has triggered 3 way programmable Events,
	/// Fault Events, and reporting for data items.
	/// 
	/// It is implemented as a Service that can persist after the Application that uses it is dormant.
	/// 
	/// Usage:
	///   Use Intents to trigger actions by the Event Service.
	/// </summary>
	
	// Android Security
	// 1) Make EventService use android:exported="true" for Android 12 API 31
	// See https://stackoverflow.com/questions/72129988/android-12-api-31-apps-with-an-intent-filter-explicitly-marked-as-exported
	// Bluetooth relevant documentation
	// https://developer.android.com/develop/connectivity/bluetooth/bt-permissions
	[Service(Name = "com.fc.vee.eventmanager.EventService", Exported = true, Enabled = true, ForegroundServiceType = ForegroundService.TypeDataSync)]
	public class EventService : Service, IIntentCallback
	{	
		/// <summary>
		/// Formal name of the service.  Mostly used to initiate the proper Notifications.
		/// </summary>
		public const string FormalName = "Android VEE";
		
		// tag to identify log entries
		private const string TAG = "EventService";

		// general purpose intents
		public const string VEE_EVENTSERVICE_INTENT          = "com.fc.vee.EVENTSERVICE";
		public const string VEE_FIXREPORT_INTENT             = "com.fc.vee.FIXREPORT";
		public const string VEE_STATUSUPDATE_INTENT          = "com.fc.vee.STATUSUPDATE";
		public const string VEE_GPSUPDATE_INTENT             = "com.fc.vee.GPSUPDATE";
		public const string VEE_IGNITIONUPDATE_INTENT        = "com.fc.vee.IGNITIONUPDATE";
		public const string VEE_STOPSERVICE_INTENT           = "com.fc.vee.STOPSERVICE";
		public const string VEE_EXTERNALREQUEST_INTENT       = "com.fc.vee.EXTERNALREQUEST";
		public const string VEE_EXTERNALITEMUPDATE_INTENT    = "com.fc.vee.EXTERNALITEMUPDATE";
		public const string VEE_EXTERNALSPNUPDATE_INTENT     = "com.fc.vee.EXTERNALSPNUPDATE";
		public const string VEE_IBBMESSAGE_INTENT            = "com.fc.vee.IBBMESSAGE";
		public const string VEE_EXTERNALREQUESTSERVICE_INTENT = "com.fc.vee.EXTERNALREQUESTSERVICE";
		public const string VEE_DRUMVOLUMEUPDATE_INTENT      = "com.fc.vee.DRUMVOLUMEUPDATE";
		public const string VEE_REGISTERITEM_INTENT          = "com.fc.vee.REGISTERITEM";
        public const string ESM_FETCH_LOG_INTENT             = "com.fc.vee.ESMLOG";

        // general purpose broadcasts
        public const string VEE_CUSTOMEVENT_INTENT           = "com.fc.vee.CUSTOMEVENT";
        public const string VEE_FAULTEVENT_INTENT            = "com.fc.vee.FAULTEVENT";
        public const string VEE_REPORTEVENT_INTENT           = "com.fc.vee.REPORTEVENT";
        public const string VEE_EXTERNALRESPONSE_INTENT      = "com.fc.vee.EXTERNALRESPONSE";
        public const string VEE_LOG_RESPONSE_INTENT          = "com.fc.vee.ESMLOGRESPONSE";

		private const string VEE_NO_INTENT                   = "com.fc.vee.NOINTENT";               // used internally

		// intent parameter keys
		private const string EXTRA_INTENT_ID                 = "intentID";
		private const string REGISTRATION_INTENT_KEY_VALUE_SEPARATOR = "=";


		// Keys and values for EsmLog request webview intent
		private const string LOG_REQUEST_STATUS_DONE = "DONE";
		private const string LOG_REQUEST_STATUS_FAILED = "FAILED";

		// binding protocol
		private const string PROTOCOL_KEY = "protocol";
		private const int SDK_34_PROTOCOL = 34;
		private const int NO_PROTOCOL = 0;
		private const string BINDING_PROTOCOL_START_REQUEST = "com.fc.vee.BINDINGPROTOCOLSTARTREQUEST";
		private const string BINDING_PROTOCOL_START_RESPONSE = "com.fc.vee.BINDINGPROTOCOLSTARTRESPONSE";
		private const string SDK_34_PROTOCOL_ALL_PERMISSION_KEY = "allpermission";
		private const string SDK_34_PROTOCOL_MINIMUM_PERMISSION_KEY = "minimumpermission";
		private const string SDK_34_PROTOCOL_LOCATION_PERMISSION_KEY = "locationpermission";
		private const string SDK_34_PROTOCOL_NONLOCATION_PERMISSION_KEY = "nonlocationpermission";
		private const string BINDING_PROTOCOL_ASK_PERMISSION_KEY = "askpermission";

		// default loader configuration
		private const string def_XMLconfig = "<Loader><Configuration><Service><Adapter>Direct</Adapter><Network>JDUAL</Network><Delay>1</Delay><Environment></Environment></Service><Source><Type>Live</Type><Name></Name></Source></Configuration></Loader>";

		/// <summary>
		/// Static Constructor to intercept Exceptions and handle them with the CustomExceptionHandler object.
		/// </summary>
		static EventService()
		{
			TDebugUtilities.Log(TAG, "Initializing Java.Lang.Thread.DefaultUncaughtExceptionHandler"); 
			Java.Lang.Thread.DefaultUncaughtExceptionHandler = new CustomExceptionHandler();
		}

		// EventService is not truly thread safe seeming to require a single thread for processing
		// queued data from the intent loop.  TIntentQueue essentially synchronizes the data.
		private readonly static object fHandleIntentLock = new object();
		private readonly static global::EventService.TIntentQueue fIntentQueue = new global::EventService.TIntentQueue();
		private readonly static TIntentProcessorRedirection fIntentProcessorRedirection = new TIntentProcessorRedirection();

		// generates the next sequential IntentID
		private readonly static object fIntentIDLock = new object();

		/// <summary>
		/// Context of this Service for some tricky internal operations.
		/// </summary>
		public static Context mContext;
		
		/// <summary>
		/// Method to generate the next sequential IntentID.
		/// </summary>
		/// <returns>next IntentID, thread safe</returns>
		private static long getIntentID()
		{
			lock (fIntentIDLock)
			{
				return ++fIntentID;
			}
		}
		
		private static long fIntentID = 0;
		/// <summary>
		/// EngineDiagnostics is a high level interface to Automotive filters, FaultEvents, CustomEvents, ReportManager
		/// and ExternalDataSource methods.  This is the logical center for all major intents accepted by EventService
		/// for event processing.
		/// </summary>
		public EngineDiagnostics engDiag;
		/// <summary>
		/// State is constantly monitored for an Ignition high state.  This is to drive Ignition events.
		/// </summary>
		private TFCIgnitionChecker ignitionChecker;
		
		private ExternalRequestReceiver externalRequestReceiver;

		// notification
		private const int NOTIFICATION_ID = 20191217;
		private const string NOTIFICATION_CHANNEL_ID = "com.fc.vee.EventServiceManager";
		private const string NOTIFICATION_CHANNEL_NAME = "EventService";
		private const string NOTIFICATION_TITLE = "EventService";
		private const string NOTIFICATION_TEXT = "Running EventService";
		
		private volatile bool initialized = false;
        public bool IsInitialized()
        {
		    bool initLocal = initialized;
		    if ( ! initLocal )
		    {
				TDebugUtilities.Log( TAG, "Service is not Initialized" );
		    }
		    return initLocal;
        }        
		public bool IsReady()
		{
			// assume new operating system defaults permissions are insufficient
			bool ready = SdkVersion.IsApi34() ? 
				EsmPermissions.HasMinimumPermissions( ApplicationContext ) :
				EsmPermissions.HasAllPermissions( ApplicationContext ) || ( EsmPermissions.HasMinimumPermissions( ApplicationContext ) && EsmPermissions.GetHasBeenPrompted() );
			if ( ! ready )
			{
				TDebugUtilities.Log( TAG, "Service is not Ready" );
			}
			return ready;
		}   
		
		public override void OnCreate()
		{
			TDebugUtilities.Log( TAG, "OnCreate start (LogCat only) " + GetHashCode() );
			base.OnCreate();
			// 1) Pre-Initialize supply base objects if Permissions do not allow all of Init
			PreInit();
			// 2) Run as a foreground service
			EsmForegroundService.RegisterAsForeground( this, ForegroundService.TypeDataSync, NOTIFICATION_CHANNEL_ID, NOTIFICATION_CHANNEL_NAME, NOTIFICATION_ID, NOTIFICATION_TITLE, NOTIFICATION_TEXT );
			if ( IsReady() ) 
			{
				// 3) If Operating System Security has been settled and provided in full.
				TDebugUtilities.LogRecord( TAG, "Calling Initialization" ); 
				Init();
			}
			else
			{
				TDebugUtilities.LogRecord( TAG, "Permissions denied delaying Initialization" );
				
				// assume new operating system has opt in event service running upon launch
                if ( ! SdkVersion.IsApi34() )
                {
					StartEventActivity();
				}
			}
			TDebugUtilities.LogRecord( TAG, "OnCreate end" ); 
		}

		/// <summary>
		/// Pre-Initialize is the first major step after creation.
		/// We Initialize the FileStoragePath and create the directory that we use exclusively.
		/// Finally the LogFile is opened.
		/// </summary>
		private void PreInit()
		{
			TDebugUtilities.Log( TAG, "PreInit start (LogCat only)" ); 
			FCFileStorage.Initialize( Application );
			PersistentFileSystemUtilities.Initialize( Application );
			EngineDiagnostics.StartRecorder();
			mContext = ApplicationContext;
			TDebugUtilities.LogRecord( TAG, "Creating EventService " + TDebugUtilities.GetVersion() );
			fIntentQueue.SetService(this);
			TDebugUtilities.LogRecord( TAG, "PreInit end (Full logging)" ); 
		}

		/// <summary>
		/// Initialize is called at startup.  It hooks up the intent processor
		/// and loads the saved state.
		/// </summary>
		public void Init()
		{
            if ( ! initialized )
            {
			    TDebugUtilities.LogRecord( TAG, "Initialization start" );
				fIntentProcessorRedirection.SetProcessor( PerformIntent );
				EngineDiagnostics.RecordEvent( FCHardware.Processor() );
				initialized = LoadState();
			    TDebugUtilities.LogRecord( TAG, "Initialization end initialized=" + initialized ); 
			}
		}

		/// <summary>
		/// Clean up final details 
		/// </summary>
		public override void OnDestroy()
		{
			TDebugUtilities.LogRecord( TAG, "OnDestroy start " + GetHashCode() ); 
			fIntentQueue.SetService( null );
			Uninit();
			PostUninit();
			base.OnDestroy();
			TDebugUtilities.Log( TAG, "OnDestroy end (LogCat only)" ); 
			CustomExceptionHandler.DieDieDie();
		}
	
		/// <summary>
		/// Stop and wrap up any running internal resources
		/// </summary>
		private void Uninit()
		{
            if ( initialized )
            {
				TDebugUtilities.LogRecord( TAG, "Uninitialization begins" ); 
				initialized = false;
			    PerformStop();
			    SaveState();
			    TDebugUtilities.LogRecord( TAG, "Uninitialization end" ); 
			}       
		} 

		private void PostUninit()
		{
			TDebugUtilities.LogRecord( TAG, "PostUninit begin (Full logging)" );
			EsmForegroundService.UnregisterAsForeground( this, NOTIFICATION_CHANNEL_NAME );
			EngineDiagnostics.FlushRecorders();
			EngineDiagnostics.StopRecorder();
			TDebugUtilities.Log( TAG, "PostUninit end (LogCat only)" );
		}
        public override void OnLowMemory()
        {
            TDebugUtilities.LogRecord( TAG, "Received Low Memory signal" );
            EngineDiagnostics.FlushRecorders();
            base.OnLowMemory();
        }
        public override void OnTrimMemory(TrimMemory level)
        {
            TDebugUtilities.LogRecord( TAG, "Received Trim Memory signal Level=" + level );
            EngineDiagnostics.FlushRecorders();
            base.OnTrimMemory(level);
        }
        public override void OnTaskRemoved(Intent rootIntent)
        {
            TDebugUtilities.LogRecord( TAG, "Received Task Removed signal" );
            EngineDiagnostics.FlushRecorders();
            EngineDiagnostics.StopRecorder();
            base.OnTaskRemoved(rootIntent);
        }
		
		/// <summary>
		/// StartEventActivity opens the outer shell of android programming. It shows the application icon and name which is possibly suspended
		/// in memory.
		/// </summary>
		private void StartEventActivity()
		{
			try
			{
				TDebugUtilities.Log( TAG, "StartEventActivity" );
				Intent intent = new Intent(this, typeof(global::EventService.EventActivity));
				intent.AddFlags(ActivityFlags.NewTask);
				StartActivity(intent);    
			}    
			catch ( System.Exception ex )
			{
				TDebugUtilities.Log( TAG, "StartEventActivity Exception=" + ex.Message );
			} 
		}

		/// <summary>
		/// Pre permission event service processing covers most of the supported intents but sacrifices some light 
		/// for the sake of re-posting the Event Service permission status.  Three Intents are reshuffled wherein ...
		/// 1) An event service intent initiates the Event Service even if all permissions are not set
		/// 2) The Ignition intent updates the Ignition state
		/// 3) The Status intent updates the truck status and status meaning
        ///
        /// with or without event manager running queueing there intents to scan or process later.
		/// </summary>
		/// <param name="intent">scanned for supported intents to initialize EventService and process partial
		/// event service requests.</param>
		private void ProcessIntent( Intent intent ) 
		{
			if ( ! IsInitialized() )
			{
				if ( PrePermissionIntent( intent ) )
				{
					QueueIntent( intent );
				}
			}
			else
			{
				QueueIntent( intent ?? new Intent( VEE_NO_INTENT ) );
			}
		} 
		
		/// <summary>
		/// Iterates over prepermission supported intents.
		/// </summary>
		/// <param name="intent">intent to analyze for supported intent</param>
		private bool PrePermissionIntent( Intent intent)
		{
			string intentAction = intent?.Action;
			// advocates starting (or more descriptively, restoring)
			return intentAction != null && ( VEE_EVENTSERVICE_INTENT.Equals( intentAction ) || 
				// queues Ignition State for retrieval after Init()
				VEE_IGNITIONUPDATE_INTENT.Equals( intentAction ) || 
				// queues Truck Status for retrieval after Init()
				VEE_STATUSUPDATE_INTENT.Equals( intentAction ) );
		}               

		/// <summary>
		/// Puts the intent on a queue thing and hopefully takes care of locking issues by processing intents
		/// from service in threaded fashion.
		/// </summary>
		/// <param name="intent">intent to queue for delegation of service event</param>
		private void QueueIntent( Intent intent ) 
		{
			string intentAction = intent?.Action;
			// shortcutting the queue also keeps subscription intents from spamming system thread
			// logs with "added queue pipeline" messages which ends up just a distraction for the
			// average developer
			if ( "com.fc.vt.SUBSCRIPTION".Equals( intentAction ) )
			{
				EsmInstrumentation.UpdateSubscriptionCount();
                engDiag?.ProcessWVAMessages(TDigiWVAUtilities.GetMessages(intent));
				return;
			}

			long anIntentID = getIntentID();
			intent.PutExtra( EXTRA_INTENT_ID, anIntentID );
			// Expand the thread pipeline to include those that may or may not be bound
			// that want to perform CustomEvents, FaultEvents or ReportEvents
			fIntentQueue.Add( intent, fIntentProcessorRedirection.PerformIntent );
			TDebugUtilities.LogRecord( TAG, "QueueIntent :" + intentAction + " ID=" + anIntentID );
		} 	
		
		private TExternalUpdates fExternalUpdates = new TExternalUpdates();
		
		private IntentServiceConnection fServiceConnection = null;
		public override IBinder OnBind( Intent intent )
		{
			TDebugUtilities.LogRecord( TAG, "onBind " + GetHashCode() );
			fServiceConnection = new IntentServiceConnection( this, intent, this );
			return fServiceConnection?.Binder;
		}
		public override bool OnUnbind( Intent intent )
		{
			TDebugUtilities.LogRecord( TAG,  "onUnbind " + GetHashCode() );
			fServiceConnection?.Release();
			fServiceConnection?.Dispose();
			fServiceConnection = null;
			return true;
		}
		/// <summary>
        /// Modular simplified binding handshake start
        /// </summary>
        /// <param name="intent">With protocol as an Int</param>
		private void HandleBindingProtocol( Intent intent )
		{
			int protocol = ( intent == null ? NO_PROTOCOL : intent.GetIntExtra(PROTOCOL_KEY, NO_PROTOCOL ) );
			TDebugUtilities.Log( TAG, "Binding Protocol = " + protocol );
            if ( protocol == SDK_34_PROTOCOL )
			{
				bool hasMinimumPermissions = EsmPermissions.HasMinimumPermissions( this );
				bool hasLocationPermissions = EsmPermissions.HasLocationPermissions( this );
				bool hasAllPermissions = EsmPermissions.HasAllPermissions( this );
				bool hasNonLocationPermissions = EsmPermissions.HasNonLocationPermissions( this );
				bool askPermissions = SdkVersion.IsApi34() && ! hasAllPermissions;
				Intent bindingStartResponse = new Intent( BINDING_PROTOCOL_START_RESPONSE );
				bindingStartResponse.PutExtra( SDK_34_PROTOCOL_MINIMUM_PERMISSION_KEY, hasMinimumPermissions );
				bindingStartResponse.PutExtra( SDK_34_PROTOCOL_ALL_PERMISSION_KEY, hasAllPermissions );
				bindingStartResponse.PutExtra( SDK_34_PROTOCOL_LOCATION_PERMISSION_KEY, hasLocationPermissions );
				bindingStartResponse.PutExtra( SDK_34_PROTOCOL_NONLOCATION_PERMISSION_KEY, hasNonLocationPermissions );
				bindingStartResponse.PutExtra( BINDING_PROTOCOL_ASK_PERMISSION_KEY, askPermissions );
				fServiceConnection?.Send( bindingStartResponse );
			}
		}
		
		public Intent HandleIntent( Intent i )
		{
			ProcessIntent( i );
			return null;
		}
		
		/// <summary>
		/// PerformIntent is the final catch basin for final processsed intents.
		/// Moving them from external to internal activity.
		/// </summary>
		/// <param name="intent"></param>
		private void PerformIntent( Intent intent )
		{
			try
			{
				{
					// log progress
					lock( fHandleIntentLock )
					{
						// can be null value intent for simple queue thing
						if ( intent == null )
						{
							TDebugUtilities.LogRecord( TAG, "PerformIntent - begins - NULL ID=NULL" );
							// Restart or do something
							PerformStart( intent );
							// log progress
							TDebugUtilities.LogRecord( TAG, "PerformIntent - ends - " + "NULL" + " ID=" + "NULL" );
						}    	
						else
						{
							// log progress
							string intentAction = intent.Action;
							string intentString = intentAction + " ID=" + intent.GetLongExtra( EXTRA_INTENT_ID, -1 );
							TDebugUtilities.LogRecord( TAG, "PerformIntent  - begins - " + intentString );
							if ( VEE_FIXREPORT_INTENT.Equals( intentAction ) )
							{
								if ( engDiag == null )
								{
									TDebugUtilities.LogRecord( TAG, "Received intent FixReport but Engine Diagnostics is not yet running" );                      
									PerformStart( null );
								}
								PerformFixReport( intent );
							}
							else if ( VEE_GPSUPDATE_INTENT.Equals( intentAction ) )
							{
								PerformGPSUpdate( intent );
							}
							else if ( VEE_DRUMVOLUMEUPDATE_INTENT.Equals( intentAction ) )
							{
								PerformDrumVolumeUpdate( intent );
							}
							else if ( VEE_STATUSUPDATE_INTENT.Equals( intentAction ) )
							{
								PerformStatusUpdate( intent );
							}
							else if ( VEE_IGNITIONUPDATE_INTENT.Equals( intentAction ) )
							{
								PerformIgnitionUpdate( intent );
							}
							else if ( VEE_EXTERNALREQUEST_INTENT.Equals( intentAction ) )
							{
								PerformExternalRequest( intent );
							}
							else if ( VEE_EVENTSERVICE_INTENT.Equals( intentAction ) )
							{
								PerformStart( intent );
							}
							else if ( VEE_EXTERNALITEMUPDATE_INTENT.Equals( intentAction ) )
							{
								PerformExternalItemUpdate( intent );
							}
							else if ( VEE_EXTERNALSPNUPDATE_INTENT.Equals( intentAction ) )
							{
								PerformExternalSPNUpdate( intent );
							}
							else if ( VEE_IBBMESSAGE_INTENT.Equals( intentAction ) )
							{
								PerformIBBMessage( intent );
							}
							else if ( VEE_EXTERNALREQUESTSERVICE_INTENT.Equals( intentAction ) )
							{
								PerformStartExternalRequest();
							}
							else if ( VEE_NO_INTENT.Equals( intentAction ) )
							{
								PerformStart( null );
							}
							else if ( VEE_REGISTERITEM_INTENT.Equals( intentAction ) )
							{
								PerformRegisterItem( intent );
							}
							else if ( ESM_FETCH_LOG_INTENT.Equals( intentAction ) )
							{
								PerformLogArchive( intent );
							}
							else if ( BINDING_PROTOCOL_START_REQUEST.Equals( intentAction ) )
							{
								HandleBindingProtocol( intent );
							}
							// log progress        
							TDebugUtilities.LogRecord(TAG, "PerformIntent  - ends - " + intentString );
						}
					}
				}
			}
			catch ( System.Exception ex )
			{
				// log progress
				TDebugUtilities.LogRecord( TAG, ex.StackTrace );
				EngineDiagnostics.FlushRecorders();
			}
        }

		private void PerformLogArchive( Intent intent )
        {
			try
			{
				string logRequestJson = intent.GetStringExtra( "logRequest" );
				if ( string.IsNullOrEmpty( logRequestJson ) )
				{
					return;
				}

				JsonLogUploadRequest logRequest = JsonSerializer.Deserialize<JsonLogUploadRequest>( logRequestJson );
				Task.Run( () =>  new LogRequestProcessor().PerformLogArchive( logRequest ) ).ContinueWith( pTask =>
				{
					Intent responseIntent = new Intent( VEE_LOG_RESPONSE_INTENT );
					string logResponse = JsonSerializer.Serialize<JsonLogUploadResponse>( new JsonLogUploadResponse{
							requestId = logRequest.requestId,
							state = pTask.IsCompletedSuccessfully && pTask.Result ? LOG_REQUEST_STATUS_DONE : LOG_REQUEST_STATUS_FAILED
					} );
					TDebugUtilities.LogRecord( TAG, "Sending VEE_LOG_RESPONSE_INTENT with  " + logResponse );
					responseIntent.PutExtra( "jsonLogUploadResponse", logResponse );
					fServiceConnection?.Send( responseIntent );
				} ) ;
			}
			catch ( System.Exception ex )
			{
				// log progress
				TDebugUtilities.LogRecord( TAG, ex.Message );
			}
        }
		/// <summary>
		/// PerformStart is one of the primary initialization methods used to startup EventService 
		/// "engDiag" does the bulk of event monitoring and fault detection and reporting.
		/// 1. CAN-Bus monitoring
		/// 2. Application Monitoring
		/// 3. External GPS location input
		/// 4. External Ignition input from a GPIO
		/// </summary>
		private void PerformStart( Intent intent )
		{
			// log progress
			TDebugUtilities.LogRecord( TAG, "PerformStart begins" );
			
			try
			{
				StartExternalRequestReceiver();
				try
				{
					StartEngineDiagnostics( intent );    
				}
				catch ( System.Exception exc )
				{
					TDebugUtilities.Log( TAG, exc.StackTrace );                   
				}
				StartGPSReceiver();
				StartIgnitionChecker();
			}
			catch ( System.Exception ex )
			{
				TDebugUtilities.Log( TAG, "PerformStart exception=" + ex.Message );
			}			
			
			// log progress
			TDebugUtilities.LogRecord( TAG, "PerformStart ends" );
		}
	
		/// <summary>
		/// Provides an orderly exit and cleanup of internal resources.
		/// </summary>
		private void PerformStop()
		{
			// log progress
			TDebugUtilities.LogRecord( TAG, "PerformStop begins" );
			StopEngineDiagnostics();
			StopGPSReceiver();
			StopIgnitionChecker();
			StopExternalRequestReceiver();
			// log progress
			TDebugUtilities.LogRecord( TAG, "PerformStop ends" );
		}
		
		/// <summary>
		/// Fix Report initiates the processFetchItems with a list of values to process
		/// and dispatches the resulting report.
		/// </summary>
		/// <param name="intent">with a key of items containing a string array list of items to process</param>
		private void PerformFixReport( Intent intent )
		{
			EsmInstrumentation.UpdateFixReportCount();
			// first off make sure the values are good to go
			if ( engDiag != null )
			{
				// look for specific items			
				IList<string> items = intent.GetStringArrayListExtra( "items" );
				string routeTo = intent.GetStringExtra( "routeTo" );
				if (items != null)
				{
					IList<TFCNameValue> report;
					if ( items.Count==1 && items[0].Equals( "TestDataTypes" ) )
					{
						report = engDiag.processCollectDataTypes();
					}   
					else
					{
						report = engDiag.processFetchItems(items);
					}
					DispatchItems( report, routeTo );
				}
				else
				{
					TDebugUtilities.LogRecord( TAG, "PerformFixReport request=null" );
				}
			}
			else
			{
				TDebugUtilities.LogRecord( TAG, "PerformFixReport engDiag=null" );
			}
		}
		
		/// <summary>
		/// Truck Status allows the ending of one driver truck use and put into next.
		/// </summary>
		/// <param name="intent">with keys of statusId and statusMeaningId</param>
		private void PerformStatusUpdate( Intent intent )
		{
			string status = intent.GetStringExtra("statusId");
			string statusMeaning = intent.GetStringExtra("statusMeaningId");
			if (status != null)
			{
				TDebugUtilities.LogRecord( TAG, "Received Status " + status + " StatusMeaning " + statusMeaning );
				fExternalUpdates.Status = status;
				fExternalUpdates.StatusMeaning = statusMeaning;
				DateTime date = new DateTime();
				engDiag?.processExternalData( (ushort)TJBusOtherSource.External, (ushort)TJBusSPN.SPNFCTruckStatus, status, date );
				engDiag?.processExternalData( (ushort)TJBusOtherSource.External, (ushort)TJBusSPN.SPNFCTruckStatusMeaning, statusMeaning, date );
				SaveState();
			}
		}
		
		/// <summary>
		/// Register Item remains in effective only so it may be used to refresh tablet, phone and 
		/// device clients.
		/// </summary>
		/// <param name="intent">with items key to value list</param>
		private void PerformRegisterItem( Intent intent )
		{
			IList<TSPNItemConfiguration> items = ConstructRegisterItems(intent.GetStringArrayListExtra("items"));
			engDiag?.ProcessRegisterItems( items );
		}
		/// <summary>
		/// Validates by spliting tokens into name-value pairs.
		/// </summary>
		/// <param name="data">name-value pairs to split and pare up</param>
		/// <returns>names and value as TSPNItemConfiguration</returns>
		private static IList<TSPNItemConfiguration> ConstructRegisterItems( IList<string> data )
		{
			IList<TSPNItemConfiguration> items = new List<TSPNItemConfiguration>();
			if ( ! (data == null || data.Count == 0))
			{
				foreach (string d in data)
				{
					string[] tokens = d?.Split( REGISTRATION_INTENT_KEY_VALUE_SEPARATOR );
					if ( tokens?.Length == 2)
					{
						string nameToken = tokens[0];
						string valueToken = tokens[1];
						if (nameToken != null && nameToken.Length > 0 && valueToken != null && valueToken.Length > 0)
						{
							TSPNItemConfiguration item = new TSPNItemConfiguration();
							item.LoadName( nameToken );
							item.LoadSPN( valueToken );
							items.Add( item );
						}
					}
				}
			}
			return items;
		}
		
		/// <summary>
		/// Updates the drum volume; invalid or negative values are treated as zero.
		/// </summary>
		/// <param name="intent">with a drumVolume double parameter</param>
		private void PerformDrumVolumeUpdate( Intent intent )
		{
			double drumVolumeValue = intent.GetDoubleExtra("drumVolume", 0);
			TDebugUtilities.LogRecord( TAG, "Received Drum Volume " + drumVolumeValue );
			if ( double.IsNaN( drumVolumeValue ) || double.IsInfinity( drumVolumeValue ) || drumVolumeValue < 0 )
			{
				drumVolumeValue = 0.0;
			}
			engDiag?.processExternalData( (ushort)TJBusOtherSource.External, (ushort)TJBusSPN.SPNFCDrumVolume, drumVolumeValue, new DateTime() );
		}
		
		/// <summary>
		/// Updates the composite string of globally recognized NMEA sentences. This is a string of delimited NMEA protocol sentences
		/// available to Intents anywhere in the application.
		/// </summary>
		/// <param name="intent">with gpsNMEA key and NMEA sentence strings as values</param>
		private void PerformGPSUpdate( Intent intent )
		{
			string nmeaSentences = intent.GetStringExtra("gpsNMEA");
			if ( nmeaSentences != null )
			{
				fExternalUpdates.GPS = nmeaSentences;
				engDiag?.processNmeaData( nmeaSentences );
			}
		}
		
		/// <summary>
		/// Ignition state is true or false (on or off).  
		/// </summary>
		/// <param name="intent">ignitionState boolean value</param>
		private void PerformIgnitionUpdate( Intent intent )
		{
			bool ignitionState = intent.GetBooleanExtra("ignitionState", false);
			TDebugUtilities.LogRecord( TAG, "Received IgnitionState " + ignitionState );
			fExternalUpdates.Ignition = ignitionState;
			engDiag?.processIgnitionUpdate( ignitionState );
			SaveState();
		}
		
		/// <summary>
		/// Accepts an external request that has been formatted to the CAN specification. 
		/// Response is sent when EXTERNAL_RESPONSE_INTENT has been fired
		/// </summary>
		/// <param name="intent">containing bus updates (with request key)</param>
		private void PerformExternalRequest( Intent intent )
		{
			byte[] externalRequest = intent.GetByteArrayExtra("request");
			if ( externalRequest != null )
			{
				byte[] response = ExternalRequestCommand.Execute(externalRequest, this);
				DispatchExternalResponse(response);
			}
		}
		
		/// <summary>
		/// Inserts bus data directly on top of the bus like bus traffic.  That is it does not intercept.
		/// </summary>
		/// <param name="intent">with item slop for the Name and Value pairs</param>
		private void PerformExternalItemUpdate( Intent intent )
		{
			if ( engDiag != null )
			{
				TFCNameValue item = ExtractXferNameValue( intent, "item" );
				if ( item != null )
				{
					engDiag.processExternalData( item );
				}
			}
		}
		/// <summary>
		/// Inserts bus data directly on top of the bus like bus traffic.  That is it does not intercept.
		/// </summary>
		/// <param name="intent">with spn slop for the Name and Value pairs</param>
		private void PerformExternalSPNUpdate( Intent intent )
		{
			if ( engDiag != null )
			{
				TFCNameValue item = ExtractXferNameValue( intent, "spn" );
				if ( item != null)
				{
					// convert the name to something useful
					ushort spn = (ushort) int.Parse( item.Name );
					engDiag.processExternalData( new TExternalDataValue( (ushort)TJBusOtherSource.External, spn, item.Value ) );
				}
			}
		}
		/// <summary>
		/// Passes an IBB message to Engine Diagnostics and keeps the processed result
		/// so it can be applied again after a restart.
		/// </summary>
		/// <param name="intent">with message key to string containing IBB message</param>
		private void PerformIBBMessage( Intent intent )
		{
			if ( engDiag != null )
			{
				string message = intent.GetStringExtra( "message" );
				if ( message != null )
				{
					TDebugUtilities.LogRecord( TAG, "PerformIBBMessage " + message );
					string ibbMessage = engDiag.processIBBMessage( message );
					if ( ibbMessage != null )
					{
						fExternalUpdates.IBBMessage( ibbMessage, message );
					}
				}
			}
		} 
					
		/// <summary>
		/// "StartExternalRequestService" is the forced startup of external requests.
		/// </summary>
		private void PerformStartExternalRequest()
		{
			StartExternalRequestReceiver();
		}

		/// <summary>
		/// Check for all intent properties which are independent and can be 
		/// replaced in the middle of a run
		/// </summary>
		///
		/// <param name="intent">containing Xfer Protocol</param>
		private ushort[] StartEngineDiagnostics( Intent intent )
		{		
			bool forceRestart = false;
			if ( intent != null )
			{
				TDebugUtilities.LogRecord( TAG, "StartEngineDiagnostics start with Intent" );
				forceRestart = intent.GetBooleanExtra(IntentForceRestart, false);
				fExternalUpdates.IsIBBProbeEnabled = intent.GetBooleanExtra( IntentIBBProbeEnabled, true );
				fExternalUpdates.IsAirSensorEnabled = intent.GetBooleanExtra( IntentAirSensorEnabled, false );
				fExternalUpdates.IsDRSEnabled = intent.GetBooleanExtra( INTENT_DRS_ENABLED, false );
				fExternalUpdates.DRSNumberOfMagnets = intent.GetStringExtra( INTENT_DRS_NUMBER_OF_MAGNETS );
				fExternalUpdates.IsPTOEnabled = intent.GetBooleanExtra( INTENT_PTO_ENABLED, false );
				fExternalUpdates.PTOReverseState = intent.GetBooleanExtra( INTENT_PTO_REVERSE_STATE, false );
				fExternalUpdates.TrakItContext = intent.GetStringExtra( IntentTrakItContext );
				fExternalUpdates.TruckNumber = intent.GetStringExtra( IntentTruckNumber );
				SaveState();
				string[] outlines = new string[] { fExternalUpdates.TrakItContext, fExternalUpdates.TruckNumber };
				global::EventService.GalleDor.Utilities.ConfigIO.WriteLines( outlines );
			}
			else
            {
				TDebugUtilities.LogRecord( TAG, "StartEngineDiagnostics start with no Intent" );
				// may not be a valid file
				string[] inlines = global::EventService.GalleDor.Utilities.ConfigIO.ReadLines();
				if (inlines.Length > 1) 
				{
					fExternalUpdates.TrakItContext = inlines[0];
					fExternalUpdates.TruckNumber = inlines[1];
				}
			}
			
			bool configurationChanged = PrepareEngineDiagnosticsConfiguration( intent );
			int drsNumberOfMagnets = USInfo.ParseInt32(fExternalUpdates.DRSNumberOfMagnets, 1);
			// Reuse engDiag if possible
			if ( forceRestart || configurationChanged || engDiag == null )
			{
				TDebugUtilities.LogRecord( TAG, "Engine Diagnostics " + ( engDiag != null ? "- Restart with configuration" : "- Start" ) );
				StopEngineDiagnostics();
				engDiag = new EngineDiagnostics(this,
												fExternalUpdates.XMLConfig,
												fExternalUpdates.MUGConfig,
												fExternalUpdates.IsIBBProbeEnabled,
												fExternalUpdates.IsDRSEnabled,
												drsNumberOfMagnets,
												fExternalUpdates.IsPTOEnabled,
												fExternalUpdates.PTOReverseState );
                engDiag.processIgnitionUpdate( fExternalUpdates.Ignition );
				ApplyLastExternalUpdates();
			}
			else
			{
				engDiag.UpdateDRSEnabled(fExternalUpdates.IsIBBProbeEnabled,
											fExternalUpdates.IsDRSEnabled,
											drsNumberOfMagnets);
				engDiag.UpdatePTOEnabled(fExternalUpdates.IsPTOEnabled,
											fExternalUpdates.PTOReverseState);
				engDiag.processIgnitionUpdate( fExternalUpdates.Ignition );
				TDebugUtilities.LogRecord( TAG, "Engine Diagnostics - Already running with this configuration" );
			}		
			TDebugUtilities.LogRecord( TAG, "StartEngineDiagnostics end" );
            // return the active SPNs for configuring the mobile device CAN-BUS
			return engDiag.GetActiveSPNs();
		}
		
		private bool PrepareEngineDiagnosticsConfiguration( Intent intent )
		{
			string MUGconfig, XMLconfig;
			
			// built-in configuration
			const string def_MUGconfig = "\u001310\u0001190\u0003RPM\u0001CPT_RPM\u0003CPT_Trigger\u0003CPT_Reset\u0003COUNTPERTIME\u000360\u0001CPT_Trigger\u0003\u0003\u0003RPM\u0005CPT_RPM\u0003Condition_0\u0005OVER\u0005100\u00050\u00050\u0005RPM\u0005\u0002CPT_Reset\u0003\u0003\u0003RPM\u0005CPT_RPM\u0003Condition_0\u0005OVER\u00054000\u00050\u00050\u0005RPM\u0005\u0001";
			// end of built-in configuration
			if ( intent == null )
			{
                MUGconfig = fExternalUpdates.MUGConfig ?? "";
                XMLconfig = fExternalUpdates.XMLConfig ?? "";
				TDebugUtilities.LogRecord( TAG, "Engine Diagnostics - Restart XMLConfig String = " + XMLconfig );    
				TDebugUtilities.LogRecord( TAG, "Engine Diagnostics - Restart MUGConfig String = " + MUGconfig );
			}      
			else
			{
				// default to saved configuration
				MUGconfig = intent.GetStringExtra( IntentMUGConfiguration ) ?? fExternalUpdates.MUGConfig ?? "";
				XMLconfig = intent.GetStringExtra( IntentXMLConfiguration ) ?? fExternalUpdates.XMLConfig ?? "";
				TDebugUtilities.LogRecord( TAG, "Engine Diagnostics - Start XMLConfig String = " + XMLconfig );
				TDebugUtilities.LogRecord( TAG, "Engine Diagnostics - Start MUGConfig String = " + MUGconfig );
			}
			if ( string.IsNullOrWhiteSpace( XMLconfig ) )
			{
				// pick up default parameters
				XMLconfig = def_XMLconfig;
			}
			if ( string.IsNullOrWhiteSpace( MUGconfig ) )
			{
				// pick up default parameters
				MUGconfig = def_MUGconfig;
			}

			bool configurationChanged =
				!MUGconfig.Equals(fExternalUpdates.MUGConfig) ||
				!XMLconfig.Equals(fExternalUpdates.XMLConfig);
			
			if (configurationChanged)
			{
				RecordChangedConfiguration( fExternalUpdates.MUGConfig,
											MUGconfig,
											fExternalUpdates.XMLConfig,
											XMLconfig );
				fExternalUpdates.MUGConfig = MUGconfig;
				fExternalUpdates.XMLConfig = XMLconfig;

				SaveState();
			}
			return configurationChanged;
		}

		/// <summary>
		/// Record changes to MUG and XML configurations into recorder directory
		/// </summary>
		/// <param name="oldMUG"></param>
		/// <param name="newMUG"></param>
		/// <param name="oldXML"></param>
		/// <param name="newXML"></param>
		private static void RecordChangedConfiguration( string oldMUG, string newMUG, string oldXML, string newXML )
		{

			try
			{
				string recpath = TRecorder.RecorderDirectory;
				if ( !string.IsNullOrEmpty( recpath ) )
				{
					string filePath = recpath + "ChangedConfiguration.dat";
					TDebugUtilities.LogRecord( TAG, "Record Configuration changes to " + filePath );
					TFCByteArray mugOld = new TFCByteArray( oldMUG );
					TFCByteArray mugNew = new TFCByteArray( newMUG );
					TFCByteArray xmlOld = new TFCByteArray( oldXML );
					TFCByteArray xmlNew = new TFCByteArray( newXML );

					using StreamWriter writer = new StreamWriter( filePath );

					writer.WriteLine( TFCDateTime.StandardDateTimeFormat() );
					writer.WriteLine( "oldXML" );
					writer.WriteLine( xmlOld );
					writer.WriteLine( "newXML" );
					writer.WriteLine( xmlNew );
					writer.WriteLine( "oldMUG" );
					writer.WriteLine( mugOld );
					writer.WriteLine( "newMUG" );
					writer.WriteLine( mugNew );

				}
			}
			catch ( System.Exception ex )
			{
				TDebugUtilities.Log( TAG, ex.Message );
			}
		}
		
		private void StopEngineDiagnostics()
		{
			if ( engDiag != null )
			{
				TDebugUtilities.LogRecord(TAG, "Engine Diagnostics - Stop");                               
				SaveState();
				engDiag.Shutdown();
			}
			engDiag = null;
		}
		
		private void GPSProcessLocation(Location aLocation)
		{
			if (engDiag != null)
			{
				engDiag.processLocationData(aLocation);
			}
		}
		
		private TGPSProcessLocation gpsHandler;
		private void StartGPSReceiver()
		{
			gpsHandler = new TGPSProcessLocation(GPSProcessLocation);
			EventGPSServiceInterface.Get().Start( this, gpsHandler );
		}
		
		private void StopGPSReceiver()
		{
			EventGPSServiceInterface.Get().Stop( gpsHandler );
			gpsHandler = null;
		}		
		
		private void IgnitionProcessState(TGPIOState aState)
		{
			if ( engDiag != null )
			{
				bool ignitionState = aState == TGPIOState.On;
				fExternalUpdates.Ignition = ignitionState;
				engDiag.processIgnitionUpdate( ignitionState );
			}
		}
		
		private void StartIgnitionChecker()
		{
			if ( ignitionChecker == null )
			{
				TDebugUtilities.LogRecord(TAG, "Ignition Checker - Start");                
				ignitionChecker = TFCIgnitionCheckerFactory.Create( new TFCAutomotiveInputCallback( IgnitionProcessState ) );
			}
			else
			{
				TDebugUtilities.LogRecord(TAG, "Ignition Checker - Already running");
			}
		}
		
		private void StopIgnitionChecker()
		{
			if ( ignitionChecker != null )
			{
				TDebugUtilities.LogRecord(TAG, "Ignition Checker - Stop");                        
				ignitionChecker.Dispose();
			}
			ignitionChecker = null;
		}
		
		private void StartExternalRequestReceiver()
		{
			if ( externalRequestReceiver == null )
			{
				TDebugUtilities.LogRecord(TAG, "External Request receiver - Start");
				externalRequestReceiver = new ExternalRequestReceiver(this);
				externalRequestReceiver.Startup();
			}
			else
			{
				TDebugUtilities.LogRecord(TAG, "External Request Receiver - Already running");
			}
		}
		
		private void StopExternalRequestReceiver()
		{
			if (externalRequestReceiver != null)
			{
				TDebugUtilities.LogRecord(TAG, "External Request Receiver - Stop");                        
				externalRequestReceiver.Quit();
			}
			externalRequestReceiver = null;
		}
		
		// Dispatch Events
		
		/// <summary>
		/// Dispatch a Custom Event
		/// </summary>
		/// 
		/// <param name="anEventName" type="String">The name of the Event</param>
		/// <param name="items" type="Vector">The filters values in a TFCNameValue</param>
		public void DispatchCustomEvent( string anEventName, bool isActive, IList<TFCNameValue> items )
		{
			TDebugUtilities.Log(TAG, "Dispatch " + VEE_CUSTOMEVENT_INTENT + " for Event " + anEventName + ( isActive ? " Active" : " Reset" ));                        
			try
			{
				Intent eventIntent = new Intent( VEE_CUSTOMEVENT_INTENT );
				eventIntent.PutExtra( "name", anEventName );
				eventIntent.PutExtra( "isActive", isActive );
				
				List<IParcelable> xfer = MakeXferNameValueList(items);
				eventIntent.PutParcelableArrayListExtra( "items", xfer );
				
				IList<string> xferJson = MakeXferNameValueListJson(items);
				eventIntent.PutStringArrayListExtra( "items_json", xferJson );

				fServiceConnection?.Send( eventIntent );	

				xfer = ReleaseXferList(xfer);					

			}
			catch ( System.Exception ex )
			{                    
				TDebugUtilities.Log(TAG, ex.StackTrace );
			}
		}
		
		/// <summary>
		/// Dispatch a Fault Event
		/// </summary>
		/// 
		/// <param name="anEventName" type="String">The name of the Event</param>
		/// <param name="items" type="Vector">The diagnostic values in an TJBusDiagnostic</param>
		public void DispatchDiagnosticEvent( string anEventName, IList<TJBusDiagnostic> items )
		{
			TDebugUtilities.Log( TAG, "Dispatch " + VEE_FAULTEVENT_INTENT + " for Event " + anEventName );                        
			try
			{
				Intent eventIntent = new Intent( VEE_FAULTEVENT_INTENT );
				eventIntent.PutExtra( "name", anEventName );

				List<IParcelable> xfer = MakeXferJBusDiagnosticList(items);
				eventIntent.PutParcelableArrayListExtra( "items", xfer );

				fServiceConnection?.Send( eventIntent );

				xfer = ReleaseXferList(xfer);

			}
			catch ( System.Exception ex )
			{                
				TDebugUtilities.Log( TAG, ex.StackTrace );
			}
		}
		
		/// <summary>
		/// Dispatch a Report of Items.  Key/Values for specific actions
		/// have specific units (kPa vs. PSI, Degrees C vs. Degrees F, Kilometer/hr vs. MPH who knows...and these can change
		/// mid stream really, oh well...
		/// </summary>
		/// 
		/// <param name="items" type="Vector">The items in a list to report</param>
		private void DispatchItems( IList<TFCNameValue> items, string routeTo )
		{
			TDebugUtilities.LogRecord(TAG,  "Dispatch " + VEE_REPORTEVENT_INTENT );                        
			try
			{
				Intent eventIntent = new Intent( VEE_REPORTEVENT_INTENT );
				
				if ( (!string.IsNullOrEmpty(routeTo) ))
				{
					eventIntent.PutExtra( "routeTo", routeTo);
				}
				
				// see android java List/ArrayList subscribed responders 
				List<IParcelable> xfer = MakeXferNameValueList(items);
				eventIntent.PutParcelableArrayListExtra( "items", xfer );

				IList<string> xferJson = MakeXferNameValueListJson(items);
				eventIntent.PutStringArrayListExtra( "items_json", xferJson );
				
				fServiceConnection?.Send( eventIntent );

				if ( fServiceConnection != null )
				{
					EsmInstrumentation.UpdateReportEventCount();
				}

				xfer = ReleaseXferList(xfer);
			}
			catch ( System.Exception ex )
			{                   
				TDebugUtilities.LogRecord(TAG, ex.StackTrace );
			}	
			TDebugUtilities.LogRecord(TAG, "Dispatch " + VEE_REPORTEVENT_INTENT + " complete" );      
		}

		/// <summary>
		/// Dispatches a response in the form of an array of bytes when
		/// an external request for proprietary protocols has been made...
		/// </summary>
		private void DispatchExternalResponse( byte[] aResponse )
		{
			TDebugUtilities.Log(TAG,  "Dispatch " + VEE_EXTERNALRESPONSE_INTENT );                        
			Intent eventIntent = new Intent( VEE_EXTERNALRESPONSE_INTENT );
			eventIntent.PutExtra( "response", aResponse );
			fServiceConnection?.Send( eventIntent );
		}
		
		#region Xfer Data

		private static TFCNameValue ExtractXferNameValue(Intent intent, string key)
		{
			if (intent != null && intent.Extras.ContainsKey(key))
			{
				XferNameValue xferNameValue = (XferNameValue) intent.GetParcelableExtra(key);
				if (xferNameValue != null)
				{
					TFCNameValue nameValue = xferNameValue.Value;
					xferNameValue.Dispose();
					return nameValue;
				}
			}
			return null;
		}

		/// <summary>
		/// Convert from TFCNameValue to XferNameValue.
		/// </summary>
		/// <param name="items">as TFCNameValue</param>
		/// <returns>as XferNameValue</returns>
		private static List<IParcelable> MakeXferNameValueList(IList<TFCNameValue> items)
		{
			List<IParcelable> list = new List<IParcelable>();
			if (items != null)
			{
				foreach (TFCNameValue item in items)
				{
					list.Add(new XferNameValue(item));
				}
			}
			return list;
		}

		/// <summary>
		/// Convert from TFCNameValue to JSON.
		/// </summary>
		/// <param name="items">as TFCNameValue</param>
		/// <returns>as JSON</returns>
		private static List<string> MakeXferNameValueListJson(IList<TFCNameValue> items)
		{
			List<string> list = new List<string>();
			if (items != null)
			{
				foreach (TFCNameValue item in items)
				{
					list.Add(item.ToJson());
				}
			}
			return list;
		}

		private static List<IParcelable> MakeXferJBusDiagnosticList(IList<TJBusDiagnostic> items)
		{
			List<IParcelable> list = new List<IParcelable>();
			if (items != null)
			{
				foreach (TJBusDiagnostic item in items)
				{
					list.Add(new XferJBusDiagnostic(item));
				}
			}
			return list;
		}

		private static List<IParcelable> ReleaseXferList(List<IParcelable> xfer)
		{
			foreach (IParcelable item in xfer)
			{
				item.Dispose();
			}
			xfer.Clear();
			return null;
		}
		#endregion
		
		/// <summary>
		/// Replaces the content of the Network element of the XML configuration with the given protocol.
		/// </summary>
		private static string ModifyXMLProtocol( string aXMLConfig, TJBusNetworkType aProtocol )
		{
			string[] networkTags = new string[] { "<Network>", "</Network>" };
			string[] parts = aXMLConfig.Split( networkTags, StringSplitOptions.None );
			parts[1] = aProtocol.ToString();
			return parts[0] + networkTags[0] + parts[1] + networkTags[1] + parts[2];
		}
		
		public void EDProtocolChange( TJBusNetworkType aProtocol )
		{
			string xml = ModifyXMLProtocol( fExternalUpdates.XMLConfig, aProtocol );
			Intent intent = new Intent();
			intent.PutExtra( IntentXMLConfiguration, xml );
			intent.PutExtra( IntentMUGConfiguration, fExternalUpdates.MUGConfig );
			intent.PutExtra( IntentForceRestart, true );
			intent.PutExtra( IntentIBBProbeEnabled, fExternalUpdates.IsIBBProbeEnabled );
			intent.PutExtra( IntentAirSensorEnabled, fExternalUpdates.IsAirSensorEnabled );
			intent.PutExtra( INTENT_DRS_ENABLED, fExternalUpdates.IsDRSEnabled );
			intent.PutExtra( INTENT_DRS_NUMBER_OF_MAGNETS, fExternalUpdates.DRSNumberOfMagnets );
			intent.PutExtra( INTENT_PTO_ENABLED, fExternalUpdates.IsPTOEnabled );
			intent.PutExtra( INTENT_PTO_REVERSE_STATE, fExternalUpdates.PTOReverseState );
			intent.PutExtra( IntentTrakItContext, fExternalUpdates.TrakItContext );
			intent.PutExtra( IntentTruckNumber, fExternalUpdates.TruckNumber );
			PerformStart( intent );
		}

		public void EDEngineECUChange( bool aState )
		{
		}
		
		/// <summary>
		/// GPS is Stop/Start rerun
		/// </summary>
		public void GPSRestart()
		{
			StopGPSReceiver();
			StartGPSReceiver();
		}
		
		private const string IntentXMLConfiguration="xmlConfiguration";
		private const string IntentMUGConfiguration="configuration";
		private const string IntentForceRestart="forceRestart";
		private const string IntentIBBProbeEnabled="ibbProbeEnabled";
		private const string IntentAirSensorEnabled="airSensorEnabled";
		private const string IntentTrakItContext="trakitContext";
		private const string IntentTruckNumber="truckNumber";
		
		//DRS
		private const string INTENT_DRS_ENABLED="drsEnabled";
		private const string INTENT_DRS_NUMBER_OF_MAGNETS="drsNumberOfMagnets";
		
		//PTO
		private const string INTENT_PTO_ENABLED="ptoEnabled";
		private const string INTENT_PTO_REVERSE_STATE="ptoReverseState";
		
		public bool IsConfigured()
		{
			return ! string.IsNullOrEmpty( fExternalUpdates.MUGConfig );               
		}

		#region Properties

		/// <summary>
		/// Truck number last received with the event service configuration
		/// </summary>
		public string TruckNumber
		{                 
            get => fExternalUpdates.TruckNumber;
		}
		
		/// <summary>
		/// Active for two reasons. EngineDiagnostics
		/// Diagnostics has a new ignition state to communicate. Or the IgnitionUpdate
		/// event intent has been accepted
		/// </summary>
		public string IgnitionState
		{
			get
			{
				return fExternalUpdates.Ignition ? TRUE_DIGITAL : FALSE_DIGITAL;
			}
		}
		
		public string TrakItContext
		{            
			get => fExternalUpdates.TrakItContext;
		}

		#endregion

		private void ApplyLastExternalUpdates()
		{
			DateTime date = new DateTime();
			if ( fExternalUpdates.IsStatusUpdated )
			{
				TDebugUtilities.LogRecord( TAG, "ApplyLastExternalUpdates TruckStatus " + fExternalUpdates.Status + " TruckStatusMeaning " + fExternalUpdates.StatusMeaning );
				engDiag.processExternalData( (ushort)TJBusOtherSource.External, (ushort)TJBusSPN.SPNFCTruckStatus, fExternalUpdates.Status, date );
				engDiag.processExternalData( (ushort)TJBusOtherSource.External, (ushort)TJBusSPN.SPNFCTruckStatusMeaning, fExternalUpdates.StatusMeaning, date );
			}	
			if ( fExternalUpdates.IsIgnitionUpdated )
			{
				TDebugUtilities.LogRecord(TAG,  "ApplyLastExternalUpdates IgnitionIO " + fExternalUpdates.Ignition );
				engDiag.processExternalData( (ushort)TJBusOtherSource.External, (ushort)TJBusSPN.SPNFCIgnitionIO, fExternalUpdates.Ignition, date );
			}
			if ( fExternalUpdates.IsGPSUpdated )
			{
				TDebugUtilities.LogRecord(TAG,  "ApplyLastExternalUpdates GPS " + fExternalUpdates.GPS );
				engDiag.processNmeaData( fExternalUpdates.GPS );
			}    
			foreach ( string nextMessage in fExternalUpdates.IBBMessages() )
			{
				if ( nextMessage.Length != 0 )
				{
					TDebugUtilities.LogRecord(TAG,  "ApplyLastExternalUpdates IBBMessage " + nextMessage );  
				}
				engDiag.processIBBMessage( nextMessage );
			}
		}    	

		#region Load/Save
		
		private bool LoadState()
		{
			return LoadStateInternal() || LoadStateInternal();
		}
		
		private bool LoadStateInternal()
		{
			try
			{
				TExternalUpdates externalUpdates = new TExternalUpdates();
				string value;
			
				using ISharedPreferences prefs = GetSharedPreferences(PreferencesVEEKey, FileCreationMode.Private);
				foreach (string nextKey in fExternalUpdates.KeyNames)
				{
					value = prefs.GetString( nextKey, "" );
					externalUpdates.Update( nextKey, value );
					TDebugUtilities.LogRecord( TAG, "ExternalUpdates LoadState " + nextKey + "=" + value );
				}
				fExternalUpdates = externalUpdates;
			}
			catch ( System.Exception exc )
			{
                TDebugUtilities.LogRecord( TAG, "LoadStateInternal failed " + exc.Message );
				return false;
			}
			return true;
		}

		private bool SaveState()
		  {
				return SaveStateInternal() || SaveStateInternal();
		  }
		  
		private bool SaveStateInternal()
		  {
			  try
			  {
				  string value;
				  
				  ISharedPreferences prefs = GetSharedPreferences(PreferencesVEEKey, FileCreationMode.Private);
				  using ISharedPreferencesEditor editor = prefs.Edit();
				  foreach (string nextKey in fExternalUpdates.KeyNames)
				  {
					  value = fExternalUpdates.Value( nextKey );
					  editor.PutString( nextKey, value );
					  TDebugUtilities.LogRecord( TAG, "ExternalUpdates SaveState " + nextKey + "=" + value );
				  }
				  editor.Commit();
			  }
			  catch ( System.Exception exc )
			   {
					TDebugUtilities.LogRecord( TAG, "SaveStateInternal failed " + exc.Message );
				   return false;
			   }
				return true;
		  }
		#endregion
		
		#region FCIntent Signal Handling
		
		private const string TRUE_DIGITAL = "1";
		private const string FALSE_DIGITAL = "0";
		
		public const string PreferencesVEEKey = "com.fc.vee";
		#endregion

	}
}
