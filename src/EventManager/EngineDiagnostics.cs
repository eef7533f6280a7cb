/*
 * EngineDiagnostics keeps the item list and a table of SPN values under one lock, and most
 * incoming data, from external calls, ignition, GPS, IBB messages, sensors and the vehicle bus,
 * ends in UpdateSPNValue, which sets the value and evaluates the custom events again. The
 * constructor loads custom events first, then sets up the sensors, then starts the bus, so
 * evaluation is ready before any source can report. Fetch and register requests work on the same
 * items and values under the same lock. When the bus cannot start, fJBusService stays null and the
 * calls that need it do nothing.
 */
using System.Xml;
using Android.Locations;
using GalleDor;
using GalleDor.DataClasses;
using GalleDor.DigiWVA;
using GalleDor.DrumRotation.IBB;
using GalleDor.Enumerations;
using GalleDor.GPS;
using GalleDor.JBusService;
using GalleDor.Threads;
using GalleDor.Utilities;

namespace EventManager
{
	/// <summary>
	/// EngineDiagnostics keeps the items that EventService reports on and the SPN values those items read.
	/// External data, the vehicle bus and the sensors update the SPN values; fix reports read the items.
	/// </summary>
	public class EngineDiagnostics
	{
		private const string TAG = "EngineDiagnostics";

		private readonly EventService fService;
		/// <summary>
		/// Guards fItems, fSPNValues, fNextItemId and every custom event evaluation.
		/// </summary>
		private readonly object fLock = new object();
		private readonly TItemList fItems = new TItemList();
		/// <summary>
		/// Entries are only added, so each call for an SPN returns the same TFCValue instance.
		/// </summary>
		private readonly SortedList<ushort, TFCValue> fSPNValues = new SortedList<ushort, TFCValue>();
		/// <summary>
		/// Starts at 1 and grows by one for each item made by custom events, by registration or by
		/// a new external value item.
		/// </summary>
		private ulong fNextItemId = 1;
		private readonly TCustomEvents fCustomEvents;
		private readonly TGPSDecoder fGPS = new TGPSDecoder();
		private TJBusService fJBusService;
		private readonly TDiagnosticsSensors fSensors;

		public EngineDiagnostics(EventService aService, string anXMLConfig, string aMUGConfig, bool anIBBProbeEnabled, bool aDRSEnabled, int aDRSNumberOfMagnets, bool aPTOEnabled, bool aPTOReverseState)
		{
			fService = aService;
			TDebugUtilities.LogRecord( TAG, "Starting with XMLConfig " + anXMLConfig );
			fCustomEvents = new TCustomEvents( aService, fItems );
			lock ( fLock )
			{
				// Load takes item ids and calls SPNValue, which does not lock on its own, so it
				// runs under fLock.
				fCustomEvents.Load( aMUGConfig, () => fNextItemId++, SPNValue );
			}
			// The sensors report through UpdateSPNValue, which evaluates fCustomEvents, so this
			// follows Load.
			fSensors = new TDiagnosticsSensors( UpdateSPNValue );
			UpdateDRSEnabled( anIBBProbeEnabled, aDRSEnabled, aDRSNumberOfMagnets );
			UpdatePTOEnabled( aPTOEnabled, aPTOReverseState );
			StartJBusService( anXMLConfig );
		}

		/// <summary>
		/// Starts the vehicle bus of the loader XML's Service (Adapter, Network) and Source (Type, Name).
		/// </summary>
		private void StartJBusService( string anXMLConfig )
		{
			// A missing Service or Source/Type node throws on InnerText, and an unknown enum name
			// throws in Enum.Parse (which ignores case). Both are caught here and leave no bus.
			// Only Source/Name may be absent.
			try
			{
				XmlDocument aDocument = new XmlDocument();
				aDocument.LoadXml( anXMLConfig );
				XmlNode aConfiguration = aDocument.SelectSingleNode( "/Loader/Configuration" );
				TJBusService aService = new TJBusService(
					Enum.Parse<TJBusAdapterType>( aConfiguration.SelectSingleNode( "Service/Adapter" ).InnerText, true ),
					Enum.Parse<TJBusNetworkType>( aConfiguration.SelectSingleNode( "Service/Network" ).InnerText, true ),
					Enum.Parse<TJBusDataSourceType>( aConfiguration.SelectSingleNode( "Source/Type" ).InnerText, true ),
					aConfiguration.SelectSingleNode( "Source/Name" )?.InnerText ?? "",
					UpdateSPNValue, GetActiveSPNs, fService.DispatchDiagnosticEvent, NetworkFound );
				// The service is kept only if Start reports success.
				if ( aService.Start() )
				{
					fJBusService = aService;
				}
			}
			catch ( Exception anException )
			{
				TDebugUtilities.LogRecord( TAG, "No vehicle bus: " + anException.Message );
			}
		}

		/// <summary>
		/// The bus carries a network that the configured one does not take: the service restarts with that network,
		/// on a thread of its own, as the restart stops the bus whose thread tells it.
		/// </summary>
		private void NetworkFound( TJBusNetworkType aNetwork )
		{
			TDebugUtilities.LogRecord( TAG, "Network found " + aNetwork );
			new TFCTemporaryBackgroundThread( TAG, () => fService.EDProtocolChange( aNetwork ) ).Start();
		}

		#region Recorder

		public static void StartRecorder()
		{
			TRecorder.Start();
		}

		public static void StopRecorder()
		{
			TRecorder.Stop();
		}

		public static void FlushRecorders()
		{
			TRecorder.Flush();
		}

		public static void RecordEvent( string aValue )
		{
			TRecorder.RecordEventValue( aValue );
		}

		#endregion

		#region SPN values

		/// <summary>
		/// The caller must hold fLock. An SPN seen for the first time gets its initial value from
		/// TJBusSPNUtilities and is stored.
		/// </summary>
		private TFCValue SPNValue( ushort aSPN )
		{
			TFCValue aValue;
			if ( ! fSPNValues.TryGetValue( aSPN, out aValue ) )
			{
				aValue = TJBusSPNUtilities.InitializeSPNValue( aSPN );
				fSPNValues.Add( aSPN, aValue );
			}
			return aValue;
		}

		private void UpdateSPNValue( ushort aSPN, TFCVARIANT aValue )
		{
			// The value is set under fLock and also under its own lock, and each update runs one
			// evaluation pass.
			lock ( fLock )
			{
				TFCValue aSPNValue = SPNValue( aSPN );
				lock ( aSPNValue )
				{
					aSPNValue.SetVariant( aValue );
				}
				fCustomEvents.Evaluate();
			}
		}

		/// <summary>
		/// The "SPN" prefix is added before parsing, so "TotalEngineHours" gives
		/// TJBusSPN.SPNTotalEngineHours. IsDefined rejects a comma list such as "A,SPNB", which
		/// TryParse would combine into one value.
		/// </summary>
		private static bool IsSPNName( string aName, out ushort anSPN )
		{
			anSPN = 0;
			if ( ! Enum.TryParse( "SPN" + aName, out TJBusSPN aValue ) || ! Enum.IsDefined( aValue ) )
			{
				return false;
			}
			anSPN = (ushort)aValue;
			return true;
		}

		#endregion

		#region External data

		/// <summary>
		/// Each overload wraps its value in a TFCVARIANT and goes through UpdateSPNValue.
		/// </summary>
		public void processExternalData( ushort aSource, ushort aSPN, string aValue, DateTime aWhen )
		{
			UpdateSPNValue( aSPN, new TFCVARIANT( aValue ) );
		}

		public void processExternalData( ushort aSource, ushort aSPN, double aValue, DateTime aWhen )
		{
			UpdateSPNValue( aSPN, new TFCVARIANT( aValue ) );
		}

		public void processExternalData( ushort aSource, ushort aSPN, bool aValue, DateTime aWhen )
		{
			UpdateSPNValue( aSPN, new TFCVARIANT( aValue ) );
		}

		public void processExternalData( TExternalDataValue aValue )
		{
			UpdateSPNValue( aValue.SPN, aValue.Value );
		}

		/// <summary>
		/// An external item updates the item of that name: a value item takes the value, an SPN item
		/// (or an SPN by its name) takes it as that SPN's value, and a new name becomes a value item.
		/// </summary>
		public void processExternalData( TFCNameValue anItem )
		{
			ushort aSPN;
			lock ( fLock )
			{
				// An existing item that is not an SPN item takes the value directly and the events
				// are evaluated.
				if ( fItems.UpdateNonSPNItem( anItem.Name, anItem.Value ) )
				{
					fCustomEvents.Evaluate();
					return;
				}
				// SPNUnknown means no SPN item has this name; the name itself may still be an SPN
				// name.
				aSPN = fItems.SPN( anItem.Name );
				if ( aSPN == (ushort)TJBusSPN.SPNUnknown && ! IsSPNName( anItem.Name, out aSPN ) )
				{
					// For example, "Foo" is neither an item nor an SPN, so it becomes a value item
					// with the next id.
					fItems.Add( new TValueItem( fNextItemId++, anItem.Name, anItem.Value ) );
					fCustomEvents.Evaluate();
					return;
				}
			}
			// Runs after the lock is released. UpdateSPNValue takes the lock again and evaluates
			// the events.
			UpdateSPNValue( aSPN, anItem.Value );
		}

		public void processIgnitionUpdate( bool anIgnitionState )
		{
			// The ignition SPN is set first, and then the sensors are told the new state.
			UpdateSPNValue( (ushort)TJBusSPN.SPNFCIgnitionIO, new TFCVARIANT( anIgnitionState ) );
			fSensors.UpdateIgnitionState( anIgnitionState );
		}

		public void processNmeaData( string aSentences )
		{
			// Each decoded value carries its own SPN, so each one gets its own update and
			// evaluation.
			foreach ( TFCValue aValue in fGPS.Decode( aSentences ) )
			{
				UpdateSPNValue( aValue.SPN, aValue );
			}
		}

		public void processLocationData( Location aLocation )
		{
			processNmeaData( TGPSDecoder.Sentences( aLocation ) );
		}

		public string processIBBMessage( string aMessage )
		{
			return TIBBMessage.Process( aMessage, UpdateSPNValue );
		}

		/// <summary>
		/// Messages are passed on only when the running bus reads from a Digi WVA source; otherwise
		/// they are dropped.
		/// </summary>
		public void ProcessWVAMessages( List<byte[]> aMessages )
		{
			( fJBusService?.DataSource as TDigiWVADataSource )?.ProcessSubscriptionMessages( aMessages );
		}

		public void UpdateDRSEnabled( bool anIBBProbeEnabled, bool aDRSEnabled, int aDRSNumberOfMagnets )
		{
			fSensors.UpdateDrumRotation( anIBBProbeEnabled, aDRSEnabled, aDRSNumberOfMagnets );
		}

		public void UpdatePTOEnabled( bool aPTOEnabled, bool aPTOReverseState )
		{
			fSensors.UpdatePto( aPTOEnabled, aPTOReverseState );
		}

		#endregion

		#region Items

		public void ProcessRegisterItems( IList<TSPNItemConfiguration> anItems )
		{
			lock ( fLock )
			{
				foreach ( TSPNItemConfiguration anItem in anItems )
				{
					// Registering a name again removes the old item, and the new one gets a new
					// id.
					fItems.Remove( fItems.Handle( anItem.Name ) );
					fItems.Add( new TSPNItem( fNextItemId++, anItem.Name, anItem.SPN, new TROFCValue( SPNValue( anItem.SPN ) ) ) );
					TDebugUtilities.LogRecord( TAG, "Registered item " + anItem.Name + " for SPN " + anItem.SPN );
				}
				// Runs once, after every item in the list is added.
				fItems.FixupItemReferences();
			}
			// Called after the lock is released, so the bus filters follow the new SPN items.
			fJBusService?.ReestablishFilters();
		}

		/// <summary>
		/// Answers each named item with its current value; a name that is no item answers with the SPN
		/// of that name, and an unknown name answers as not available.
		/// </summary>
		public IList<TFCNameValue> processFetchItems( IList<string> anItems )
		{
			List<TFCNameValue> aResult = new List<TFCNameValue>();
			lock ( fLock )
			{
				foreach ( string aName in anItems )
				{
					TROBaseItem anItem = fItems.Item( aName );
					if ( anItem != null )
					{
						// The counted SPNs are reported through EsmInstrumentation each time they
						// are fetched.
						aResult.Add( anItem.FetchNameValue() );
						InstrumentOut( anItem.SPN, anItem.Value );
					}
					else if ( IsSPNName( aName, out ushort aSPN ) )
					{
						aResult.Add( new TFCNameValue( aName, new TROFCValue( SPNValue( aSPN ) ).Value ) );
						// aResult[^1] is the entry added just above.
						InstrumentOut( aSPN, aResult[^1].Value );
					}
					else
					{
						// The name is neither an item nor an SPN, so it gets an Unknown-typed
						// variant.
						aResult.Add( new TFCNameValue( aName, new TFCVARIANT( TFCType.Unknown ) ) );
					}
				}
			}
			return aResult;
		}

		/// <summary>
		/// Only distance, engine hours and road speed are counted; other SPNs are ignored.
		/// </summary>
		private static void InstrumentOut( ushort aSPN, TFCVARIANT aValue )
		{
			switch ( (TJBusSPN)aSPN )
			{
				case TJBusSPN.SPNTotalVehicleDistance:
					EsmInstrumentation.UpdateOutOdometer( aValue );
					break;
				case TJBusSPN.SPNTotalEngineHours:
					EsmInstrumentation.UpdateOutHours( aValue );
					break;
				case TJBusSPN.SPNWheelBasedVehicleSpeed:
					EsmInstrumentation.UpdateOutRoadSpeed( aValue );
					break;
			}
		}

		/// <summary>
		/// One item of each data type, for clients to test their handling of the report.
		/// </summary>
		public IList<TFCNameValue> processCollectDataTypes()
		{
			// Most entries carry the largest value of their type, for example 65535 for Short and
			// uint.MaxValue for Int32.
			return new List<TFCNameValue>
			{
				new TFCNameValue( TFCType.Byte.ToString(), new TFCVARIANT( TFCType.Byte ) { vByte = byte.MaxValue } ),
				new TFCNameValue( TFCType.Double.ToString(), new TFCVARIANT( Math.PI ) ),
				new TFCNameValue( TFCType.Short.ToString(), new TFCVARIANT( TFCType.Short ) { vShort = ushort.MaxValue } ),
				new TFCNameValue( TFCType.Long.ToString(), new TFCVARIANT( TFCType.Long ) { vLong = long.MaxValue } ),
				new TFCNameValue( TFCType.Bytes.ToString(), new TFCVARIANT( TFCType.Bytes ) { vBytes = new TFCByteArray( new byte[] { 0x00, 0x7F, 0xFF } ) } ),
				new TFCNameValue( TFCType.String.ToString(), new TFCVARIANT( "TestDataTypes" ) ),
				new TFCNameValue( TFCType.Boolean.ToString(), new TFCVARIANT( true ) ),
				new TFCNameValue( TFCType.Int32.ToString(), new TFCVARIANT( TFCType.Int32 ) { vInt32 = uint.MaxValue } ),
			};
		}

		public ushort[] GetActiveSPNs()
		{
			lock ( fLock )
			{
				// SPNs shared by several items appear once; two items on SPN 84 give one entry.
				return fItems.Values.OfType<TSPNItem>().Select( anItem => anItem.SPN ).Distinct().ToArray();
			}
		}

		#endregion

		public void Shutdown()
		{
			TDebugUtilities.LogRecord( TAG, "Shutdown" );
			// The bus stops first, and then the sensors are disposed.
			fJBusService?.Stop();
			fSensors.Dispose();
			EsmInstrumentation.LogCounts();
		}
	}
}
