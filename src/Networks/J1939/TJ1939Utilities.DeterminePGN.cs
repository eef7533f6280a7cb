/*
 * Finds the J1939 parameter group (PGN) that carries a given suspect parameter number (SPN), so a
 * caller holding only an SPN learns which group to request or decode. DeterminePGN casts the raw
 * ushort to TJBusSPN and switches over it. Each block of stacked case labels shares a single
 * return. Any value that no block lists is passed unchanged to
 * TCommonNetworkUtilities.DeterminePGN. The method keeps no state of its own, so callers need no
 * setup and no particular call order.
 */
using GalleDor.Enumerations;
using GalleDor.Utilities;
namespace GalleDor.Networks.J1939
{
	public partial class TJ1939Utilities : TJBusUtilities
	{
		/// <summary>
		/// There is no range check on aSPN, so every ushort from 0 to 65535 is accepted. A value
		/// with no named TJBusSPN member still enters the switch and ends in the default branch.
		/// The result for a listed SPN depends only on which case block holds it.
		/// </summary>
		public static TJBusPGN DeterminePGN(ushort aSPN)
		{
			// Casting a ushort to an enum never throws in C#, even for unnamed values, so the
			// switch compares underlying numbers. The compiler rejects two case labels with the
			// same constant, so each SPN value can sit in only one block. To move an SPN, delete
			// it from its old block. The order of the blocks does not change any result.
			switch ((TJBusSPN)aSPN)
			{
				// Empty case labels stacked together all run the return under the last label. For
				// example, SPNLongitude and SPNLatitude both yield PGNVP.
				case TJBusSPN.SPNLatitude:
				case TJBusSPN.SPNLongitude:
				{
					return TJBusPGN.PGNVP;
				}
				// Navigation-based speed returns PGNVDS here. SPNWheelBasedVehicleSpeed returns
				// PGNCCVS and SPNTachographVehicleSpeed returns PGNTCO1, so the three speed
				// members give three different groups.
				case TJBusSPN.SPNCompassBearing:
				case TJBusSPN.SPNNavigationBasedVehicleSpeed:
				case TJBusSPN.SPNAltitude:
				case TJBusSPN.SPNPitch:
				{
					return TJBusPGN.PGNVDS;
				}
				// The six engine temperature and thermostat members share PGNET1.
				// SPNIntakeManifoldTemperature and SPNExhaustGasTemperature are listed under
				// PGNIC1 instead.
				case TJBusSPN.SPNEngineIntercoolerTemperature:
				case TJBusSPN.SPNEngineCoolantTemperature:
				case TJBusSPN.SPNEngineFuelTemperature1:
				case TJBusSPN.SPNEngineOilTemperature1:
				case TJBusSPN.SPNEngineTurbochargerOilTemperature:
				case TJBusSPN.SPNEngineIntercoolerThermostatOpening:
				{
					return TJBusPGN.PGNET1;
				}
				// SPNBarometricPressure is grouped with these temperature members, so it returns
				// PGNAMB and not a pressure group such as PGNIC1.
				case TJBusSPN.SPNRoadSurfaceTemperature:
				case TJBusSPN.SPNBarometricPressure:
				case TJBusSPN.SPNCabInteriorTemperature:
				case TJBusSPN.SPNAmbientAirTemperature:
				case TJBusSPN.SPNAirInletTemperature:
				{
					return TJBusPGN.PGNAMB;
				}
				// SPNFCCalculatedFuelLevel returns PGNLFC, while SPNFCFuelLevel and SPNFuelLevel1
				// return PGNDD further down. Similarly named members resolve only by their exact
				// enum name, so check the exact member before moving one.
				case TJBusSPN.SPNEngineFuelTrip:
				case TJBusSPN.SPNEngineTotalFuelUsed:
				case TJBusSPN.SPNFCCalculatedFuelLevel:
				{
					return TJBusPGN.PGNLFC;
				}
				// Nine members share PGNEEC1, including SPNFCEEC1Count and SPNFCEngineRunning next
				// to the engine speed and torque members.
				case TJBusSPN.SPNEngineSpeed:
				case TJBusSPN.SPNDriversDemandEnginePercentTorque:
				case TJBusSPN.SPNActualEnginePercentTorque:
				case TJBusSPN.SPNEngineTorqueMode:
				case TJBusSPN.SPNSourceAddressofControllingDeviceforEngineControl:
				case TJBusSPN.SPNEngineStarterMode:
				case TJBusSPN.SPNEngineDemandPercentTorque:
				case TJBusSPN.SPNFCEEC1Count:
				case TJBusSPN.SPNFCEngineRunning:
				{
					return TJBusPGN.PGNEEC1;
				}
				// Ten accelerator, idle-switch and load members return PGNEEC2.
				// SPNRemoteAcceleratorEnableSwitch and SPNAcceleratorInterlockSwitch are listed
				// under PGNEBC1 instead.
				case TJBusSPN.SPNPercentAcceleratorPosition2:
				case TJBusSPN.SPNRoadSpeedLimitStatus:
				case TJBusSPN.SPNPercentAcceleratorPosition1:
				case TJBusSPN.SPNEnginePercentLoadatCurrentSpeed:
				case TJBusSPN.SPNAcceleratorPedal1LowIdleSwitch:
				case TJBusSPN.SPNAcceleratorPedalKickdownSwitch:
				case TJBusSPN.SPNRemoteAcceleratorPedalPosition:
				case TJBusSPN.SPNAcceleratorPedal2LowIdleSwitch:
				case TJBusSPN.SPNVehicleAcceleratorRateLimitStatus:
				case TJBusSPN.SPNActualMaximumAvailableEnginePercentTorque:
				{
					return TJBusPGN.PGNEEC2;
				}
				// These seven pressure and temperature members return PGNIC1.
				// SPNEngineExhaustGasPressure is a separate member that returns PGNEI.
				case TJBusSPN.SPNEngineDieselParticulateFilterInletPressure:
				case TJBusSPN.SPNBoostPressure:
				case TJBusSPN.SPNIntakeManifoldTemperature:
				case TJBusSPN.SPNEngineAirInletPressure:
				case TJBusSPN.SPNAirFilterDifferentialPressure:
				case TJBusSPN.SPNCoolantFilterDifferentialPressure:
				case TJBusSPN.SPNExhaustGasTemperature:
				{
					return TJBusPGN.PGNIC1;
				}
				// Fourteen driver, card, time-state and tachograph members return PGNTCO1.
				case TJBusSPN.SPNDriverRecognize:
				case TJBusSPN.SPNDriver1WorkingState:
				case TJBusSPN.SPNDriver2WorkingState:
				case TJBusSPN.SPNVehicleOverspeed:
				case TJBusSPN.SPNDriverCardDriver1:
				case TJBusSPN.SPNDriverCardDriver2:
				case TJBusSPN.SPNDriver1TimeRelatedStates:
				case TJBusSPN.SPNDriver2TimeRelatedStates:
				case TJBusSPN.SPNDirectionIndication:
				case TJBusSPN.SPNTachographPerformance:
				case TJBusSPN.SPNHandlingInformation:
				case TJBusSPN.SPNSystemEvent:
				case TJBusSPN.SPNTachographOutputShaftSpeed:
				case TJBusSPN.SPNTachographVehicleSpeed:
				{
					return TJBusPGN.PGNTCO1;
				}
				// The battery and alternator current and potential members return PGNVEP1.
				// SPNBattery1Temperature and SPNBattery2Temperature return PGNBT1.
				case TJBusSPN.SPNNetBatteryCurrent:
				case TJBusSPN.SPNAlternatorCurrent:
				case TJBusSPN.SPNBatteryPotentialSwitched:
				case TJBusSPN.SPNAlternatorPotential:
				case TJBusSPN.SPNBatteryPotential:
				{
					return TJBusPGN.PGNVEP1;
				}
				// Throttle position and fuel rate and economy members return PGNLFE.
				// SPNTripAverageFuelRate is listed under PGNLFI instead.
				case TJBusSPN.SPNEngineThrottleValve1Position:
				case TJBusSPN.SPNFuelRate:
				case TJBusSPN.SPNInstantaneousFuelEconomy:
				case TJBusSPN.SPNAverageFuelEconomy:
				case TJBusSPN.SPNFCEngineFuel:
				case TJBusSPN.SPNFCIdleFuel:
				case TJBusSPN.SPNFCQualifiedIdleFuel:
				{
					return TJBusPGN.PGNLFE;
				}
				// Fuel delivery, oil and coolant pressure and level members return PGNEFL_P1.
				// SPNTransmissionOilPressure and SPNTransmissionOilLevel return PGNTF1.
				case TJBusSPN.SPNFuelDeliveryPressure:
				case TJBusSPN.SPNEngineOilLevel:
				case TJBusSPN.SPNEngineOilPressure:
				case TJBusSPN.SPNCrankcasePressure:
				case TJBusSPN.SPNEngineCoolantPressure:
				case TJBusSPN.SPNEngineCoolantLevel:
				{
					return TJBusPGN.PGNEFL_P1;
				}
				// Hour counters are spread over several groups. SPNTotalEngineHours returns
				// PGNHOURS, SPNTotalIdleHours returns PGNIO, SPNTotalVehicleHours returns PGNVH
				// and SPNFCEngineHours returns PGNCCVS.
				case TJBusSPN.SPNTotalEngineHours:
				case TJBusSPN.SPNTotalEngineRevolutions:
				{
					return TJBusPGN.PGNHOURS;
				}
				// Both rated engine members return PGNEEC4.
				case TJBusSPN.SPNRatedEnginePower:
				case TJBusSPN.SPNRatedEngineSpeed:
				{
					return TJBusPGN.PGNEEC4;
				}
				// The lamp status members and the diagnostic SPN, FMI, count and conversion
				// members return PGNDM1.
				case TJBusSPN.SPNRedStopLampStatus:
				case TJBusSPN.SPNAmberWarningLampStatus:
				case TJBusSPN.SPNProtectLampStatus:
				case TJBusSPN.SPNMalfunctionIndicatorLightStatus:
				case TJBusSPN.SPNDiagnosticSPN:
				case TJBusSPN.SPNDiagnosticFMI:
				case TJBusSPN.SPNDiagnosticOccurrenceCount:
				case TJBusSPN.SPNDiagnosticSPNConversionMethod:
				case TJBusSPN.SPNJ1939Diagnostic:
				{
					return TJBusPGN.PGNDM1;
				}
				// The next four blocks each hold exactly one member. They map the identification
				// number, software, component and ECU part number members to PGNVI, PGNSOFT, PGNCI
				// and PGNECUID.
				case TJBusSPN.SPNVehicleIdentificationNumber:
				{
					return TJBusPGN.PGNVI;
				}
				case TJBusSPN.SPNSoftwareIdentification:
				{
					return TJBusPGN.PGNSOFT;
				}
				case TJBusSPN.SPNComponentIdentification:
				{
					return TJBusPGN.PGNCI;
				}
				case TJBusSPN.SPNECUPartNumber:
				{
					return TJBusPGN.PGNECUID;
				}
				// This is the largest block, with twenty-six labels that all return PGNCCVS. It
				// mixes cruise control switches, brake and clutch switches and
				// SPNPowerTakeoffState with several FC-prefixed counters such as SPNFCOdometer and
				// SPNFCIdleHours.
				case TJBusSPN.SPNTwoSpeedAxleSwitchStatus:
				case TJBusSPN.SPNParkingBrakeSwitchStatus:
				case TJBusSPN.SPNWheelBasedVehicleSpeed:
				case TJBusSPN.SPNCruiseControlSetSpeed:
				case TJBusSPN.SPNCruiseControlStates:
				case TJBusSPN.SPNCruiseControlActive:
				case TJBusSPN.SPNCruiseControlEnableSwitch:
				case TJBusSPN.SPNBrakeSwitch:
				case TJBusSPN.SPNClutchSwitch:
				case TJBusSPN.SPNCruiseControlSetSwitch:
				case TJBusSPN.SPNCruiseControlCoastSwitch:
				case TJBusSPN.SPNCruiseControlResumeSwitch:
				case TJBusSPN.SPNCruiseControlAccelerateSwitch:
				case TJBusSPN.SPNEngineTestModeSwitch:
				case TJBusSPN.SPNIdleDecrementSwitch:
				case TJBusSPN.SPNIdleIncrementSwitch:
				case TJBusSPN.SPNPowerTakeoffState:
				case TJBusSPN.SPNEngineShutdownOverride:
				case TJBusSPN.SPNCruiseControlPauseSwitch:
				case TJBusSPN.SPNFCWheelBasedVehicleAcceleration:
				case TJBusSPN.SPNFCOdometer:
				case TJBusSPN.SPNFCEngineHours:
				case TJBusSPN.SPNFCIdleHours:
				case TJBusSPN.SPNFCVehicleIdle:
				case TJBusSPN.SPNFCQualifiedIdleHours:
				case TJBusSPN.SPNFCCurrentGearFactor:
				{
					return TJBusPGN.PGNCCVS;
				}
				// Fuel, washer fluid and cargo temperature members return PGNDD, together with the
				// three FC fuel theft and fuel level members.
				case TJBusSPN.SPNFuelLevel2:
				case TJBusSPN.SPNWasherFluidLevel:
				case TJBusSPN.SPNFuelLevel1:
				case TJBusSPN.SPNCargoAmbientTemperature:
				case TJBusSPN.SPNFCFuelLevel:
				case TJBusSPN.SPNFCFuelTheft:
				case TJBusSPN.SPNFCFuelTheftSignal:
				{
					return TJBusPGN.PGNDD;
				}
				// SPNTripDistance and SPNTotalVehicleDistance return PGNVD. Their high-resolution
				// members return PGNVDHR further down.
				case TJBusSPN.SPNTripDistance:
				case TJBusSPN.SPNTotalVehicleDistance:
				{
					return TJBusPGN.PGNVD;
				}
				// Ten power takeoff members return PGNPTO. SPNPowerTakeoffState returns PGNCCVS
				// and SPNTotalPowerTakeoffHours returns PGNVH, so not every power takeoff member
				// resolves here.
				case TJBusSPN.SPNPowerTakeoffOilTemperature:
				case TJBusSPN.SPNPowerTakeoffSpeed:
				case TJBusSPN.SPNPowerTakeoffSetSpeed:
				case TJBusSPN.SPNRemotePowerTakeoffVariableSpeedControlSwitch:
				case TJBusSPN.SPNRemotePowerTakeoffPreprogrammedSpeedControlSwitch:
				case TJBusSPN.SPNPowerTakeoffEnableSwitch:
				case TJBusSPN.SPNPowerTakeoffAccelerateSwitch:
				case TJBusSPN.SPNPowerTakeoffResumeSwitch:
				case TJBusSPN.SPNPowerTakeoffCoastDecelerateSwitch:
				case TJBusSPN.SPNPowerTakeoffSetSwitch:
				{
					return TJBusPGN.PGNPTO;
				}
				// Only the extended-range acceleration members and their figure-of-merit members
				// return PGNACCS. SPNLateralAcceleration and SPNLongitudinalAcceleration return
				// PGNVDC2.
				case TJBusSPN.SPNLateralAccelerationExtendedRange:
				case TJBusSPN.SPNLongitudinalAccelerationExtendedRange:
				case TJBusSPN.SPNVerticalAccelerationExtendedRange:
				case TJBusSPN.SPNLateralAccelerationExtendedRangeFigureOfMerit:
				case TJBusSPN.SPNLongitudinalAccelerationExtendedRangeFigureOfMerit:
				case TJBusSPN.SPNVerticalAccelerationExtendedRangeFigureOfMerit:
				case TJBusSPN.SPNSupportVariableTransmissionRepetitionRateForAccelerationSensor:
				{
					return TJBusPGN.PGNACCS;
				}
				// The total idle hours and idle fuel members return PGNIO.
				case TJBusSPN.SPNTotalIdleHours:
				case TJBusSPN.SPNTotalIdleFuelUsed:
				{
					return TJBusPGN.PGNIO;
				}
				// Total vehicle hours and total power takeoff hours return PGNVH.
				case TJBusSPN.SPNTotalVehicleHours:
				case TJBusSPN.SPNTotalPowerTakeoffHours:
				{
					return TJBusPGN.PGNVH;
				}
				// Seventeen brake, ABS, ASR and switch members return PGNEBC1. SPNBrakeSwitch and
				// SPNParkingBrakeSwitchStatus are listed under PGNCCVS instead.
				case TJBusSPN.SPNBrakePedalPosition:
				case TJBusSPN.SPNASREngineControlActive:
				case TJBusSPN.SPNASRBrakeControlActive:
				case TJBusSPN.SPNAntiLockBrakingActive:
				case TJBusSPN.SPNABSOffroadSwitch:
				case TJBusSPN.SPNASROffroadSwitch:
				case TJBusSPN.SPNASRHillHolderSwitch:
				case TJBusSPN.SPNRemoteAcceleratorEnableSwitch:
				case TJBusSPN.SPNAuxiliaryEngineShutdownSwitch:
				case TJBusSPN.SPNEngineDerateSwitch:
				case TJBusSPN.SPNAcceleratorInterlockSwitch:
				case TJBusSPN.SPNEngineRetarderSelection:
				case TJBusSPN.SPNEBSBrakeSwitch:
				case TJBusSPN.SPNTractionControlOverrideSwitch:
				case TJBusSPN.SPNABSFullyOperational:
				case TJBusSPN.SPNABSEBSAmberWarningState:
				case TJBusSPN.SPNEBSRedWarningState:
				{
					return TJBusPGN.PGNEBC1;
				}
				// The range and gear members return PGNETC2. SPNRequestedGear returns PGNTC1.
				case TJBusSPN.SPNTransmissionRangeSelected:
				case TJBusSPN.SPNTransmissionRangeAttained:
				case TJBusSPN.SPNCurrentGear:
				case TJBusSPN.SPNSelectedGear:
				case TJBusSPN.SPNActualGearRatio:
				{
					return TJBusPGN.PGNETC2;
				}
				// SPNTripSuddenDecelerations is the only member that returns PGNTSI.
				case TJBusSPN.SPNTripSuddenDecelerations:
				{
					return TJBusPGN.PGNTSI;
				}
				// Steering wheel, yaw rate and the standard-range acceleration members return
				// PGNVDC2.
				case TJBusSPN.SPNSteeringWheelAngle:
				case TJBusSPN.SPNYawRate:
				case TJBusSPN.SPNLateralAcceleration:
				case TJBusSPN.SPNLongitudinalAcceleration:
				case TJBusSPN.SPNSteeringWheelTurnCounter:
				case TJBusSPN.SPNSteeringWheelAngleSensorType:
				{
					return TJBusPGN.PGNVDC2;
				}
				// Seventeen lamp state members return PGNLD. The switch members that drive lights
				// return PGNOEL instead.
				case TJBusSPN.SPNHighBeamHeadLightData:
				case TJBusSPN.SPNLowBeamHeadLightData:
				case TJBusSPN.SPNAlternateBeamHeadLightData:
				case TJBusSPN.SPNLeftTurnSignalLights:
				case TJBusSPN.SPNRightTurnSignalLights:
				case TJBusSPN.SPNLeftStopLight:
				case TJBusSPN.SPNRightStopLight:
				case TJBusSPN.SPNCenterStopLight:
				case TJBusSPN.SPNTractorMarkerLight:
				case TJBusSPN.SPNImplementMarkerLight:
				case TJBusSPN.SPNTractorClearanceLight:
				case TJBusSPN.SPNImplementClearanceLight:
				case TJBusSPN.SPNRotatingBeaconLight:
				case TJBusSPN.SPNTractorFrontFogLights:
				case TJBusSPN.SPNRearFogLights:
				case TJBusSPN.SPNBackupLightAndAlarmHorn:
				case TJBusSPN.SPNRunningLight:
				{
					return TJBusPGN.PGNLD;
				}
				// SPNSeatBeltSwitch alone returns PGNCM1, and SPNFrontOperatorWiperSwitch alone
				// returns PGNOWW.
				case TJBusSPN.SPNSeatBeltSwitch:
				{
					return TJBusPGN.PGNCM1;
				}
				case TJBusSPN.SPNFrontOperatorWiperSwitch:
				{
					return TJBusPGN.PGNOWW;
				}
				// The light switch members return PGNOEL. The matching lamp states are listed
				// under PGNLD above.
				case TJBusSPN.SPNMainLightSwitch:
				case TJBusSPN.SPNWorkLightSwitch:
				case TJBusSPN.SPNHighLowBeamSwitch:
				case TJBusSPN.SPNHazardLightSwitch:
				case TJBusSPN.SPNTurnSignalSwitch:
				{
					return TJBusPGN.PGNOEL;
				}
				// Front axle speed, the relative wheel speed members and
				// SPNFCWheelBasedLateralAcceleration return PGNEBC2. The absolute wheel speed
				// members return PGNHRW.
				case TJBusSPN.SPNFrontAxleSpeed:
				case TJBusSPN.SPNRelativeSpeedFrontAxleLeftWheel:
				case TJBusSPN.SPNRelativeSpeedFrontAxleRightWheel:
				case TJBusSPN.SPNRelativeSpeedRearAxle1LeftWheel:
				case TJBusSPN.SPNRelativeSpeedRearAxle1RightWheel:
				case TJBusSPN.SPNRelativeSpeedRearAxle2LeftWheel:
				case TJBusSPN.SPNRelativeSpeedRearAxle2RightWheel:
				case TJBusSPN.SPNFCWheelBasedLateralAcceleration:
				{
					return TJBusPGN.PGNEBC2;
				}
				// Clutch pressure and transmission oil and filter members return PGNTF1.
				case TJBusSPN.SPNClutchPressure:
				case TJBusSPN.SPNTransmissionOilLevel:
				case TJBusSPN.SPNTransmissionFilterDifferentialPressure:
				case TJBusSPN.SPNTransmissionOilPressure:
				case TJBusSPN.SPNTransmission1OilTemperature:
				{
					return TJBusPGN.PGNTF1;
				}
				// Shaft speed, clutch slip and shift state members return PGNETC1, together with
				// SPNFCETC1Count.
				case TJBusSPN.SPNTransmissionInputShaftSpeed:
				case TJBusSPN.SPNTransmissionOutputShaftSpeed:
				case TJBusSPN.SPNPercentClutchSlip:
				case TJBusSPN.SPNDrivelineEngaged:
				case TJBusSPN.SPNTorqueConverterLockupEngaged:
				case TJBusSPN.SPNShiftInProcess:
				case TJBusSPN.SPNMomentaryEngineOverspeedEnable:
				case TJBusSPN.SPNProgressiveShiftDisable:
				case TJBusSPN.SPNFCETC1Count:
				{
					return TJBusPGN.PGNETC1;
				}
				// Twelve retarder members return PGNERC1, including SPNEngineCoolantLoadIncrease
				// and SPNFCERC1Count. The hydraulic retarder pressure and temperature members
				// return PGNRF.
				case TJBusSPN.SPNActualRetarderPercentTorque:
				case TJBusSPN.SPNRetarderEnableBrakeAssistSwitch:
				case TJBusSPN.SPNRetarderEnableShiftAssistSwitch:
				case TJBusSPN.SPNRetarderTorqueMode:
				case TJBusSPN.SPNEngineCoolantLoadIncrease:
				case TJBusSPN.SPNIntendedRetarderPercentTorque:
				case TJBusSPN.SPNSourceAddressofControllingDeviceforRetarderControl:
				case TJBusSPN.SPNRetarderRequestingBrakeLight:
				case TJBusSPN.SPNDriversDemandRetarderPercentTorque:
				case TJBusSPN.SPNRetarderSelectionNonEngine:
				case TJBusSPN.SPNActualMaximumAvailableRetarderPercentTorque:
				case TJBusSPN.SPNFCERC1Count:
				{
					return TJBusPGN.PGNERC1;
				}
				// The two battery temperature members return PGNBT1.
				case TJBusSPN.SPNBattery1Temperature:
				case TJBusSPN.SPNBattery2Temperature:
				{
					return TJBusPGN.PGNBT1;
				}
				// Brake application, primary and secondary pressure and parking brake actuator
				// members return PGNB.
				case TJBusSPN.SPNBrakeApplicationPressure:
				case TJBusSPN.SPNBrakePrimaryPressure:
				case TJBusSPN.SPNBrakeSecondaryPressure:
				case TJBusSPN.SPNParkingBrakeActuator:
				{
					return TJBusPGN.PGNB;
				}
				// Tire pressure is spread over three groups. These three channel members return
				// PGNTP3, the per-tire members return PGNTIRE and the reference and FCLectronix
				// members return PGNTPRI.
				case TJBusSPN.SPNTrailer1TirePressure:
				case TJBusSPN.SPNDriveChannelTirePressure:
				case TJBusSPN.SPNSteerChannelTirePressure:
				{
					return TJBusPGN.PGNTP3;
				}
				// Trip time counters return PGNTTI2, while SPNTripFanOnTime and its variants
				// return PGNTFI.
				case TJBusSPN.SPNTripCruiseTime:
				case TJBusSPN.SPNTripPTOTime:
				case TJBusSPN.SPNTripEngineRunningTime:
				case TJBusSPN.SPNTripIdleTime:
				case TJBusSPN.SPNTripAirCompressorOnTime:
				{
					return TJBusPGN.PGNTTI2;
				}
				// The fan speed and fan drive state members return PGNFD.
				case TJBusSPN.SPNEstimatedPercentFanSpeed:
				case TJBusSPN.SPNFanDriveState:
				case TJBusSPN.SPNFanSpeed:
				{
					return TJBusPGN.PGNFD;
				}
				// The absolute per-wheel speed members return PGNHRW.
				case TJBusSPN.SPNFrontAxleLeftWheelSpeed:
				case TJBusSPN.SPNFrontAxleRightWheelSpeed:
				case TJBusSPN.SPNRearAxleLeftWheelSpeed:
				case TJBusSPN.SPNRearAxleRightWheelSpeed:
				{
					return TJBusPGN.PGNHRW;
				}
				// Hydraulic oil and winch switch members return PGNVF.
				case TJBusSPN.SPNHydraulicTemperature:
				case TJBusSPN.SPNHydraulicOilFilterRestrictionSwitch:
				case TJBusSPN.SPNWinchOilPressureSwitch:
				case TJBusSPN.SPNHydraulicOilLevel:
				{
					return TJBusPGN.PGNVF;
				}
				// Only the two hydraulic retarder members return PGNRF.
				case TJBusSPN.SPNHydraulicRetarderPressure:
				case TJBusSPN.SPNHydraulicRetarderOilTemperature:
				{
					return TJBusPGN.PGNRF;
				}
				// Sixteen request and transmission mode members return PGNTC1.
				case TJBusSPN.SPNRequestedGear:
				case TJBusSPN.SPNGearShiftInhibitRequest:
				case TJBusSPN.SPNTorqueConverterLockupDisableRequest:
				case TJBusSPN.SPNDisengageDrivelineRequest:
				case TJBusSPN.SPNRequestedPercentClutchSlip:
				case TJBusSPN.SPNDisengageDifferentialLockRequestFrontAxle1:
				case TJBusSPN.SPNDisengageDifferentialLockRequestFrontAxle2:
				case TJBusSPN.SPNDisengageDifferentialLockRequestRearAxle1:
				case TJBusSPN.SPNDisengageDifferentialLockRequestRearAxle2:
				case TJBusSPN.SPNDisengageDifferentialLockRequestCentral:
				case TJBusSPN.SPNDisengageDifferentialLockRequestCentralFront:
				case TJBusSPN.SPNDisengageDifferentialLockRequestCentralRear:
				case TJBusSPN.SPNTransmissionMode1:
				case TJBusSPN.SPNTransmissionMode2:
				case TJBusSPN.SPNTransmissionMode3:
				case TJBusSPN.SPNTransmissionMode4:
				{
					return TJBusPGN.PGNTC1;
				}
				// Fifteen per-tire and FC tire alarm members return PGNTIRE, including the
				// string-valued alarm and status members.
				case TJBusSPN.SPNTirePressure:
				case TJBusSPN.SPNTireTemperature:
				case TJBusSPN.SPNTireLocation:
				case TJBusSPN.SPNCTIWheelEndElectricalFault:
				case TJBusSPN.SPNCTITireStatus:
				case TJBusSPN.SPNCTIWheelSensorStatus:
				case TJBusSPN.SPNTireAirLeakageRate:
				case TJBusSPN.SPNTirePressureThresholdDetection:
				case TJBusSPN.SPNFCLectronixCTITireTemperatureStatus:
				case TJBusSPN.SPNFCTirePressureGeneralAlarm:
				case TJBusSPN.SPNFCTirePressureCriticalAlarm:
				case TJBusSPN.SPNFCTirePressureInfo:
				case TJBusSPN.SPNFCTirePressureGeneralAlarmString:
				case TJBusSPN.SPNFCTirePressureCriticalAlarmString:
				case TJBusSPN.SPNFCTirePressureStatusString:
				{
					return TJBusPGN.PGNTIRE;
				}
				// The compression brake and service brake trip and total members return PGNCBI.
				case TJBusSPN.SPNTotalCompressionBrakeDistance:
				case TJBusSPN.SPNTripCompressionBrakeDistance:
				case TJBusSPN.SPNTripServiceBrakeDistance:
				case TJBusSPN.SPNTripServiceBrakeApplications:
				{
					return TJBusPGN.PGNCBI;
				}
				// Trip engine speed, load factor and total cruise time members return PGNLF.
				case TJBusSPN.SPNTripMaximumEngineSpeed:
				case TJBusSPN.SPNTripAverageEngineSpeed:
				case TJBusSPN.SPNTripDriveAverageLoadFactor:
				case TJBusSPN.SPNTotalDriveAverageLoadFactor:
				case TJBusSPN.SPNTotalEngineCruiseTime:
				{
					return TJBusPGN.PGNLF;
				}
				// SPNTotalEnginePTOFuelUsed and SPNTripAverageFuelRate return PGNLFI. Their
				// natural gas members return PGNGFI1.
				case TJBusSPN.SPNTotalEnginePTOFuelUsed:
				case TJBusSPN.SPNTripAverageFuelRate:
				{
					return TJBusPGN.PGNLFI;
				}
				// The liquid-fuel trip usage and economy members return PGNLTFI. The natural gas
				// members with the same stems return PGNGTFI.
				case TJBusSPN.SPNTripDriveFuelUsed:
				case TJBusSPN.SPNTripPTOMovingFuelUsed:
				case TJBusSPN.SPNTripPTONonmovingFuelUsed:
				case TJBusSPN.SPNTripVehicleIdleFuelUsed:
				case TJBusSPN.SPNTripCruiseFuelUsed:
				case TJBusSPN.SPNTripDriveFuelEconomy:
				{
					return TJBusPGN.PGNLTFI;
				}
				// Trip distance under road speed governing, gear down and top gear return PGNTDI.
				case TJBusSPN.SPNTripDistanceonRoadSpeedGoverning:
				case TJBusSPN.SPNTripGearDownDistance:
				case TJBusSPN.SPNTripDistanceinTopGear:
				{
					return TJBusPGN.PGNTDI;
				}
				// The four fan on-time members return PGNTFI.
				case TJBusSPN.SPNTripFanOnTime:
				case TJBusSPN.SPNTripFanOnTimeDuettotheEngineSystem:
				case TJBusSPN.SPNTripFanOnTimeDuetoaManualSwitch:
				case TJBusSPN.SPNTripFanOnTimeDuetotheACSystem:
				{
					return TJBusPGN.PGNTFI;
				}
				// The high-resolution distance members return PGNVDHR.
				case TJBusSPN.SPNHighResolutionTotalVehicleDistance:
				case TJBusSPN.SPNHighResolutionTripDistance:
				{
					return TJBusPGN.PGNVDHR;
				}
				// These natural gas trip members mirror the PGNLTFI block one for one and return
				// PGNGTFI.
				case TJBusSPN.SPNTripDriveFuelUsedNaturalGas:
				case TJBusSPN.SPNTripPTOMovingFuelUsedNaturalGas:
				case TJBusSPN.SPNTripPTONonmovingFuelUsedNaturalGas:
				case TJBusSPN.SPNTripVehicleIdleFuelUsedNaturalGas:
				case TJBusSPN.SPNTripCruiseFuelUsedNaturalGas:
				case TJBusSPN.SPNTripDriveFuelEconomyNaturalGas:
				{
					return TJBusPGN.PGNGTFI;
				}
				// SPNTripFuelNaturalGasX and SPNTotalFuelUsedNaturalGasX return PGNGFC, and
				// SPNGaseousFuelCorrectionFactor alone returns PGNAF2.
				case TJBusSPN.SPNTripFuelNaturalGasX:
				case TJBusSPN.SPNTotalFuelUsedNaturalGasX:
				{
					return TJBusPGN.PGNGFC;
				}
				case TJBusSPN.SPNGaseousFuelCorrectionFactor:
				{
					return TJBusPGN.PGNAF2;
				}
				// Five pressure, rack, gas mass flow and brake power members return PGNEI.
				case TJBusSPN.SPNPrefilterOilPressure:
				case TJBusSPN.SPNEngineExhaustGasPressure:
				case TJBusSPN.SPNRackPosition:
				case TJBusSPN.SPNMassFlowNaturalGas:
				case TJBusSPN.SPNInstantaneousEstimatedBrakePower:
				{
					return TJBusPGN.PGNEI;
				}
				// The natural gas PTO fuel, average rate and specific gravity members return
				// PGNGFI1.
				case TJBusSPN.SPNTotalEnginePTOFuelUsedNaturalGas:
				case TJBusSPN.SPNTripAverageFuelRateNaturalGas:
				case TJBusSPN.SPNFuelSpecificGravity:
				{
					return TJBusPGN.PGNGFI1;
				}
				// Forward vehicle, adaptive cruise and road curvature members return PGNACC1,
				// together with one FCMobileye alert member.
				case TJBusSPN.SPNSpeedofForwardVehicle:
				case TJBusSPN.SPNDistancetoForwardVehicle:
				case TJBusSPN.SPNAdaptiveCruiseControlSetSpeed:
				case TJBusSPN.SPNAdaptiveCruiseControlSetDistanceMode:
				case TJBusSPN.SPNAdaptiveCruiseControlMode:
				case TJBusSPN.SPNRoadCurvature:
				case TJBusSPN.SPNAdaptiveCruiseControlDistanceAlertSignal:
				case TJBusSPN.SPNAdaptiveCruiseControlSystemShutoffWarning:
				case TJBusSPN.SPNAdaptiveCruiseControlTargetDetected:
				case TJBusSPN.SPNFCMobileyeForwardCollisionWarningAlertSignalandTamperAlert:
				{
					return TJBusPGN.PGNACC1;
				}
				// The four lane departure members and three FCMobileye indicator members return
				// PGNFLI1. Other FCMobileye members return PGNFLI2, so the prefix alone does not
				// choose the group.
				case TJBusSPN.SPNLaneDepartureImminentLeftSide:
				case TJBusSPN.SPNLaneDepartureImminentRightSide:
				case TJBusSPN.SPNLaneDepartureLeft:
				case TJBusSPN.SPNLaneDepartureRight:
				case TJBusSPN.SPNFCMobileyeForwardCollisionWarningIndicator:
				case TJBusSPN.SPNFCMobileyeHeadwayMonitoringWarningIndicator:
				case TJBusSPN.SPNFCMobileyePedestrianCollisionWarningIndicator:
				{
					return TJBusPGN.PGNFLI1;
				}
				// Lane tracking status and thirteen FCMobileye state members return PGNFLI2.
				case TJBusSPN.SPNLaneDepartureIndicationEnableStatus:
				case TJBusSPN.SPNLaneTrackingStatusLeftSide:
				case TJBusSPN.SPNLaneTrackingStatusRightSide:
				case TJBusSPN.SPNFCMobileyeHeadwayWarningLevel:
				case TJBusSPN.SPNFCMobileyeNightTimeIndicator:
				case TJBusSPN.SPNFCMobileyeDuskTimeIndicator:
				case TJBusSPN.SPNFCMobileyeSoundType:
				case TJBusSPN.SPNFCMobileyeFailsafe:
				case TJBusSPN.SPNFCMobileyeMaintenance:
				case TJBusSPN.SPNFCMobileyeStopped:
				case TJBusSPN.SPNFCMobileyePedestrianInDangerZone:
				case TJBusSPN.SPNFCMobileyePedestrianCollisionWarning:
				case TJBusSPN.SPNFCMobileyeHeadwayMeasurement:
				case TJBusSPN.SPNFCMobileyeHeadwayValid:
				case TJBusSPN.SPNFCMobileyeErrorCode:
				case TJBusSPN.SPNFCMobileyeErrorValid:
				{
					return TJBusPGN.PGNFLI2;
				}
				// The reference tire location and pressure members and the FCLectronix sensor and
				// packet members return PGNTPRI.
				case TJBusSPN.SPNReferenceTireLocation:
				case TJBusSPN.SPNTireReferencePressure:
				case TJBusSPN.SPNFCLectronixCurrentTirePressure:
				case TJBusSPN.SPNFCLectronixAgeTireInfo:
				case TJBusSPN.SPNFCLectronixRFDiagInfo:
				case TJBusSPN.SPNFCLectronixPacketInfo:
				case TJBusSPN.SPNFCLectronixSensorSN:
				{
					return TJBusPGN.PGNTPRI;
				}
				// The high-resolution fuel members return PGNHRLFC. Their standard-resolution
				// members return PGNLFC.
				case TJBusSPN.SPNHighResolutionEngineTripFuel:
				case TJBusSPN.SPNHighResolutionEngineTotalFuelUsed:
				{
					return TJBusPGN.PGNHRLFC;
				}
				// SPNEngineRunTime alone returns PGNDM26, and SPNEngineOperationTimeSinceRebuild
				// alone returns PGNRBI.
				case TJBusSPN.SPNEngineRunTime:
				{
					return TJBusPGN.PGNDM26;
				}
				case TJBusSPN.SPNEngineOperationTimeSinceRebuild:
				{
					return TJBusPGN.PGNRBI;
				}
				// SPNPGNRequested maps to PGNRQST, so a lookup for this member yields the request
				// group itself.
				case TJBusSPN.SPNPGNRequested:
				{
					return TJBusPGN.PGNRQST;
				}
                // Any SPN not listed above, whether a named member or an unnamed number, goes to
                // the common resolver with the original ushort. Whatever that call returns is this
                // method's result.
                default:
                    return TCommonNetworkUtilities.DeterminePGN(aSPN);
			}
			
		}
	}
}
