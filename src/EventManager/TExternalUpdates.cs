/*
 * Holds named string values plus a separate table of IBB messages, read and written by key through
 * Value and Update. The typed properties keep their values in the same table. Booleans are stored
 * as their ToString text and read back with bool.TryParse, so a missing or unparseable value reads
 * as false. The IBBMessages key never lands in the plain table: reading it serializes the message
 * table to a JSON object, and updating it replaces the whole table from such JSON. KeyNames lists
 * the keys of the typed properties plus IBBMessages.
 */
using System.Text.Json;

namespace EventManager
{
	/// <summary>
	/// The last values received from outside (status, ignition, GPS, IBB messages) and the configuration
	/// of the service, kept by name so that they can be saved and applied again after a restart.
	/// </summary>
	public class TExternalUpdates
	{
		private const string StatusKey = "Status";
		private const string StatusMeaningKey = "StatusMeaning";
		private const string GPSKey = "GPS";
		private const string IgnitionKey = "Ignition";
		private const string IBBProbeEnabledKey = "IsIBBProbeEnabled";
		private const string AirSensorEnabledKey = "IsAirSensorEnabled";
		private const string DRSEnabledKey = "IsDRSEnabled";
		private const string DRSNumberOfMagnetsKey = "DRSNumberOfMagnets";
		private const string PTOEnabledKey = "IsPTOEnabled";
		private const string PTOReverseStateKey = "PTOReverseState";
		private const string TrakItContextKey = "TrakItContext";
		private const string TruckNumberKey = "TruckNumber";
		private const string XMLConfigKey = "XMLConfig";
		private const string MUGConfigKey = "MUGConfig";
		private const string IBBMessagesKey = "IBBMessages";

		/// <summary>
		/// Plain values by key; Value returns null for a key that was never set.
		/// </summary>
		private readonly Dictionary<string, string> fValues = new Dictionary<string, string>();
		/// <summary>
		/// The last message for each processed name. Value and Update give and take all of it as
		/// one JSON string.
		/// </summary>
		private readonly Dictionary<string, string> fIBBMessages = new Dictionary<string, string>();

		public IEnumerable<string> KeyNames => new string[] { StatusKey, StatusMeaningKey, GPSKey, IgnitionKey, IBBProbeEnabledKey,
			AirSensorEnabledKey, DRSEnabledKey, DRSNumberOfMagnetsKey, PTOEnabledKey, PTOReverseStateKey, TrakItContextKey,
			TruckNumberKey, XMLConfigKey, MUGConfigKey, IBBMessagesKey };

		public string Value( string aKey )
		{
			if ( aKey == IBBMessagesKey )
			{
				return JsonSerializer.Serialize( fIBBMessages );
			}
			return fValues.TryGetValue( aKey, out string aValue ) ? aValue : null;
		}

		public void Update( string aKey, string aValue )
		{
			if ( aKey == IBBMessagesKey )
			{
				// The table is emptied before parsing, so a null or empty value leaves no
				// messages, and JSON that fails to parse throws after the table is already empty.
				fIBBMessages.Clear();
				if ( ! string.IsNullOrEmpty( aValue ) )
				{
					foreach ( KeyValuePair<string, string> anEntry in JsonSerializer.Deserialize<Dictionary<string, string>>( aValue ) )
					{
						fIBBMessages[anEntry.Key] = anEntry.Value;
					}
				}
			}
			else
			{
				// Any key is accepted here, not only those in KeyNames.
				fValues[aKey] = aValue;
			}
		}

		/// <summary>
		/// For example, "True" or "true" reads true, while null, "1" or "yes" read false.
		/// </summary>
		private bool Flag( string aKey ) => bool.TryParse( Value( aKey ), out bool aValue ) && aValue;

		private void SetFlag( string aKey, bool aValue ) => fValues[aKey] = aValue.ToString();

		public string Status { get => Value( StatusKey ); set => fValues[StatusKey] = value; }
		public string StatusMeaning { get => Value( StatusMeaningKey ); set => fValues[StatusMeaningKey] = value; }
		public string GPS { get => Value( GPSKey ); set => fValues[GPSKey] = value; }
		public bool Ignition { get => Flag( IgnitionKey ); set => SetFlag( IgnitionKey, value ); }
		public bool IsIBBProbeEnabled { get => Flag( IBBProbeEnabledKey ); set => SetFlag( IBBProbeEnabledKey, value ); }
		public bool IsAirSensorEnabled { get => Flag( AirSensorEnabledKey ); set => SetFlag( AirSensorEnabledKey, value ); }
		public bool IsDRSEnabled { get => Flag( DRSEnabledKey ); set => SetFlag( DRSEnabledKey, value ); }
		public string DRSNumberOfMagnets { get => Value( DRSNumberOfMagnetsKey ); set => fValues[DRSNumberOfMagnetsKey] = value; }
		public bool IsPTOEnabled { get => Flag( PTOEnabledKey ); set => SetFlag( PTOEnabledKey, value ); }
		public bool PTOReverseState { get => Flag( PTOReverseStateKey ); set => SetFlag( PTOReverseStateKey, value ); }
		public string TrakItContext { get => Value( TrakItContextKey ); set => fValues[TrakItContextKey] = value; }
		public string TruckNumber { get => Value( TruckNumberKey ); set => fValues[TruckNumberKey] = value; }
		public string XMLConfig { get => Value( XMLConfigKey ); set => fValues[XMLConfigKey] = value; }
		public string MUGConfig { get => Value( MUGConfigKey ); set => fValues[MUGConfigKey] = value; }

		public bool IsStatusUpdated => ! string.IsNullOrEmpty( Status );
		/// <summary>
		/// Tests the stored text rather than Flag, so a stored "False" still counts as updated.
		/// </summary>
		public bool IsIgnitionUpdated => ! string.IsNullOrEmpty( Value( IgnitionKey ) );
		public bool IsGPSUpdated => ! string.IsNullOrEmpty( GPS );

		/// <summary>
		/// Keeps the last IBB message of each kind, by the name its processing gave it.
		/// </summary>
		public void IBBMessage( string aProcessed, string aMessage )
		{
			// A later message with the same processed name replaces the earlier one.
			fIBBMessages[aProcessed] = aMessage;
		}

		public IEnumerable<string> IBBMessages()
		{
			// Returns a copy, so later changes to the table do not alter the list handed out.
			return fIBBMessages.Values.ToList();
		}
	}
}
