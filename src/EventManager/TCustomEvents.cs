using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.Utilities;

namespace EventManager
{
	/// <summary>
	/// The items, accumulators and custom events of the MUG configuration.
	/// The configuration's sections are separated by \u0001, a section's records by \u0002, a record's fields
	/// by \u0003 and a field's sub-fields by \u0005. The sections: the version; the SPN items (SPN, name); the
	/// accumulators (name, run event, reset event, type, and the interval in seconds of COUNTPERTIME or the item
	/// of SPNVALUE); the events (name, two fields not read, the items the event reports, its conditions: six
	/// sub-fields each, name, operator, threshold, two not read, item). An event is active while all its
	/// conditions are true; turning on or off it runs EventOn/EventOff on the items and is dispatched.
	/// A malformed record is logged and left out.
	/// </summary>
	internal class TCustomEvents
	{
		private const string TAG = "TCustomEvents";
		private const char SectionSeparator = '\u0001';
		private const char RecordSeparator = '\u0002';
		private const char FieldSeparator = '\u0003';
		private const char SubFieldSeparator = '\u0005';
		private const int ConditionSubFields = 6;
		private const string OperatorOver = "OVER";
		private static readonly string[] SectionNames = { "version", "items", "accumulators", "events" };

		private readonly EventService fService;
		private readonly TItemList fItems;
		private readonly TItemNameList fEventIds = new TItemNameList();
		private readonly List<TCustomEvent> fEvents = new List<TCustomEvent>();

		public TCustomEvents( EventService aService, TItemList anItems )
		{
			fService = aService;
			fItems = anItems;
		}

		public void Load( string aMUGConfig, Func<ulong> aNextItemId, Func<ushort, TFCValue> anSPNValue )
		{
			string[] aSections = ( aMUGConfig ?? "" ).Split( SectionSeparator );
			TDebugUtilities.LogRecord( TAG, "MUG configuration version " + aSections[0] );
			for ( int aSection = 1; aSection < aSections.Length; aSection++ )
			{
				foreach ( string aRecord in aSections[aSection].Split( RecordSeparator, StringSplitOptions.RemoveEmptyEntries ) )
				{
					string[] aFields = aRecord.Split( FieldSeparator );
					try
					{
						switch ( aSection )
						{
							case 1:
								LoadSPNItem( aFields, aNextItemId, anSPNValue );
								break;
							case 2:
								LoadAccumulator( aFields, aNextItemId );
								break;
							case 3:
								LoadEvent( aFields );
								break;
							default:
								throw new FormatException( "no such section" );
						}
					}
					catch ( Exception ex ) when ( ex is FormatException || ex is OverflowException )
					{
						string aName = aSection < SectionNames.Length ? SectionNames[aSection] : aSection.ToString();
						TDebugUtilities.LogRecord( TAG, "Malformed MUG configuration section " + aName + ", record " + aFields[0] + " left out: " + ex.Message );
					}
				}
			}
			fItems.FixupItemReferences();
		}

		private static string Field( string[] aFields, int anIndex )
		{
			if ( anIndex >= aFields.Length || aFields[anIndex].Length == 0 )
			{
				throw new FormatException( "field " + anIndex + " missing" );
			}
			return aFields[anIndex];
		}

		/// <summary>
		/// The id of the named event; an empty name is no event.
		/// </summary>
		private ulong EventId( string aName )
		{
			if ( string.IsNullOrEmpty( aName ) )
			{
				return 0;
			}
			if ( ! fEventIds.TryGetValue( aName, out ulong anId ) )
			{
				anId = (ulong)fEventIds.Count + 1;
				fEventIds.Add( aName, anId );
			}
			return anId;
		}

		private void Add( TBaseItem anItem )
		{
			fItems.Add( anItem );
			TDebugUtilities.LogRecord( TAG, anItem.ToString() );
		}

		private void LoadSPNItem( string[] aFields, Func<ulong> aNextItemId, Func<ushort, TFCValue> anSPNValue )
		{
			if ( aFields.Length != 2 )
			{
				throw new FormatException( "an item is an SPN and a name" );
			}
			ushort anSPN = checked( (ushort)TDataParse.ParseInteger( aFields[0] ) );
			Add( new TSPNItem( aNextItemId(), Field( aFields, 1 ), anSPN, new TROFCValue( anSPNValue( anSPN ) ) ) );
		}

		private void LoadAccumulator( string[] aFields, Func<ulong> aNextItemId )
		{
			string aName = Field( aFields, 0 );
			ulong aRunEvent = EventId( aFields.ElementAtOrDefault( 1 ) );
			ulong aResetEvent = EventId( aFields.ElementAtOrDefault( 2 ) );
			if ( ! Enum.TryParse( Field( aFields, 3 ), true, out TAccumulatorType aType ) )
			{
				throw new FormatException( "no accumulator type " + aFields[3] );
			}
			switch ( aType )
			{
				case TAccumulatorType.Count:
					Add( new TCountAccumulator( aNextItemId(), aName, aRunEvent, aResetEvent ) );
					break;
				case TAccumulatorType.Time:
					Add( new TTimeAccumulator( aNextItemId(), aName, aRunEvent, aResetEvent ) );
					break;
				case TAccumulatorType.CountPerTime:
					long anInterval = TDataParse.ParseInteger( Field( aFields, 4 ) ) * TFCDateTime.TicksPerSecond;
					Add( new TCountPerTimeAccumulator( aNextItemId(), aName, aRunEvent, aResetEvent, anInterval ) );
					break;
				case TAccumulatorType.SPNValue:
					string anItem = Field( aFields, 4 );
					if ( ! fItems.Exists( anItem ) )
					{
						throw new FormatException( "no item " + anItem );
					}
					Add( new TSPNAccumulator( aNextItemId(), aName, aRunEvent, aResetEvent, anItem, null ) );
					break;
				default:
					throw new FormatException( "accumulator type " + aType + " not supported" );
			}
		}

		private void LoadEvent( string[] aFields )
		{
			string aName = Field( aFields, 0 );
			string[] aReportedItems = aFields.ElementAtOrDefault( 3 )?.Split( SubFieldSeparator, StringSplitOptions.RemoveEmptyEntries ) ?? new string[0];
			string[] aSubFields = Field( aFields, 4 ).Split( SubFieldSeparator );
			// each condition's sub-fields end with the separator
			int aCount = aSubFields.Length - 1;
			if ( aCount == 0 || aCount % ConditionSubFields != 0 || aSubFields[aCount].Length != 0 )
			{
				throw new FormatException( "a condition is " + ConditionSubFields + " sub-fields" );
			}
			List<TCustomEventCondition> aConditions = new List<TCustomEventCondition>();
			for ( int i = 0; i < aCount; i += ConditionSubFields )
			{
				if ( aSubFields[i + 1] != OperatorOver )
				{
					throw new FormatException( "no operator " + aSubFields[i + 1] );
				}
				aConditions.Add( new TCustomEventCondition( aSubFields[i], Field( aSubFields, i + 5 ), TDataParse.ParseDouble( aSubFields[i + 2] ) ) );
			}
			TCustomEvent anEvent = new TCustomEvent( aName, EventId( aName ), aReportedItems, aConditions );
			fEvents.Add( anEvent );
			TDebugUtilities.LogRecord( TAG, anEvent.ToString() );
		}

		/// <summary>
		/// Evaluates every event after a value has changed; an event that turns on or off runs EventOn/EventOff
		/// on the items and is dispatched with its items' values.
		/// </summary>
		public void Evaluate()
		{
			foreach ( TCustomEvent anEvent in fEvents )
			{
				if ( ! anEvent.Update( fItems ) )
				{
					continue;
				}
				if ( anEvent.IsActive )
				{
					fItems.EventOn( anEvent.Id );
				}
				else
				{
					fItems.EventOff( anEvent.Id );
				}
				TDebugUtilities.LogRecord( TAG, "Event " + anEvent.Name + ( anEvent.IsActive ? " Active" : " Reset" ) );
				fService.DispatchCustomEvent( anEvent.Name, anEvent.IsActive, anEvent.ReportedItems( fItems ) );
			}
		}
	}
}
