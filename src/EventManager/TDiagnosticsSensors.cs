using GalleDor.DataClasses;
using GalleDor.DrumRotation;
using GalleDor.Enumerations;
using GalleDor.Interface.IgnitionState;
using GalleDor.Pto;
using GalleDor.Pto.IBB;
using GalleDor.Utilities;

namespace EventManager
{
	/// <summary>
	/// The drum rotation and PTO sensors that EngineDiagnostics is configured with. Their values go to the SPN values
	/// through the update given; the ignition state goes to the sensors that depend on it.
	/// </summary>
	internal class TDiagnosticsSensors : IDisposable
	{
		private const string TAG = "TDiagnosticsSensors";

		private readonly Action<ushort, TFCVARIANT> fUpdate;
		private readonly object fLock = new object();
		private TDrumRotationSensor fDrumRotationSensor;
		private TCAIOBoxPtoSensor fPtoSensor;
		private double fRotationCount;
		private bool fIgnitionState;

		public TDiagnosticsSensors( Action<ushort, TFCVARIANT> anUpdate )
		{
			fUpdate = anUpdate;
		}

		/// <summary>
		/// The sensor that the configuration names. With the IBB probe: the probe alone, or with a DRS the CA IOBox's DRS
		/// and the probe. A DRS without the probe, by its number of magnets: 1 to 5 a direction and pulse sensor on the
		/// device's inputs, 0 the CA IOBox (which counts the magnets itself), -1 an A/B sensor and -2 an inverted A/B
		/// sensor on the device's inputs. Neither: no sensor.
		/// </summary>
		public static TDrumRotationSensorType DrumRotationSensorType( bool anIBBProbeEnabled, bool aDRSEnabled, int aDRSNumberOfMagnets )
		{
			if ( anIBBProbeEnabled )
			{
				return aDRSEnabled ? TDrumRotationSensorType.CA_IBBPROBE_IOBOX : TDrumRotationSensorType.IBBProbe;
			}
			if ( ! aDRSEnabled )
			{
				return TDrumRotationSensorType.Unknown;
			}
			switch ( aDRSNumberOfMagnets )
			{
				case 0:
					return TDrumRotationSensorType.CA_IOBOX;
				case -1:
					return TDrumRotationSensorType.ABSensor;
				case -2:
					return TDrumRotationSensorType.ABInvertedSensor;
				default:
					return aDRSNumberOfMagnets >= 1 && aDRSNumberOfMagnets <= 5 ? (TDrumRotationSensorType)( (int)TDrumRotationSensorType.DirectionPulseSensor + aDRSNumberOfMagnets )
																				: TDrumRotationSensorType.DirectionPulseSensor;
			}
		}

		/// <summary>
		/// Starts the sensor that the configuration names, unless it runs already; the count goes on from the last one.
		/// </summary>
		public void UpdateDrumRotation( bool anIBBProbeEnabled, bool aDRSEnabled, int aDRSNumberOfMagnets )
		{
			TDrumRotationSensorType aSensorType = DrumRotationSensorType( anIBBProbeEnabled, aDRSEnabled, aDRSNumberOfMagnets );
			lock ( fLock )
			{
				if ( fDrumRotationSensor != null && fDrumRotationSensor.SensorType == aSensorType )
				{
					return;
				}
				TDebugUtilities.LogRecord( TAG, "Drum rotation sensor " + aSensorType.ToString() );
				fDrumRotationSensor?.Dispose();
				fDrumRotationSensor = TDrumRotationSensorFactory.Create( aSensorType, fRotationCount, HandleDrumRotation );
				( fDrumRotationSensor as IIgnitionState )?.UpdateIgnitionState( fIgnitionState );
			}
		}

		public void UpdatePto( bool aPTOEnabled, bool aPTOReverseState )
		{
			TPtoSensorType aSensorType = ! aPTOEnabled ? TPtoSensorType.Unknown : aPTOReverseState ? TPtoSensorType.CA_IOBOX_REVERSE : TPtoSensorType.CA_IOBOX;
			lock ( fLock )
			{
				if ( ( fPtoSensor?.SensorType ?? TPtoSensorType.Unknown ) == aSensorType )
				{
					return;
				}
				TDebugUtilities.LogRecord( TAG, "PTO sensor " + aSensorType.ToString() );
				fPtoSensor?.Dispose();
				fPtoSensor = aSensorType == TPtoSensorType.Unknown ? null : new TCAIOBoxPtoSensor( HandlePto, aSensorType );
			}
		}

		public void UpdateIgnitionState( bool anIgnitionState )
		{
			lock ( fLock )
			{
				fIgnitionState = anIgnitionState;
				( fDrumRotationSensor as IIgnitionState )?.UpdateIgnitionState( anIgnitionState );
			}
		}

		private void HandleDrumRotation( TDrumRotationChangeData aData )
		{
			fRotationCount = aData.RotationCount;
			Update( TJBusSPN.SPNFCDrumRotationSpeed, aData.RotationSpeed );
			Update( TJBusSPN.SPNFCDrumRotationDirection, (int)aData.RotationDirection );
			Update( TJBusSPN.SPNFCDrumRotationCount, aData.RotationCount );
			Update( TJBusSPN.SPNFCDrumRotationDiagnosticCode, aData.DiagnosticCode );
		}

		private void HandlePto( TPtoSensorChangeData aData )
		{
			fUpdate( (ushort)TJBusSPN.SPNFCPtoSensorState, new TFCVARIANT( aData.PtoOn ) );
		}

		private void Update( TJBusSPN anSPN, double aValue )
		{
			fUpdate( (ushort)anSPN, new TFCVARIANT( aValue ) );
		}

		public void Dispose()
		{
			lock ( fLock )
			{
				fDrumRotationSensor?.Dispose();
				fDrumRotationSensor = null;
				fPtoSensor?.Dispose();
				fPtoSensor = null;
			}
		}
	}
}
