/*
 * Maps a J1939 parameter group number to the fixed list of TJBusSPN values grouped under it. The
 * one static method casts the 16-bit input to TJBusPGN and returns a hard-coded array for each
 * group it knows, or an empty array for any other value. Nothing is cached or shared between
 * calls. Each call builds a new array, so there is no required call order and no state to reset.
 * Supporting another group means adding a case here that returns its members, and those members
 * must exist in the TJBusSPN enum.
 */
using GalleDor.Enumerations;
using GalleDor.Utilities;
namespace GalleDor.Networks.J1939
{
    public partial class TJ1939Utilities : TJBusUtilities
    {
        /// <summary>
        /// Returns the SPN list for aPGN, or an empty array when no case matches. The result is
        /// never null, so callers can loop over it or read Length without a check. Each case
        /// allocates its array on the spot, so a caller may sort or overwrite what it gets without
        /// affecting later calls. Entries keep the order written in each initializer. For example,
        /// passing the PGNVP value yields SPNLatitude at index 0 and SPNLongitude at index 1.
        /// </summary>
        public static TJBusSPN[] DetermineSPN(ushort aPGN)
        {
            // The cast from ushort to TJBusPGN does not check that the number is a defined member.
            // An undefined value matches no case and falls through to default. Matching relies on
            // each TJBusPGN member's numeric value equalling the number callers pass, so
            // renumbering an enum member silently ties its list to a different input.
            switch ((TJBusPGN)aPGN)
            {
                // Nine entries. SPNJ1939Diagnostic comes first, then four lamp-status members. The
                // list ends with SPNDiagnosticSPN, SPNDiagnosticFMI,
                // SPNDiagnosticSPNConversionMethod and SPNDiagnosticOccurrenceCount, in that
                // order.
                case TJBusPGN.PGNDM1:
                    return new TJBusSPN[] { TJBusSPN.SPNJ1939Diagnostic, TJBusSPN.SPNMalfunctionIndicatorLightStatus, TJBusSPN.SPNRedStopLampStatus, TJBusSPN.SPNAmberWarningLampStatus, TJBusSPN.SPNProtectLampStatus, TJBusSPN.SPNDiagnosticSPN,TJBusSPN.SPNDiagnosticFMI,TJBusSPN.SPNDiagnosticSPNConversionMethod,TJBusSPN.SPNDiagnosticOccurrenceCount };
                case TJBusPGN.PGNVP:
                    return new TJBusSPN[] { TJBusSPN.SPNLatitude, TJBusSPN.SPNLongitude };
                case TJBusPGN.PGNVDS:
                    return new TJBusSPN[] { TJBusSPN.SPNCompassBearing, TJBusSPN.SPNNavigationBasedVehicleSpeed, TJBusSPN.SPNPitch, TJBusSPN.SPNAltitude };
                // Six entries: five temperature members and SPNEngineIntercoolerThermostatOpening,
                // which sits between the intercooler temperature and the coolant temperature.
                case TJBusPGN.PGNET1:
                    return new TJBusSPN[] { TJBusSPN.SPNEngineFuelTemperature1, TJBusSPN.SPNEngineOilTemperature1, TJBusSPN.SPNEngineTurbochargerOilTemperature, TJBusSPN.SPNEngineIntercoolerTemperature, TJBusSPN.SPNEngineIntercoolerThermostatOpening, TJBusSPN.SPNEngineCoolantTemperature };
                case TJBusPGN.PGNAMB:
                    return new TJBusSPN[] { TJBusSPN.SPNBarometricPressure, TJBusSPN.SPNCabInteriorTemperature, TJBusSPN.SPNAmbientAirTemperature, TJBusSPN.SPNAirInletTemperature, TJBusSPN.SPNRoadSurfaceTemperature };
                // Three entries. The trip and total fuel members come first and
                // SPNFCCalculatedFuelLevel comes last. The PGNHRLFC case below returns only the
                // first two kinds, in their high-resolution form.
                case TJBusPGN.PGNLFC:
                    return new TJBusSPN[] { TJBusSPN.SPNEngineFuelTrip, TJBusSPN.SPNEngineTotalFuelUsed, TJBusSPN.SPNFCCalculatedFuelLevel };
                // Nine entries. The last two, SPNFCEngineRunning and SPNFCEEC1Count, carry the
                // SPNFC prefix and follow every member without it. The same layout, prefixed
                // members at the end, also appears in PGNLFE, PGNCCVS, PGNDD, PGNETC1, PGNERC1 and
                // PGNTIRE.
                case TJBusPGN.PGNEEC1:
                    return new TJBusSPN[] { TJBusSPN.SPNEngineTorqueMode, TJBusSPN.SPNDriversDemandEnginePercentTorque, TJBusSPN.SPNActualEnginePercentTorque,TJBusSPN.SPNSourceAddressofControllingDeviceforEngineControl,TJBusSPN.SPNEngineStarterMode, TJBusSPN.SPNEngineDemandPercentTorque, TJBusSPN.SPNEngineSpeed, TJBusSPN.SPNFCEngineRunning, TJBusSPN.SPNFCEEC1Count };
                // Ten entries. The two pedal low-idle switch members are not adjacent, and
                // SPNPercentAcceleratorPosition1 and SPNPercentAcceleratorPosition2 are separated
                // too. The order is kept exactly as written.
                case TJBusPGN.PGNEEC2:
                    return new TJBusSPN[] { TJBusSPN.SPNAcceleratorPedal1LowIdleSwitch, TJBusSPN.SPNAcceleratorPedalKickdownSwitch, TJBusSPN.SPNRoadSpeedLimitStatus, TJBusSPN.SPNAcceleratorPedal2LowIdleSwitch, TJBusSPN.SPNPercentAcceleratorPosition1, TJBusSPN.SPNEnginePercentLoadatCurrentSpeed, TJBusSPN.SPNRemoteAcceleratorPedalPosition, TJBusSPN.SPNPercentAcceleratorPosition2, TJBusSPN.SPNVehicleAcceleratorRateLimitStatus,TJBusSPN.SPNActualMaximumAvailableEnginePercentTorque};
                case TJBusPGN.PGNIC1:
                    return new TJBusSPN[] { TJBusSPN.SPNEngineDieselParticulateFilterInletPressure, TJBusSPN.SPNBoostPressure, TJBusSPN.SPNIntakeManifoldTemperature, TJBusSPN.SPNEngineAirInletPressure, TJBusSPN.SPNAirFilterDifferentialPressure, TJBusSPN.SPNExhaustGasTemperature, TJBusSPN.SPNCoolantFilterDifferentialPressure };
                // Fourteen entries. Driver 1 and driver 2 members are interleaved rather than
                // grouped: working states first, then driver 1's time states and card, then driver
                // 2's. The list ends with the two tachograph speed members.
                case TJBusPGN.PGNTCO1:
                    return new TJBusSPN[] { TJBusSPN.SPNDriver1WorkingState, TJBusSPN.SPNDriver2WorkingState, TJBusSPN.SPNDriverRecognize, TJBusSPN.SPNDriver1TimeRelatedStates, TJBusSPN.SPNDriverCardDriver1, TJBusSPN.SPNVehicleOverspeed, TJBusSPN.SPNDriver2TimeRelatedStates, TJBusSPN.SPNDriverCardDriver2, TJBusSPN.SPNSystemEvent, TJBusSPN.SPNHandlingInformation,TJBusSPN.SPNTachographPerformance,TJBusSPN.SPNDirectionIndication,TJBusSPN.SPNTachographOutputShaftSpeed,TJBusSPN.SPNTachographVehicleSpeed };
                case TJBusPGN.PGNVEP1:
                    return new TJBusSPN[] { TJBusSPN.SPNNetBatteryCurrent, TJBusSPN.SPNAlternatorCurrent, TJBusSPN.SPNAlternatorPotential, TJBusSPN.SPNBatteryPotentialSwitched, TJBusSPN.SPNBatteryPotential };
                // Seven entries: four members without the prefix, followed by three SPNFC members
                // ending at SPNFCQualifiedIdleFuel.
                case TJBusPGN.PGNLFE:
                    return new TJBusSPN[] { TJBusSPN.SPNFuelRate, TJBusSPN.SPNInstantaneousFuelEconomy, TJBusSPN.SPNAverageFuelEconomy, TJBusSPN.SPNEngineThrottleValve1Position, TJBusSPN.SPNFCEngineFuel, TJBusSPN.SPNFCIdleFuel,TJBusSPN.SPNFCQualifiedIdleFuel };
                case TJBusPGN.PGNEFL_P1:
                    return new TJBusSPN[] { TJBusSPN.SPNFuelDeliveryPressure, TJBusSPN.SPNEngineOilLevel, TJBusSPN.SPNEngineOilPressure, TJBusSPN.SPNCrankcasePressure, TJBusSPN.SPNEngineCoolantPressure, TJBusSPN.SPNEngineCoolantLevel };
                case TJBusPGN.PGNHOURS:
                    return new TJBusSPN[] { TJBusSPN.SPNTotalEngineRevolutions, TJBusSPN.SPNTotalEngineHours };
                case TJBusPGN.PGNEEC4:
                    return new TJBusSPN[] { TJBusSPN.SPNRatedEnginePower, TJBusSPN.SPNRatedEngineSpeed };
                // This case and the next three each return a one-element array. Index 0 is
                // therefore the only SPN for these groups.
                case TJBusPGN.PGNVI:
                    return new TJBusSPN[] { TJBusSPN.SPNVehicleIdentificationNumber };
                case TJBusPGN.PGNECUID:
                    return new TJBusSPN[] { TJBusSPN.SPNECUPartNumber};
                case TJBusPGN.PGNSOFT:
                    return new TJBusSPN[] { TJBusSPN.SPNSoftwareIdentification };
                case TJBusPGN.PGNCI:
                    return new TJBusSPN[] { TJBusSPN.SPNComponentIdentification };
                // The largest list in this method, with 26 entries. Nineteen members without the
                // SPNFC prefix end at SPNWheelBasedVehicleSpeed. Seven prefixed members follow,
                // ending at SPNFCCurrentGearFactor.
                case TJBusPGN.PGNCCVS:
                    return new TJBusSPN[] { TJBusSPN.SPNTwoSpeedAxleSwitchStatus, TJBusSPN.SPNParkingBrakeSwitchStatus, TJBusSPN.SPNCruiseControlPauseSwitch, TJBusSPN.SPNCruiseControlActive, TJBusSPN.SPNCruiseControlEnableSwitch, TJBusSPN.SPNBrakeSwitch, TJBusSPN.SPNClutchSwitch, TJBusSPN.SPNCruiseControlSetSwitch, TJBusSPN.SPNCruiseControlCoastSwitch, TJBusSPN.SPNCruiseControlResumeSwitch, TJBusSPN.SPNCruiseControlAccelerateSwitch, TJBusSPN.SPNCruiseControlSetSpeed, TJBusSPN.SPNPowerTakeoffState, TJBusSPN.SPNCruiseControlStates, TJBusSPN.SPNIdleIncrementSwitch, TJBusSPN.SPNIdleDecrementSwitch, TJBusSPN.SPNEngineTestModeSwitch,TJBusSPN.SPNEngineShutdownOverride, TJBusSPN.SPNWheelBasedVehicleSpeed, TJBusSPN.SPNFCWheelBasedVehicleAcceleration, TJBusSPN.SPNFCOdometer, TJBusSPN.SPNFCEngineHours, TJBusSPN.SPNFCIdleHours, TJBusSPN.SPNFCVehicleIdle, TJBusSPN.SPNFCQualifiedIdleHours,TJBusSPN.SPNFCCurrentGearFactor };
                // Seven entries. SPNFuelLevel1, SPNFuelLevel2 and SPNFCFuelLevel all come back
                // together, so this group yields three fuel-level members. The two theft members
                // close the list.
                case TJBusPGN.PGNDD:
                    return new TJBusSPN[] { TJBusSPN.SPNWasherFluidLevel, TJBusSPN.SPNCargoAmbientTemperature,TJBusSPN.SPNFuelLevel1, TJBusSPN.SPNFuelLevel2, TJBusSPN.SPNFCFuelLevel, TJBusSPN.SPNFCFuelTheft, TJBusSPN.SPNFCFuelTheftSignal };
                // Two entries, trip then total. Their high-resolution counterparts belong to the
                // separate PGNVDHR case, so asking for one group never returns the other's
                // members.
                case TJBusPGN.PGNVD:
                    return new TJBusSPN[] { TJBusSPN.SPNTripDistance, TJBusSPN.SPNTotalVehicleDistance };
                // Ten entries. SPNPowerTakeoffOilTemperature, SPNPowerTakeoffSpeed and
                // SPNPowerTakeoffSetSpeed come first. They are followed by two remote switch
                // members and five power-takeoff switch members ending with the enable switch.
                case TJBusPGN.PGNPTO:
                    return new TJBusSPN[] { TJBusSPN.SPNPowerTakeoffOilTemperature, TJBusSPN.SPNPowerTakeoffSpeed, TJBusSPN.SPNPowerTakeoffSetSpeed, TJBusSPN.SPNRemotePowerTakeoffVariableSpeedControlSwitch, TJBusSPN.SPNRemotePowerTakeoffPreprogrammedSpeedControlSwitch, TJBusSPN.SPNPowerTakeoffAccelerateSwitch, TJBusSPN.SPNPowerTakeoffResumeSwitch, TJBusSPN.SPNPowerTakeoffCoastDecelerateSwitch, TJBusSPN.SPNPowerTakeoffSetSwitch, TJBusSPN.SPNPowerTakeoffEnableSwitch };
                // Seven entries. Three acceleration members in lateral, longitudinal, vertical
                // order are followed by three figure-of-merit members in the same axis order.
                // SPNSupportVariableTransmissionRepetitionRateForAccelerationSensor comes last.
                case TJBusPGN.PGNACCS:
                    return new TJBusSPN[] { TJBusSPN.SPNLateralAccelerationExtendedRange, TJBusSPN.SPNLongitudinalAccelerationExtendedRange, TJBusSPN.SPNVerticalAccelerationExtendedRange, TJBusSPN.SPNLateralAccelerationExtendedRangeFigureOfMerit, TJBusSPN.SPNLongitudinalAccelerationExtendedRangeFigureOfMerit, TJBusSPN.SPNVerticalAccelerationExtendedRangeFigureOfMerit, TJBusSPN.SPNSupportVariableTransmissionRepetitionRateForAccelerationSensor };
                case TJBusPGN.PGNIO:
                    return new TJBusSPN[] { TJBusSPN.SPNTotalIdleHours, TJBusSPN.SPNTotalIdleFuelUsed};
                case TJBusPGN.PGNVH:
                    return new TJBusSPN[] { TJBusSPN.SPNTotalVehicleHours,  TJBusSPN.SPNTotalPowerTakeoffHours };
                // Seventeen entries: brake pedal, retarder selection, ASR, ABS and switch members,
                // ending with three warning-state or operational-state members.
                case TJBusPGN.PGNEBC1:
                    return new TJBusSPN[] { TJBusSPN.SPNBrakePedalPosition, TJBusSPN.SPNEngineRetarderSelection, TJBusSPN.SPNASREngineControlActive, TJBusSPN.SPNASRBrakeControlActive, TJBusSPN.SPNAntiLockBrakingActive, TJBusSPN.SPNABSOffroadSwitch, TJBusSPN.SPNASROffroadSwitch, TJBusSPN.SPNASRHillHolderSwitch, TJBusSPN.SPNRemoteAcceleratorEnableSwitch, TJBusSPN.SPNAuxiliaryEngineShutdownSwitch, TJBusSPN.SPNEngineDerateSwitch, TJBusSPN.SPNAcceleratorInterlockSwitch, TJBusSPN.SPNEBSBrakeSwitch, TJBusSPN.SPNTractionControlOverrideSwitch, TJBusSPN.SPNABSEBSAmberWarningState, TJBusSPN.SPNEBSRedWarningState, TJBusSPN.SPNABSFullyOperational };
                case TJBusPGN.PGNETC2:
                    return new TJBusSPN[] {  TJBusSPN.SPNCurrentGear, TJBusSPN.SPNSelectedGear, TJBusSPN.SPNActualGearRatio, TJBusSPN.SPNTransmissionRangeSelected, TJBusSPN.SPNTransmissionRangeAttained };
                case TJBusPGN.PGNTSI:
                    return new TJBusSPN[] { TJBusSPN.SPNTripSuddenDecelerations };
                // Six entries: steering wheel angle, yaw rate, lateral and longitudinal
                // acceleration, then the turn counter and the sensor type.
                case TJBusPGN.PGNVDC2:
                    return new TJBusSPN[] { TJBusSPN.SPNSteeringWheelAngle, TJBusSPN.SPNYawRate, TJBusSPN.SPNLateralAcceleration, TJBusSPN.SPNLongitudinalAcceleration, TJBusSPN.SPNSteeringWheelTurnCounter, TJBusSPN.SPNSteeringWheelAngleSensorType };
                // Seventeen light members: running and head lights, fog, beacon, turn, backup and
                // stop lights, then implement and tractor clearance and marker lights, ending with
                // SPNRearFogLights.
                case TJBusPGN.PGNLD:
                    return new TJBusSPN[] {  TJBusSPN.SPNRunningLight, TJBusSPN.SPNAlternateBeamHeadLightData, TJBusSPN.SPNLowBeamHeadLightData, TJBusSPN.SPNHighBeamHeadLightData, TJBusSPN.SPNTractorFrontFogLights, TJBusSPN.SPNRotatingBeaconLight, TJBusSPN.SPNRightTurnSignalLights, TJBusSPN.SPNLeftTurnSignalLights, TJBusSPN.SPNBackupLightAndAlarmHorn, TJBusSPN.SPNCenterStopLight, TJBusSPN.SPNRightStopLight, TJBusSPN.SPNLeftStopLight, TJBusSPN.SPNImplementClearanceLight, TJBusSPN.SPNTractorClearanceLight, TJBusSPN.SPNImplementMarkerLight, TJBusSPN.SPNTractorMarkerLight, TJBusSPN.SPNRearFogLights };
                case TJBusPGN.PGNCM1:
                    return new TJBusSPN[] {  TJBusSPN.SPNSeatBeltSwitch };
                case TJBusPGN.PGNOWW:
                    return new TJBusSPN[] { TJBusSPN.SPNFrontOperatorWiperSwitch };
                case TJBusPGN.PGNOEL:
                    return new TJBusSPN[] { TJBusSPN.SPNMainLightSwitch, TJBusSPN.SPNWorkLightSwitch, TJBusSPN.SPNHighLowBeamSwitch, TJBusSPN.SPNHazardLightSwitch, TJBusSPN.SPNTurnSignalSwitch };
                // Eight entries. SPNFrontAxleSpeed is first. Six relative wheel speeds follow,
                // left then right for the front axle, rear axle 1 and rear axle 2.
                // SPNFCWheelBasedLateralAcceleration is last.
                case TJBusPGN.PGNEBC2:
                    return new TJBusSPN[] { TJBusSPN.SPNFrontAxleSpeed, TJBusSPN.SPNRelativeSpeedFrontAxleLeftWheel, TJBusSPN.SPNRelativeSpeedFrontAxleRightWheel, TJBusSPN.SPNRelativeSpeedRearAxle1LeftWheel, TJBusSPN.SPNRelativeSpeedRearAxle1RightWheel, TJBusSPN.SPNRelativeSpeedRearAxle2LeftWheel, TJBusSPN.SPNRelativeSpeedRearAxle2RightWheel, TJBusSPN.SPNFCWheelBasedLateralAcceleration };
                case TJBusPGN.PGNTF1:
                    return new TJBusSPN[] {  TJBusSPN.SPNClutchPressure, TJBusSPN.SPNTransmissionOilLevel, TJBusSPN.SPNTransmissionFilterDifferentialPressure, TJBusSPN.SPNTransmissionOilPressure, TJBusSPN.SPNTransmission1OilTemperature };
                // Nine entries. The output shaft speed sits fourth and the input shaft speed
                // eighth. SPNFCETC1Count closes the list.
                case TJBusPGN.PGNETC1:
                    return new TJBusSPN[] { TJBusSPN.SPNDrivelineEngaged, TJBusSPN.SPNTorqueConverterLockupEngaged, TJBusSPN.SPNShiftInProcess, TJBusSPN.SPNTransmissionOutputShaftSpeed, TJBusSPN.SPNPercentClutchSlip, TJBusSPN.SPNMomentaryEngineOverspeedEnable, TJBusSPN.SPNProgressiveShiftDisable, TJBusSPN.SPNTransmissionInputShaftSpeed, TJBusSPN.SPNFCETC1Count };
                // Twelve entries. Eleven members without the prefix come first, including the
                // retarder's controlling source address. SPNFCERC1Count is last.
                case TJBusPGN.PGNERC1:
                    return new TJBusSPN[] { TJBusSPN.SPNRetarderTorqueMode, TJBusSPN.SPNRetarderEnableBrakeAssistSwitch, TJBusSPN.SPNRetarderEnableShiftAssistSwitch, TJBusSPN.SPNActualRetarderPercentTorque, TJBusSPN.SPNIntendedRetarderPercentTorque, TJBusSPN.SPNEngineCoolantLoadIncrease,TJBusSPN.SPNRetarderRequestingBrakeLight, TJBusSPN.SPNSourceAddressofControllingDeviceforRetarderControl, TJBusSPN.SPNDriversDemandRetarderPercentTorque, TJBusSPN.SPNRetarderSelectionNonEngine, TJBusSPN.SPNActualMaximumAvailableRetarderPercentTorque,TJBusSPN.SPNFCERC1Count };
                case TJBusPGN.PGNBT1: //Battery Temperature
                    return new TJBusSPN[] {  TJBusSPN.SPNBattery1Temperature, TJBusSPN.SPNBattery2Temperature };
                case TJBusPGN.PGNB: //Brake GroundVehicle Message #1 
                    return new TJBusSPN[] {  TJBusSPN.SPNBrakeApplicationPressure, TJBusSPN.SPNBrakePrimaryPressure, TJBusSPN.SPNBrakeSecondaryPressure, TJBusSPN.SPNParkingBrakeActuator  };
                case TJBusPGN.PGNTP3: //Tire PressureControl # 3 - Message
                    return new TJBusSPN[] { TJBusSPN.SPNTrailer1TirePressure, TJBusSPN.SPNDriveChannelTirePressure, TJBusSPN.SPNSteerChannelTirePressure };
                case TJBusPGN.PGNTTI2: //Trip Time Information #2
                    return new TJBusSPN[] { TJBusSPN.SPNTripCruiseTime, TJBusSPN.SPNTripPTOTime, TJBusSPN.SPNTripEngineRunningTime, TJBusSPN.SPNTripIdleTime, TJBusSPN.SPNTripAirCompressorOnTime };
                case TJBusPGN.PGNFD: //Fan Drive
                    return new TJBusSPN[] { TJBusSPN.SPNEstimatedPercentFanSpeed, TJBusSPN.SPNFanDriveState, TJBusSPN.SPNFanSpeed };
                // Four wheel speeds in the order front left, front right, rear left, rear right.
                case TJBusPGN.PGNHRW:// High Resolution Wheel Speed
                    return new TJBusSPN[] { TJBusSPN.SPNFrontAxleLeftWheelSpeed, TJBusSPN.SPNFrontAxleRightWheelSpeed, TJBusSPN.SPNRearAxleLeftWheelSpeed, TJBusSPN.SPNRearAxleRightWheelSpeed };
                case TJBusPGN.PGNVF://Vehicle Hydraulics
                    return new TJBusSPN[] { TJBusSPN.SPNHydraulicTemperature, TJBusSPN.SPNHydraulicOilFilterRestrictionSwitch, TJBusSPN.SPNWinchOilPressureSwitch, TJBusSPN.SPNHydraulicOilLevel };
                case TJBusPGN.PGNRF:
                    return new TJBusSPN[] { TJBusSPN.SPNHydraulicRetarderPressure, TJBusSPN.SPNHydraulicRetarderOilTemperature };
                // Sixteen entries. Five shift, lockup, driveline, clutch-slip and gear request
                // members come first. Seven SPNDisengageDifferentialLockRequest members follow.
                // SPNTransmissionMode1 through SPNTransmissionMode4 close the list.
                case TJBusPGN.PGNTC1: //Transmission Commands
                    return new TJBusSPN[] { TJBusSPN.SPNGearShiftInhibitRequest, TJBusSPN.SPNTorqueConverterLockupDisableRequest, TJBusSPN.SPNDisengageDrivelineRequest, TJBusSPN.SPNRequestedPercentClutchSlip, TJBusSPN.SPNRequestedGear, TJBusSPN.SPNDisengageDifferentialLockRequestFrontAxle1, TJBusSPN.SPNDisengageDifferentialLockRequestFrontAxle2, TJBusSPN.SPNDisengageDifferentialLockRequestRearAxle1, TJBusSPN.SPNDisengageDifferentialLockRequestRearAxle2, TJBusSPN.SPNDisengageDifferentialLockRequestCentral, TJBusSPN.SPNDisengageDifferentialLockRequestCentralFront,TJBusSPN.SPNDisengageDifferentialLockRequestCentralRear, TJBusSPN.SPNTransmissionMode1, TJBusSPN.SPNTransmissionMode2, TJBusSPN.SPNTransmissionMode3, TJBusSPN.SPNTransmissionMode4};
                // Fifteen entries. Eight members without the prefix run from SPNTireLocation to
                // SPNTirePressureThresholdDetection. Seven SPNFC members follow, ending with
                // SPNFCTirePressureInfo.
                case TJBusPGN.PGNTIRE: // Tire Condition message
                    return new TJBusSPN[] { TJBusSPN.SPNTireLocation, TJBusSPN.SPNTirePressure, TJBusSPN.SPNTireTemperature, TJBusSPN.SPNCTIWheelSensorStatus, TJBusSPN.SPNCTITireStatus, TJBusSPN.SPNCTIWheelEndElectricalFault, TJBusSPN.SPNTireAirLeakageRate,TJBusSPN.SPNTirePressureThresholdDetection, TJBusSPN.SPNFCLectronixCTITireTemperatureStatus, TJBusSPN.SPNFCTirePressureGeneralAlarm, TJBusSPN.SPNFCTirePressureCriticalAlarm, TJBusSPN.SPNFCTirePressureGeneralAlarmString, TJBusSPN.SPNFCTirePressureCriticalAlarmString, TJBusSPN.SPNFCTirePressureStatusString, TJBusSPN.SPNFCTirePressureInfo };
                case TJBusPGN.PGNCBI:
                    return new TJBusSPN[] { TJBusSPN.SPNTotalCompressionBrakeDistance, TJBusSPN.SPNTripCompressionBrakeDistance, TJBusSPN.SPNTripServiceBrakeDistance, TJBusSPN.SPNTripServiceBrakeApplications };
                case TJBusPGN.PGNLF:
                    return new TJBusSPN[] { TJBusSPN.SPNTripMaximumEngineSpeed, TJBusSPN.SPNTripAverageEngineSpeed, TJBusSPN.SPNTripDriveAverageLoadFactor, TJBusSPN.SPNTotalDriveAverageLoadFactor, TJBusSPN.SPNTotalEngineCruiseTime };
                case TJBusPGN.PGNLFI://Load Factor Information
                    return new TJBusSPN[] { TJBusSPN.SPNTotalEnginePTOFuelUsed, TJBusSPN.SPNTripAverageFuelRate };
                // Six fuel members. The PGNGTFI case further down returns the natural-gas versions
                // of these same six, in the same order.
                case TJBusPGN.PGNLTFI://Load, Trip and Fuel Information
                    return new TJBusSPN[] { TJBusSPN.SPNTripDriveFuelUsed, TJBusSPN.SPNTripPTOMovingFuelUsed, TJBusSPN.SPNTripPTONonmovingFuelUsed, TJBusSPN.SPNTripVehicleIdleFuelUsed, TJBusSPN.SPNTripCruiseFuelUsed, TJBusSPN.SPNTripDriveFuelEconomy };
                case TJBusPGN.PGNTDI:// Trip Distance Information
                    return new TJBusSPN[] { TJBusSPN.SPNTripDistanceonRoadSpeedGoverning, TJBusSPN.SPNTripGearDownDistance, TJBusSPN.SPNTripDistanceinTopGear };
                case TJBusPGN.PGNTFI://Trip Fan Information
                    return new TJBusSPN[] { TJBusSPN.SPNTripFanOnTime, TJBusSPN.SPNTripFanOnTimeDuettotheEngineSystem, TJBusSPN.SPNTripFanOnTimeDuetoaManualSwitch, TJBusSPN.SPNTripFanOnTimeDuetotheACSystem };
                // Two entries, total before trip. This is the reverse of the trip-then-total order
                // used by the PGNVD case.
                case TJBusPGN.PGNVDHR://High Resolution Vehicle Distance
                    return new TJBusSPN[] { TJBusSPN.SPNHighResolutionTotalVehicleDistance, TJBusSPN.SPNHighResolutionTripDistance };
                case TJBusPGN.PGNGTFI:// Gaseous Trip Fuel Information
                    return new TJBusSPN[] { TJBusSPN.SPNTripDriveFuelUsedNaturalGas, TJBusSPN.SPNTripPTOMovingFuelUsedNaturalGas, TJBusSPN.SPNTripPTONonmovingFuelUsedNaturalGas, TJBusSPN.SPNTripVehicleIdleFuelUsedNaturalGas, TJBusSPN.SPNTripCruiseFuelUsedNaturalGas, TJBusSPN.SPNTripDriveFuelEconomyNaturalGas };
                // Two entries, trip before total, matching the order the PGNLFC and PGNHRLFC cases
                // use for their trip and total fuel members.
                case TJBusPGN.PGNGFC:
                    return new TJBusSPN[] { TJBusSPN.SPNTripFuelNaturalGasX, TJBusSPN.SPNTotalFuelUsedNaturalGasX };
                case TJBusPGN.PGNAF2:
                    return new TJBusSPN[] { TJBusSPN.SPNGaseousFuelCorrectionFactor };
                // Three entries. SPNFuelSpecificGravity comes first. The other two are the
                // natural-gas forms of the two members the PGNLFI case returns, in the same order.
                case TJBusPGN.PGNGFI1:// Gaseous Fuel Information - 1
                    return new TJBusSPN[] { TJBusSPN.SPNFuelSpecificGravity, TJBusSPN.SPNTotalEnginePTOFuelUsedNaturalGas, TJBusSPN.SPNTripAverageFuelRateNaturalGas };
                case TJBusPGN.PGNEI:
                    return new TJBusSPN[] { TJBusSPN.SPNMassFlowNaturalGas, TJBusSPN.SPNPrefilterOilPressure, TJBusSPN.SPNEngineExhaustGasPressure, TJBusSPN.SPNRackPosition, TJBusSPN.SPNInstantaneousEstimatedBrakePower };
                // Ten entries. Nine members without the prefix describe the forward vehicle, the
                // set speed and distance, road curvature and the warning signals. One SPNFC member
                // comes last.
                case TJBusPGN.PGNACC1://Adaptive Cruise Control
                    return new TJBusSPN[] { TJBusSPN.SPNSpeedofForwardVehicle, TJBusSPN.SPNDistancetoForwardVehicle, TJBusSPN.SPNAdaptiveCruiseControlSetSpeed, TJBusSPN.SPNAdaptiveCruiseControlMode, TJBusSPN.SPNAdaptiveCruiseControlSetDistanceMode, TJBusSPN.SPNRoadCurvature, TJBusSPN.SPNAdaptiveCruiseControlTargetDetected, TJBusSPN.SPNAdaptiveCruiseControlSystemShutoffWarning, TJBusSPN.SPNAdaptiveCruiseControlDistanceAlertSignal, TJBusSPN.SPNFCMobileyeForwardCollisionWarningAlertSignalandTamperAlert };
                // Seven entries: four lane-departure members, left before right, followed by three
                // SPNFC indicator members.
                case TJBusPGN.PGNFLI1:
                    return new TJBusSPN[] { TJBusSPN.SPNLaneDepartureLeft, TJBusSPN.SPNLaneDepartureRight, TJBusSPN.SPNLaneDepartureImminentLeftSide, TJBusSPN.SPNLaneDepartureImminentRightSide, TJBusSPN.SPNFCMobileyeForwardCollisionWarningIndicator,TJBusSPN.SPNFCMobileyeHeadwayMonitoringWarningIndicator,TJBusSPN.SPNFCMobileyePedestrianCollisionWarningIndicator };
                // Sixteen entries. Three lane-tracking and indication members without the prefix
                // come first, then thirteen SPNFC members. The list ends with an error-code member
                // and its validity flag.
                case TJBusPGN.PGNFLI2:
                    return new TJBusSPN[] { TJBusSPN.SPNLaneTrackingStatusRightSide, TJBusSPN.SPNLaneTrackingStatusLeftSide, TJBusSPN.SPNLaneDepartureIndicationEnableStatus, TJBusSPN.SPNFCMobileyeHeadwayWarningLevel,TJBusSPN.SPNFCMobileyeNightTimeIndicator, TJBusSPN.SPNFCMobileyeDuskTimeIndicator ,TJBusSPN.SPNFCMobileyeSoundType,TJBusSPN.SPNFCMobileyeFailsafe, TJBusSPN.SPNFCMobileyeMaintenance, TJBusSPN.SPNFCMobileyeStopped, TJBusSPN.SPNFCMobileyePedestrianInDangerZone, TJBusSPN.SPNFCMobileyePedestrianCollisionWarning, TJBusSPN.SPNFCMobileyeHeadwayMeasurement, TJBusSPN.SPNFCMobileyeHeadwayValid, TJBusSPN.SPNFCMobileyeErrorCode, TJBusSPN.SPNFCMobileyeErrorValid };
                // Seven entries. SPNReferenceTireLocation and SPNTireReferencePressure are first,
                // followed by five SPNFC members.
                case TJBusPGN.PGNTPRI:// Tire Pressure Reference Information
                    return new TJBusSPN[] {TJBusSPN.SPNReferenceTireLocation, TJBusSPN.SPNTireReferencePressure, TJBusSPN.SPNFCLectronixCurrentTirePressure, TJBusSPN.SPNFCLectronixAgeTireInfo, TJBusSPN.SPNFCLectronixRFDiagInfo, TJBusSPN.SPNFCLectronixPacketInfo, TJBusSPN.SPNFCLectronixSensorSN };
                // Two entries in the same trip-then-total order as the PGNLFC case. Unlike that
                // case, it does not add a calculated fuel level.
                case TJBusPGN.PGNHRLFC://High Resolution Trip/Total Engine Fuel used
                    return new TJBusSPN[] { TJBusSPN.SPNHighResolutionEngineTripFuel, TJBusSPN.SPNHighResolutionEngineTotalFuelUsed };
                case TJBusPGN.PGNDM26:
                    return new TJBusSPN[] { TJBusSPN.SPNEngineRunTime };
                case TJBusPGN.PGNRBI:
                    return new TJBusSPN[] { TJBusSPN.SPNEngineOperationTimeSinceRebuild };
                // One entry, SPNPGNRequested. It is the only SPN for this group.
                case TJBusPGN.PGNRQST:
                    return new TJBusSPN[] { TJBusSPN.SPNPGNRequested };
                // One entry, SPNLongMessage, so this group maps to a single parameter like the
                // request case above.
                case TJBusPGN.PGNTPCM:
                    return new TJBusSPN[] { TJBusSPN.SPNLongMessage };
                // Twenty-five entries. Raw latitude, longitude, altitude and speed members appear
                // early, and the non-raw latitude, longitude, altitude and speed members come
                // later. These position members differ from the SPNLatitude and SPNLongitude
                // returned by the PGNVP case.
                case TJBusPGN.PGNGalleDorGPS:
                    return new TJBusSPN[] { TJBusSPN.SPNFCGPSGGA, TJBusSPN.SPNFCGPSFixTime, TJBusSPN.SPNFCGPSRawLatitude, TJBusSPN.SPNFCGPSRawLongitude, TJBusSPN.SPNFCGPSRawAltitude, TJBusSPN.SPNFCGPSFixQuality, TJBusSPN.SPNFCGPSNumberOfSatellites, TJBusSPN.SPNGCGPSHorizontalDilution, TJBusSPN.SPNFCGPSRMC, TJBusSPN.SPNFCGPSFixDate, TJBusSPN.SPNFCGPSFixDateTime, TJBusSPN.SPNFCGPSStatus, TJBusSPN.SPNFCGPSRawSpeed, TJBusSPN.SPNFCGPSTrackAngle, TJBusSPN.SPNFCGPSLatitude, TJBusSPN.SPNFCGPSLongitude, TJBusSPN.SPNFCGPSAltitude, TJBusSPN.SPNFCGPSSpeed, TJBusSPN.SPNFCGPSLongitudinalAcceleration, TJBusSPN.SPNFCGPSLateralAcceleration, TJBusSPN.SPNFCGPSGrade, TJBusSPN.SPNFCGPSDistance, TJBusSPN.SPNFCGPSYawRate, TJBusSPN.SPNFCGPSDaylight, TJBusSPN.SPNFCGPSOdometer };
                // Reached by every value without a case, including numbers that are not TJBusPGN
                // members at all. The empty array lets callers treat such a group as carrying no
                // parameters rather than handling an exception or a null.
                default: return new TJBusSPN[] { };
            }
        }
    }
}
