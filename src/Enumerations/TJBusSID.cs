/*
 * Turns a pair of message ID (MID) and system ID (SID) into a readable name. The top-level Name
 * first checks whether the SID falls in the band 151 to 255. If it does, the SID is looked up in
 * the standardized table whatever the MID is. Otherwise the MID is cast to TJBusMID and picks one
 * family table, and a MID matching no case gets a "Generic System ID" string. Each family is a
 * nested static class that pairs a ushort-backed TID enum with a Name helper, which returns the
 * member's identifier when the value is defined and the number as text when it is not.
 */
using System;
using System.Linq;

namespace GalleDor.Enumerations
{
    /// <summary>
    /// Holds no mutable fields, so every lookup depends only on its arguments. Name(ushort, ushort)
    /// dispatches between tables, and each nested family's Name can also be called directly by a
    /// caller that already knows which table applies.
    /// </summary>
    internal static class TJBusSID
    {
        // J1939 22
        // Some SIDs have clear standardized meanings
        private const ushort LowStandardizedSID = 151;
        /// <summary>
        /// Inclusive upper bound. A ushort SID can go up to 65535, and anything above 255 is not
        /// standardized, so it goes through the MID switch. Every family table stops well below
        /// 151, so such a value comes back as plain number text; for example, Name(engine MID, 300)
        /// returns the text of 300.
        /// </summary>
        private const ushort HighStandardizedSID = 255;
        private static string UnknownSIDName(ushort aValue) => "Unknown System ID " + USCulture.USInfo.ToString(aValue);    // return strings for undefined SIDs
        /// <summary>
        /// Called from the default branch of Name for MIDs that match no case. The result is the
        /// prefix followed by the SID formatted through USCulture.USInfo; for example, SID 42 under
        /// an unmatched MID gives "Generic System ID " followed by the text of 42.
        /// </summary>
        private static string GenericSIDName(ushort aValue) => "Generic System ID " + USCulture.USInfo.ToString(aValue);    // return strings for undefined SIDs
        // Main SID lookup function
        public static string Name(ushort aMID, ushort aSID)
        {
            // The range test must run before the switch. If it ran after, a SID such as 212 would
            // reach a family table that has no member that high and would come back as bare
            // digits. As written, Name(any MID, 212) returns "Standardized
            // SIDSensorSupplyVoltage1".
            if (aSID >= LowStandardizedSID && aSID <= HighStandardizedSID)  // standardized SIDs
                return "Standardized " + TStandardized.Name(aSID);
            // organize SIDs from all MIDs into 1 of 
            // ECU/MID families.
            switch ((TJBusMID)aMID)
            {
                // Six MIDs, the power unit and trailers one to five, share one brake table. A
                // given SID therefore gets the same name whichever of them reported it, and the
                // returned string does not say which unit that was.
                case TJBusMID.MIDBrakesPowerUnit:
                case TJBusMID.MIDBrakesTrailer1:
                case TJBusMID.MIDBrakesTrailer2:
                case TJBusMID.MIDBrakesTrailer3:
                case TJBusMID.MIDBrakesTrailer4:
                case TJBusMID.MIDBrakesTrailer5:
                    // Brake SIDs outside 0 to 97 that are still below 151 come back from TBrake as
                    // bare digits, for example "120".
                    return TBrake.Name(aSID);

                // Two MIDs share the climate table, so their SIDs 0 to 29 map to the same names.
                case TJBusMID.MIDCabClimateControl:
                case TJBusMID.MIDEnvironmentMonitorUnit:
                    return TCabClimateControl.Name(aSID);

                // The collision avoidance MID has its own twelve-entry table; SIDs 13 to 150
                // return digits.
                case TJBusMID.MIDCollisionAvoidanceSystems:
                    return TCollisionAvoidanceRadar.Name(aSID);

                // The driveline retarder table reuses names that TTransmission also holds, but at
                // other numbers. SIDRetarderEnableSolenoidValve is 1 here and 10 in the
                // transmission table, so the MID alone decides which meaning a SID has.
                case TJBusMID.MIDDrivelineRetarder:
                    return TDriveLineRetarder.Name(aSID);
                
                // All six engine MIDs share TEngine, which names every value from 0 to 150, so an
                // engine MID never yields bare digits for a SID below 256.
                case TJBusMID.MIDEngine1:
                case TJBusMID.MIDEngine2:
                case TJBusMID.MIDEngine3:
                case TJBusMID.MIDEngine4:
                case TJBusMID.MIDEngine5:
                case TJBusMID.MIDEngine6:
                    return TEngine.Name(aSID);
                
                // This table holds only 0 and 1, so most SIDs for this MID return their number as
                // text.
                case TJBusMID.MIDForwardRoadImageProcessor:
                    return TForwardRoadImageProcessor.Name(aSID);
                        
                // The fuel system MID uses its own table rather than TEngine. The two agree on
                // SIDs 0 to 25 but differ from 26 upward, so sending this MID to TEngine would
                // change names such as SID 27.
                case TJBusMID.MIDFuelSystem:
                    return TFuelSystem.Name(aSID);
                
                // Both instrument cluster MIDs share the 0 to 24 panel table.
                case TJBusMID.MIDInstrumentCluster:
                case TJBusMID.MIDInstrumentCluster2:
                    return TInstrumentPanel.Name(aSID);
                
                // The particulate trap table runs 0 to 17; higher SIDs below 151 return digits.
                case TJBusMID.MIDParticulateTrapSystem:
                    return TParticulateTrapSystem.Name(aSID);
                
                // The refrigerant management MID maps to a nine-entry table, values 0 to 8.
                case TJBusMID.MIDRefrigerantManagementProtectionandDiagnostics:
                    return TRefrigerantManagementSystem.Name(aSID);
                
                // The safety restraint MID maps to the 0 to 15 restraint table.
                case TJBusMID.MIDSafetyRestraintSystem:
                    return TSafetyRestraintSystem.Name(aSID);
                
                // The power unit and three trailer suspension MIDs share one table, in the same
                // way the brake MIDs do.
                case TJBusMID.MIDSuspensionPowerUnit:
                case TJBusMID.MIDSuspensionTrailer1:
                case TJBusMID.MIDSuspensionTrailer2:
                case TJBusMID.MIDSuspensionTrailer3:
                    return TSuspension.Name(aSID);
                
                // The power unit and three trailer tire MIDs share the tire table, which runs 0 to
                // 65.
                case TJBusMID.MIDTiresPowerUnit:
                case TJBusMID.MIDTiresTrailer1:
                case TJBusMID.MIDTiresTrailer2:
                case TJBusMID.MIDTiresTrailer3:
                    return TTire.Name(aSID);

                // Tractor-mounted and trailer-mounted bridge MIDs share one table, so the name
                // does not show which side reported.
                case TJBusMID.MIDTractorTrailerBridgeTractorMounted:
                case TJBusMID.MIDTractorTrailerBridgeTrailerMounted:
                    return TTractorTrailerBridge.Name(aSID);

                // A single transmission MID uses the 0 to 64 transmission table.
                case TJBusMID.MIDTransmission:
                    return TTransmission.Name(aSID);

                // The vehicle management table is small (0 to 12), and its names overlap TEngine's
                // at other numbers.
                case TJBusMID.MIDVehicleManagementSystem:
                    return TVehicleManagementSystem.Name(aSID);

                // Two MIDs share the navigation table of five entries.
                case TJBusMID.MIDVehicleNavigationUnit:
                case TJBusMID.MIDVehicleLocationUnitDifferentialCorrection:
                    return TVehicleNavigation.Name(aSID);

                // The security table has three entries, 0 to 2.
                case TJBusMID.MIDVehicleSecurity:
                    return TVehicleSecurity.Name(aSID);

                // The sensors-to-data-converter MID maps to TVehicleSensorsDataConvertor, values 0
                // to 30.
                case TJBusMID.MIDVehicleSensorstoDataConverter:
                    return TVehicleSensorsDataConvertor.Name(aSID);

                // Reached for any MID not listed above, whatever the SID is, as long as the SID
                // was below 151 or above 255.
                default:
                    return GenericSIDName(aSID);
            }
        }

        /// <summary>
        /// Names the band 151 to 255, and every value in that band is a member. Through the gate in
        /// Name, this table therefore always returns an identifier and never bare digits.
        /// </summary>
        internal static class TStandardized
        {
            /// <summary>
            /// Enum.IsDefined requires the boxed value to have the enum's underlying type and
            /// throws ArgumentException on a mismatch. That is why aValue and TID are both ushort;
            /// passing an int here would throw rather than return false. Enum.GetName then yields
            /// the member identifier, for example 151 gives "SIDSystemDiagnosticCode1".
            /// </summary>
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID), aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID), aValue);

            internal enum TID : ushort
            {
                /// <summary>
                /// Five system diagnostic codes occupy 151 to 155, and their suffix equals the
                /// value minus 150.
                /// </summary>
                SIDSystemDiagnosticCode1 = 151,
                SIDSystemDiagnosticCode2 = 152,
                SIDSystemDiagnosticCode3 = 153,
                SIDSystemDiagnosticCode4 = 154,
                SIDSystemDiagnosticCode5 = 155,
                /// <summary>
                /// Each reserved value from 156 to 206 is spelled out with its own member. This
                /// keeps IsDefined true across the whole band and puts the number into the returned
                /// name, such as "SIDReserved180".
                /// </summary>
                SIDReserved156 = 156,
                SIDReserved157 = 157,
                SIDReserved158 = 158,
                SIDReserved159 = 159,
                SIDReserved160 = 160,
                SIDReserved161 = 161,
                SIDReserved162 = 162,
                SIDReserved163 = 163,
                SIDReserved164 = 164,
                SIDReserved165 = 165,
                SIDReserved166 = 166,
                SIDReserved167 = 167,
                SIDReserved168 = 168,
                SIDReserved169 = 169,
                SIDReserved170 = 170,
                SIDReserved171 = 171,
                SIDReserved172 = 172,
                SIDReserved173 = 173,
                SIDReserved174 = 174,
                SIDReserved175 = 175,
                SIDReserved176 = 176,
                SIDReserved177 = 177,
                SIDReserved178 = 178,
                SIDReserved179 = 179,
                SIDReserved180 = 180,
                SIDReserved181 = 181,
                SIDReserved182 = 182,
                SIDReserved183 = 183,
                SIDReserved184 = 184,
                SIDReserved185 = 185,
                SIDReserved186 = 186,
                SIDReserved187 = 187,
                SIDReserved188 = 188,
                SIDReserved189 = 189,
                SIDReserved190 = 190,
                SIDReserved191 = 191,
                SIDReserved192 = 192,
                SIDReserved193 = 193,
                SIDReserved194 = 194,
                SIDReserved195 = 195,
                SIDReserved196 = 196,
                SIDReserved197 = 197,
                SIDReserved198 = 198,
                SIDReserved199 = 199,
                SIDReserved200 = 200,
                SIDReserved201 = 201,
                SIDReserved202 = 202,
                SIDReserved203 = 203,
                SIDReserved204 = 204,
                SIDReserved205 = 205,
                SIDReserved206 = 206,

                /// <summary>
                /// Named standardized components run from 207 to 254 without gaps.
                /// </summary>
                SIDBattery1Temperature = 207,
                SIDBattery2Temperature = 208,
                SIDStartEnableDevice2 = 209,
                SIDOilTemperatureSensor = 210,
                SIDSensorSupplyVoltage2 = 211,
                SIDSensorSupplyVoltage1 = 212,
                SIDPLCDataLink = 213,
                SIDECUBackupBattery = 214,
                SIDCabInteriorTemperatureThermostat = 215,
                SIDOtherECUsHaveReportedFaultCodesAffectingOperation = 216,
                SIDAntitheftStartInhibitPasswordValidIndicator = 217,
                SIDECMMainRelay = 218,
                SIDStartSignalIndicator = 219,
                SIDElectronicTractorTrailerInterfaceISO11992 = 220,
                SIDInternalSensorVoltageSupply = 221,
                SIDProtectLamp = 222,
                SIDAmbientLightSensor = 223,
                SIDAudibleAlarm = 224,
                SIDGreenLamp = 225,
                SIDTransmissionNeutralSwitch = 226,
                SIDAuxiliaryAnalogInput1 = 227,
                SIDHighSideRefrigerantPressureSwitch = 228,
                SIDKickdownSwitch = 229,
                SIDIdleValidationSwitch = 230,
                SIDSAEJ1939DataLink = 231,
                SID5VoltsDCSupply = 232,
                SIDController2 = 233,
                SIDParkingBrakeOnActuator = 234,
                SIDParkingBrakeOffActuator = 235,
                SIDPowerConnectDevice = 236,
                SIDStartEnableDevice = 237,
                SIDDiagnosticLampRed = 238,
                SIDDiagnosticLightAmber = 239,
                SIDProgramMemory = 240,
                SIDSetasideforSystemsDiagnostics = 241,
                SIDCruiseControlResumeSwitch = 242,
                SIDCruiseControlSetSwitch = 243,
                SIDCruiseControlEnableSwitch = 244,
                SIDClutchPedalSwitch1 = 245,
                SIDBrakePedalSwitch1 = 246,
                SIDBrakePedalSwitch2 = 247,
                SIDProprietaryDataLink = 248,
                SIDSAEJ1922DataLink = 249,
                SIDSAEJ1708J1587DataLink = 250,
                SIDPowerSupply = 251,
                SIDCalibrationModule = 252,
                SIDCalibrationMemory = 253,
                SIDController1 = 254,
                /// <summary>
                /// The top of the band, 255, reuses the identifier SIDReserved that every family
                /// table also uses for 0. The "Standardized " prefix added in Name is what tells
                /// the two results apart.
                /// </summary>
                SIDReserved = 255
            }
        }

        /// <summary>
        /// The engine family table, covering 0 to 150 without gaps.
        /// </summary>
        internal static class TEngine
        {
            /// <summary>
            /// This is the same lookup shape as the other tables. A value of 151 or more cannot
            /// reach here through the dispatcher, but a direct call with such a value returns
            /// digits.
            /// </summary>
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID), aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID), aValue);

            internal enum TID : ushort
            {
                /// <summary>
                /// Value 0 is reserved in every family table.
                /// </summary>
                SIDReserved = 0,
                /// <summary>
                /// Injector cylinders 1 to 16 sit at their own number. Cylinders 17 to 24 are split
                /// across two later blocks, so a cylinder number cannot be turned into a SID by one
                /// offset.
                /// </summary>
                SIDInjectorCylinder1 = 1,
                SIDInjectorCylinder2 = 2,
                SIDInjectorCylinder3 = 3,
                SIDInjectorCylinder4 = 4,
                SIDInjectorCylinder5 = 5,
                SIDInjectorCylinder6 = 6,
                SIDInjectorCylinder7 = 7,
                SIDInjectorCylinder8 = 8,
                SIDInjectorCylinder9 = 9,
                SIDInjectorCylinder10 = 10,
                SIDInjectorCylinder11 = 11,
                SIDInjectorCylinder12 = 12,
                SIDInjectorCylinder13 = 13,
                SIDInjectorCylinder14 = 14,
                SIDInjectorCylinder15 = 15,
                SIDInjectorCylinder16 = 16,
                SIDFuelShutoffValve = 17,
                SIDFuelControlValve = 18,
                SIDThrottleBypassValve = 19,
                SIDTimingActuator = 20,
                SIDEnginePositionSensor = 21,
                SIDTimingSensor = 22,
                SIDRackActuator = 23,
                SIDRackPositionSensor = 24,
                SIDExternalEngineProtectionInput = 25,
                SIDAuxiliaryOutputDeviceDriver1 = 26,
                SIDVariableGeometryTurbochargerActuator1 = 27,
                SIDVariableGeometryTurbochargerActuator2 = 28,
                SIDExternalFuelCommandInput = 29,
                SIDExternalSpeedCommandInput = 30,
                SIDTachometerSignalOutput = 31,
                SIDTurbocharger1WastegateDrive = 32,
                SIDFanClutchOutputDeviceDriver = 33,
                SIDExhaustBackPressureSensor = 34,
                SIDExhaustBackPressureRegulatorSolenoid = 35,
                SIDGlowPlugLamp = 36,
                SIDElectronicDriveUnitPowerRelay = 37,
                SIDGlowPlugRelay = 38,
                SIDEngineStarterMotorRelay = 39,
                SIDAuxiliaryOutputDeviceDriver2 = 40,
                SIDECM8VoltsDCSupply = 41,
                SIDInjectionControlPressureRegulator = 42,
                SIDAutoshiftHighGearActuator = 43,
                SIDAutoshiftLowGearActuator = 44,
                SIDAutoshiftNeutralActuator = 45,
                SIDAutoshiftCommonLowSideReturn = 46,
                /// <summary>
                /// Cylinders 17 to 20 occupy 47 to 50, where the SID equals the cylinder plus 30.
                /// </summary>
                SIDInjectorCylinder17 = 47,
                SIDInjectorCylinder18 = 48,
                SIDInjectorCylinder19 = 49,
                SIDInjectorCylinder20 = 50,
                SIDAuxiliaryOutputDeviceDriver3 = 51,
                SIDAuxiliaryOutputDeviceDriver4 = 52,
                SIDAuxiliaryOutputDeviceDriver5 = 53,
                SIDAuxiliaryOutputDeviceDriver6 = 54,
                SIDAuxiliaryOutputDeviceDriver7 = 55,
                SIDAuxiliaryOutputDeviceDriver8 = 56,
                SIDAuxiliaryPWMDriver1 = 57,
                SIDAuxiliaryPWMDriver2 = 58,
                SIDAuxiliaryPWMDriver3 = 59,
                SIDAuxiliaryPWMDriver4 = 60,
                SIDVariableSwirlSystemValve = 61,
                SIDPrestrokeSensor = 62,
                SIDPrestrokeActuator = 63,
                SIDEngineSpeedSensor2 = 64,
                SIDHeatedOxygenSensor = 65,
                SIDIgnitionControlModeSignal = 66,
                SIDIgnitionControlTimingSignal = 67,
                SIDSecondaryTurboInletPressure = 68,
                SIDAfterCoolerOilCoolerCoolantTemperature = 69,
                SIDInletAirHeaterDriver1 = 70,
                SIDInletAirHeaterDriver2 = 71,
                /// <summary>
                /// Cylinders 21 to 24 occupy 72 to 75, where the SID equals the cylinder plus 51.
                /// </summary>
                SIDInjectorCylinder21 = 72,
                SIDInjectorCylinder22 = 73,
                SIDInjectorCylinder23 = 74,
                SIDInjectorCylinder24 = 75,
                SIDKnockSensor = 76,
                SIDGasMeteringValve = 77,
                SIDFuelSupplyPumpActuator = 78,
                SIDEngineCompressionBrakeOutput1 = 79,
                SIDEngineCompressionBrakeOutput2 = 80,
                SIDEngineExhaustBrakeOutput = 81,
                SIDEngineCompressionBrakeOutput3 = 82,
                SIDFuelControlValve2 = 83,
                SIDTimingActuator2 = 84,
                SIDEngineOilBurnValve = 85,
                SIDEngineOilReplacementValve = 86,
                SIDIdleShutdownVehicleAccessoriesRelayDriver = 87,
                SIDTurbocharger2WastegateDrive = 88,
                SIDAirCompressorActuatorCircuit = 89,
                /// <summary>
                /// Knock sensors for cylinders 1 to 24 follow one offset: cylinder n sits at 89
                /// plus n. Cylinder 12 gives 101, and cylinder 24 gives 113.
                /// </summary>
                SIDEngineCylinder1KnockSensor = 90,
                SIDEngineCylinder2KnockSensor = 91,
                SIDEngineCylinder3KnockSensor = 92,
                SIDEngineCylinder4KnockSensor = 93,
                SIDEngineCylinder5KnockSensor = 94,
                SIDEngineCylinder6KnockSensor = 95,
                SIDEngineCylinder7KnockSensor = 96,
                SIDEngineCylinder8KnockSensor = 97,
                SIDEngineCylinder9KnockSensor = 98,
                SIDEngineCylinder10KnockSensor = 99,
                SIDEngineCylinder11KnockSensor = 100,
                SIDEngineCylinder12KnockSensor = 101,
                SIDEngineCylinder13KnockSensor = 102,
                SIDEngineCylinder14KnockSensor = 103,
                SIDEngineCylinder15KnockSensor = 104,
                SIDEngineCylinder16KnockSensor = 105,
                SIDEngineCylinder17KnockSensor = 106,
                SIDEngineCylinder18KnockSensor = 107,
                SIDEngineCylinder19KnockSensor = 108,
                SIDEngineCylinder20KnockSensor = 109,
                SIDEngineCylinder21KnockSensor = 110,
                SIDEngineCylinder22KnockSensor = 111,
                SIDEngineCylinder23KnockSensor = 112,
                SIDEngineCylinder24KnockSensor = 113,
                SIDMultipleUnitSynchronizationSwitch = 114,
        
                SIDEngineOilChangeInterval = 115,
                SIDEnginewasShutDownHot = 116,
                SIDEnginehasbeenShutDownfromDataLinkInformation = 117,
                SIDInjectorNeedleLiftSensor1 = 118,
                SIDInjectorNeedleLiftSensor2 = 119,
                SIDCoolantSystemThermostat = 120,
                SIDEngineAutomaticStartAlarm = 121,
                SIDEngineAutomaticStartLamp = 122,
                SIDEngineAutomaticStartSafetyInterlockCircuit = 123,
                SIDEngineAutomaticStartFailedEngine = 124,
                SIDFuelHeaterDriverSignal = 125,
                SIDFuelPumpPressurizingAssembly1 = 126,
                SIDFuelPumpPressurizingAssembly2 = 127,
                SIDStarterSolenoidLockoutRelayDriverCircuit = 128,
                /// <summary>
                /// Exhaust port temperatures cover only cylinders 1 to 16: cylinder n sits at 128
                /// plus n, so cylinder 16 gives 144.
                /// </summary>
                SIDCylinder1ExhaustGasPortTemperature = 129,
                SIDCylinder2ExhaustGasPortTemperature = 130,
                SIDCylinder3ExhaustGasPortTemperature = 131,
                SIDCylinder4ExhaustGasPortTemperature = 132,
                SIDCylinder5ExhaustGasPortTemperature = 133,
                SIDCylinder6ExhaustGasPortTemperature = 134,
                SIDCylinder7ExhaustGasPortTemperature = 135,
                SIDCylinder8ExhaustGasPortTemperature = 136,
                SIDCylinder9ExhaustGasPortTemperature = 137,
                SIDCylinder10ExhaustGasPortTemperature = 138,
                SIDCylinder11ExhaustGasPortTemperature = 139,
                SIDCylinder12ExhaustGasPortTemperature = 140,
                SIDCylinder13ExhaustGasPortTemperature = 141,
                SIDCylinder14ExhaustGasPortTemperature = 142,
                SIDCylinder15ExhaustGasPortTemperature = 143,
                SIDCylinder16ExhaustGasPortTemperature = 144,
                SIDAdaptiveCruiseControlMode = 145,
                SIDExhaustGasReCirculationEGRValveMechanism = 146,
                SIDVariableNozzleTurbochargerVNTMechanism = 147,
                SIDEngineCompressionBrakeOutput4 = 148,
                SIDEngineCompressionBrakeOutput5 = 149,
                /// <summary>
                /// 150 is the last engine value and sits directly below LowStandardizedSID.
                /// </summary>
                SIDEngineCompressionBrakeOutput6 = 150
            }
        }
        
        /// <summary>
        /// The transmission family table, covering 0 to 64.
        /// </summary>
        internal static class TTransmission
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID), aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID), aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDC1SolenoidValve = 1,
                SIDC2SolenoidValve = 2,
                SIDC3SolenoidValve = 3,
                SIDC4SolenoidValve = 4,
                SIDC5SolenoidValve = 5,
                SIDC6SolenoidValve = 6,
                SIDLockupSolenoidValve = 7,
                SIDForwardSolenoidValve = 8,
                SIDLowSignalSolenoidValve = 9,
                /// <summary>
                /// Retarder entries 10 to 12, 15 and 31 also appear in TDriveLineRetarder under the
                /// values 1 to 5.
                /// </summary>
                SIDRetarderEnableSolenoidValve = 10,
                SIDRetarderModulationSolenoidValve = 11,
                SIDRetarderResponseSolenoidValve = 12,
                SIDDifferentialLockSolenoidValve = 13,
                SIDEngineTransmissionMatch = 14,
                SIDRetarderModulationRequestSensor = 15,
                SIDNeutralStartOutput = 16,
                SIDTurbineSpeedSensor = 17,
                SIDPrimaryShiftSelector = 18,
                SIDSecondaryShiftSelector = 19,
                SIDSpecialFunctionInputs = 20,
                /// <summary>
                /// Clutch pressure indicators mirror the solenoid valves: clutch Cn's valve is at n
                /// and its indicator at 20 plus n. C3 gives 3 and 23, and lockup gives 7 and 27.
                /// </summary>
                SIDC1ClutchPressureIndicator = 21,
                SIDC2ClutchPressureIndicator = 22,
                SIDC3ClutchPressureIndicator = 23,
                SIDC4ClutchPressureIndicator = 24,
                SIDC5ClutchPressureIndicator = 25,
                SIDC6ClutchPressureIndicator = 26,
                SIDLockupClutchPressureIndicator = 27,
                SIDForwardRangePressureIndicator = 28,
                SIDNeutralRangePressureIndicator = 29,
                SIDReverseRangePressureIndicator = 30,
                SIDRetarderResponseSystemPressureIndicator = 31,
                SIDDifferentialLockClutchPressureIndicator = 32,
                SIDMultiplePressureIndicators = 33,
                SIDReverseSwitch = 34,
                SIDRangeHighActuator = 35,
                SIDRangeLowActuator = 36,
                SIDSplitterDirectActuator = 37,
                SIDSplitterIndirectActuator = 38,
                SIDShiftFingerRailActuator1 = 39,
                SIDShiftFingerGearActuator1 = 40,
                SIDUpshiftRequestSwitch = 41,
                SIDDownshiftRequestSwitch = 42,
                SIDTorqueConverterInterruptActuator = 43,
                SIDTorqueConverterLockupActuator = 44,
                SIDRangeHighIndicator = 45,
                SIDRangeLowIndicator = 46,
                SIDShiftFingerNeutralIndicator = 47,
                SIDShiftFingerEngagementIndicator = 48,
                SIDShiftFingerCenterRailIndicator = 49,
                SIDShiftFingerRailActuator2 = 50,
                SIDShiftFingerGearActuator2 = 51,
                SIDHydraulicSystem = 52,
                SIDDefuelActuator = 53,
                SIDInertiaBrakeActuator = 54,
                SIDClutchActuator = 55,
                SIDAuxiliaryRangeMechanicalSystem = 56,
                SIDShiftConsoleDataLink = 57,
                SIDMainBoxShiftEngagementSystem = 58,
                SIDMainBoxRailSelectionSystem = 59,
                SIDMainBoxShiftNeutralizationSystem = 60,
                SIDAuxiliarySplitterMechanicalSystem = 61,
                SIDTransmissionControllerPowerRelay = 62,
                SIDOutputShaftSpeedSensor = 63,
                SIDThrottlePositionDevice = 64
            }
        }

        /// <summary>
        /// The brake family table, covering 0 to 97.
        /// </summary>
        internal static class TBrake
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID), aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID), aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                /// <summary>
                /// Wheel sensors list left before right, axle by axle. The left side of axle a sits
                /// at 2a minus 1 and the right side one higher, so axle 3 right is 6. Modulation
                /// valves 7 to 12 repeat this order shifted by 6, so axle 2 left is 9.
                /// </summary>
                SIDWheelSensorABSAxle1Left = 1,
                SIDWheelSensorABSAxle1Right = 2,
                SIDWheelSensorABSAxle2Left = 3,
                SIDWheelSensorABSAxle2Right = 4,
                SIDWheelSensorABSAxle3Left = 5,
                SIDWheelSensorABSAxle3Right = 6,
                SIDPressureModulationValveABSAxle1Left = 7,
                SIDPressureModulationValveABSAxle1Right = 8,
                SIDPressureModulationValveABSAxle2Left = 9,
                SIDPressureModulationValveABSAxle2Right = 10,
                SIDPressureModulationValveABSAxle3Left = 11,
                SIDPressureModulationValveABSAxle3Right = 12,
                SIDRetarderControlRelay = 13,
                SIDRelayDiagonal1 = 14,
                SIDRelayDiagonal2 = 15,
                SIDModeSwitchABS = 16,
                SIDModeSwitchASR = 17,
                SIDDIF1ASRValve = 18,
                SIDDIF2ASRValve = 19,
                SIDPneumaticEngineControl = 20,
                SIDElectronicEngineControlServomotor = 21,
                SIDSpeedSignalInput = 22,
                SIDTractorABSWarningLightBulb = 23,
                SIDASRLightBulb = 24,
                SIDWheelSensorABSAxle1Average = 25,
                SIDWheelSensorABSAxle2Average = 26,
                SIDWheelSensorABSAxle3Average = 27,
                SIDPressureModulatorDriveAxleRelayValve = 28,
                SIDPressureTransducerDriveAxleRelayValve = 29,
                SIDMasterControlRelay = 30,
                SIDTrailerBrakeSlackOutofAdjustmentForwardAxleLeft = 31,
                SIDTrailerBrakeSlackOutofAdjustmentForwardAxleRight = 32,
                SIDTrailerBrakeSlackOutofAdjustmentRearAxleLeft = 33,
                SIDTrailerBrakeSlackOutofAdjustmentRearAxleRight = 34,
                SIDTractorBrakeSlackOutofAdjustmentAxle1Left = 35,
                SIDTractorBrakeSlackOutofAdjustmentAxle1Right = 36,
                SIDTractorBrakeSlackOutofAdjustmentAxle2Left = 37,
                SIDTractorBrakeSlackOutofAdjustmentAxle2Right = 38,
                SIDTractorBrakeSlackOutofAdjustmentAxle3Left = 39,
                SIDTractorBrakeSlackOutofAdjustmentAxle3Right = 40,
                SIDRideHeightRelay = 41,
                /// <summary>
                /// Hold solenoids 42 to 47 and dump solenoids 48 to 53 use the same
                /// left-then-right, axle-by-axle order.
                /// </summary>
                SIDHoldModulatorValveSolenoidAxle1Left = 42,
                SIDHoldModulatorValveSolenoidAxle1Right = 43,
                SIDHoldModulatorValveSolenoidAxle2Left = 44,
                SIDHoldModulatorValveSolenoidAxle2Right = 45,
                SIDHoldModulatorValveSolenoidAxle3Left = 46,
                SIDHoldModulatorValveSolenoidAxle3Right = 47,
                SIDDumpModulatorValveSolenoidAxle1Left = 48,
                SIDDumpModulatorValveSolenoidAxle1Right = 49,
                SIDDumpModulatorValveSolenoidAxle2Left = 50,
                SIDDumpModulatorValveSolenoidAxle2Right = 51,
                SIDDumpModulatorValveSolenoidAxle3Left = 52,
                SIDDumpModulatorValveSolenoidAxle3Right = 53,
                SIDHydraulicPumpMotor = 54,
        
                SIDBrakeLightSwitch1 = 55,
                SIDBrakeLightSwitch2 = 56,
                /// <summary>
                /// Axles come in triples from 57: electronic control, pneumatic backup, then
                /// pressure sensing. Axle 2 starts at 60, axle 3 at 63, and trailer control takes
                /// 66 to 68.
                /// </summary>
                SIDElectronicPressureControlAxle1 = 57,
                SIDPneumaticBackupPressureControlAxle1 = 58,
                SIDBrakePressureSensingAxle1 = 59,
                SIDElectronicPressureControlAxle2 = 60,
                SIDPneumaticBackupPressureControlAxle2 = 61,
                SIDBrakePressureSensingAxle2 = 62,
                SIDElectronicPressureControlAxle3 = 63,
                SIDPneumaticBackupPressureControlAxle3 = 64,
                SIDBrakePressureSensingAxle3 = 65,
                SIDElectronicPressureControlTrailerControl = 66,
                SIDPneumaticBackupPressureControlTrailerControl = 67,
                SIDBrakePressureSensingTrailerControl = 68,
                SIDAxleLoadSensor = 69,
                /// <summary>
                /// Lining wear sensors 70 to 75 follow the same left-then-right order per axle.
                /// </summary>
                SIDLiningWearSensorAxle1Left = 70,
                SIDLiningWearSensorAxle1Right = 71,
                SIDLiningWearSensorAxle2Left = 72,
                SIDLiningWearSensorAxle2Right = 73,
                SIDLiningWearSensorAxle3Left = 74,
                SIDLiningWearSensorAxle3Right = 75,
                SIDBrakeSignalTransmitter = 76,
                SIDBrakeSignalSensor1 = 77,
                SIDBrakeSignalSensor2 = 78,
                SIDTireDimensionSupervision = 79,
                SIDVehicleDecelerationControl = 80,
                SIDTrailerABSWarningLightBulb = 81,
                SIDBrakeTorqueOutputAxle1Left = 82,
                SIDBrakeTorqueOutputAxle1Right = 83,
                SIDBrakeTorqueOutputAxle2Left = 84,
                SIDBrakeTorqueOutputAxle2Right = 85,
                SIDBrakeTorqueOutputAxle3Left = 86,
                SIDBrakeTorqueOutputAxle3Right = 87,
                SIDVehicleDynamicStabilityControlSystemVDC = 88,
                SIDSteeringAngleSensor = 89,
                SIDVoltageSupplyforStabilityControlSystem = 90,
                SIDBrakeLiningDisplay = 91,
                SIDPressureLimitationValve = 92,
                SIDAuxiliaryValve = 93,
                SIDHillholderSystem = 94,
                SIDVoltageSupplyLiningWearSensorsAxle1 = 95,
                SIDVoltageSupplyLiningWearSensorsAxle2 = 96,
                SIDVoltageSupplyLiningWearSensorsAxle3 = 97
            }
        }

        /// <summary>
        /// The instrument panel table, covering 0 to 24; mostly gauge coils from 5 upward.
        /// </summary>
        internal static class TInstrumentPanel
        {
            public static string Name(ushort aValue) => 
                !Enum.IsDefined(typeof(TID), aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDLeftFuelLevelSensor = 1,
                SIDRightFuelLevelSensor = 2,
                SIDFuelFeedRateSensor = 3,
                SIDFuelReturnRateSensor = 4,
                SIDTachometerGaugeCoil = 5,
                SIDSpeedometerGaugeCoil = 6,
                SIDTurbochargerAirPressureGaugeCoil = 7,
                SIDFuelPressureGaugeCoil = 8,
                SIDFuelLevelGaugeCoil = 9,
                SIDSecondFuelLevelGaugeCoil = 10,
                SIDEngineOilPressureGaugeCoil = 11,
                SIDEngineOilTemperatureGaugeCoil = 12,
                SIDEngineCoolantTemperatureGaugeCoil = 13,
                SIDPyrometerGaugeCoil = 14,
                SIDTransmissionOilPressureGaugeCoil = 15,
                SIDTransmissionOilTemperatureGaugeCoil = 16,
                SIDForwardRearAxleTemperatureGaugeCoil = 17,
                SIDRearRearAxleTemperatureGaugeCoil = 18,
                SIDVoltmeterGaugeCoil = 19,
                SIDPrimaryAirPressureGaugeCoil = 20,
                SIDSecondaryAirPressureGaugeCoil = 21,
                SIDAmmeterGaugeCoil = 22,
                SIDAirApplicationGaugeCoil = 23,
                SIDAirRestrictionGaugeCoil = 24
            }
        }

        /// <summary>
        /// The vehicle management table, covering 0 to 12. SIDTimingSensor is 1 here but 22 in
        /// TEngine, so identical names must not be assumed to share a number across tables.
        /// </summary>
        internal static class TVehicleManagementSystem
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDTimingSensor = 1,
                SIDTimingActuator = 2,
                SIDFuelRackPositionSensor = 3,
                SIDFuelRackActuator = 4,
                SIDOilLevelIndicatorOutput = 5,
                SIDTachometerDriveOutput = 6,
                SIDSpeedometerDriveOutput = 7,
                SIDPWMInputABSASR = 8,
                SIDPWMOutput = 9,
                SIDAuxiliaryOutput1 = 10,
                SIDAuxiliaryOutput2 = 11,
                SIDAuxiliaryOutput3 = 12
            }
        }

        /// <summary>
        /// The fuel system table, covering 0 to 32. The trailing comma after the last member is
        /// legal C#.
        /// </summary>
        internal static class TFuelSystem
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDInjectorCylinder1 = 1,
                SIDInjectorCylinder2 = 2,
                SIDInjectorCylinder3 = 3,
                SIDInjectorCylinder4 = 4,
                SIDInjectorCylinder5 = 5,
                SIDInjectorCylinder6 = 6,
                SIDInjectorCylinder7 = 7,
                SIDInjectorCylinder8 = 8,
                SIDInjectorCylinder9 = 9,
                SIDInjectorCylinder10 = 10,
                SIDInjectorCylinder11 = 11,
                SIDInjectorCylinder12 = 12,
                SIDInjectorCylinder13 = 13,
                SIDInjectorCylinder14 = 14,
                SIDInjectorCylinder15 = 15,
                SIDInjectorCylinder16 = 16,
                SIDFuelShutoffValve = 17,
                SIDFuelControlValve = 18,
                SIDThrottleBypassValve = 19,
                SIDTimingActuator = 20,
                SIDEnginePositionSensor = 21,
                SIDTimingSensor = 22,
                SIDRackActuator = 23,
                SIDRackPositionSensor = 24,
                SIDExternalEngineProtectionInput = 25,
                /// <summary>
                /// This is where this table departs from TEngine. It has one unnumbered auxiliary
                /// driver at 26, and 27 is a cooling fan output, while TEngine puts numbered
                /// drivers and turbo actuators there.
                /// </summary>
                SIDAuxiliaryOutputDeviceDriver = 26,
                SIDCoolingFanDriveOutput = 27,
                SIDEngineCompressionBrakeOutput1 = 28,
                SIDEngineCompressionBrakeOutput2 = 29,
                SIDEngineExhaustBrakeOutput = 30,
                SIDPressureControlValve1 = 31,
                SIDPressureControlValve2 = 32,
            }
        }

        /// <summary>
        /// The cab climate table, covering 0 to 29.
        /// </summary>
        internal static class TCabClimateControl
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDHVACUnitDischargeTemperatureSensor = 1,
                SIDEvaporatorTemperatureSensor = 2,
                SIDSolarLoadSensor1 = 3,
                SIDSolarLoadSensor2 = 4,
                SIDFreshRecirculationAirIntakeDoorActuator = 5,
                SIDModeDoor1Actuator = 6,
                SIDModeDoor2Actuator = 7,
                SIDModeDoor3Actuator = 8,
                SIDBlendDoorActuator = 9,
                SIDBlowerMotor = 10,
                SIDACClutchRelay = 11,
                SIDWaterValve = 12,
                SIDHeaterExchangerTemperatureSensor = 13,
                SIDInCabinTemperatureSensorBlower = 14,
                SIDBlowerClutch = 15,
                SIDStepperMotorPhase1 = 16,
                SIDStepperMotorPhase2 = 17,
                SIDStepperMotorPhase3 = 18,
                SIDStepperMotorPhase4 = 19,
                /// <summary>
                /// Refrigerant sensors 20 to 29 run by location, evaporator, compressor, then
                /// condenser, with temperature before pressure at each. The condenser has outlet
                /// readings only, which is why the block ends at 29.
                /// </summary>
                SIDRefrigerantEvaporatorInletTemperatureSensor = 20,
                SIDRefrigerantEvaporatorOutletTemperatureSensor = 21,
                SIDRefrigerantEvaporatorInletPressureSensor = 22,
                SIDRefrigerantEvaporatorOutletPressureSensor = 23,
                SIDRefrigerantCompressorInletTemperatureSensor = 24,
                SIDRefrigerantCompressorOutletTemperatureSensor = 25,
                SIDRefrigerantCompressorInletPressureSensor = 26,
                SIDRefrigerantCompressorOutletPressureSensor = 27,
                SIDRefrigerantCondenserOutletTemperatureSensor = 28,
                SIDRefrigerantCondenserOutletPressureSensor = 29
            }
        }

        /// <summary>
        /// The suspension table, covering 0 to 59. Sides are listed right before left, the reverse
        /// of TBrake, so axle 1 right is 1 here while axle 1 left is 1 in the brake table.
        /// </summary>
        internal static class TSuspension
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDSolenoidValveAxle1Right = 1,
                SIDSolenoidValveAxle1Left = 2,
                SIDSolenoidValveAxle2Right = 3,
                SIDSolenoidValveAxle2Left = 4,
                SIDSolenoidValveAxle3Right = 5,
                SIDSolenoidValveAxle3Left = 6,
                SIDCentralLoweringLiftingControl = 7,
                SIDSolenoidValveforLiftingtheLiftingTrailingAxle = 8,
                SIDSolenoidValveforLoweringtheLiftingTrailingAxle = 9,
                SIDSolenoidValveforControloftheLiftBellow = 10,
                SIDSolenoidValveforStartingLock = 11,
                SIDSolenoidValveforDoorRelease = 12,
                SIDSolenoidValveforMainflowThrottle = 13,
                SIDSolenoidValveforTransverseLockThrottle = 14,
                SIDSolenoidValveforAutomaticLoadDependentBrakePowerBalance = 15,
                /// <summary>
                /// Height sensors 16 to 21 and pressure sensors 22 to 27 both keep the
                /// right-then-left order, axle by axle.
                /// </summary>
                SIDHeightSensorAxle1Right = 16,
                SIDHeightSensorAxle1Left = 17,
                SIDHeightSensorAxle2Right = 18,
                SIDHeightSensorAxle2Left = 19,
                SIDHeightSensorAxle3Right = 20,
                SIDHeightSensorAxle3Left = 21,
                SIDPressureSensorAxle1Right = 22,
                SIDPressureSensorAxle1Left = 23,
                SIDPressureSensorAxle2Right = 24,
                SIDPressureSensorAxle2Left = 25,
                SIDPressureSensorAxle3Right = 26,
                SIDPressureSensorAxle3Left = 27,
                SIDLiftBellow = 28,
                SIDSidewalkDetectorSensor = 29,
                SIDSwitchforMaximumPermanentPermissiblePressure = 30,
                SIDSwitchforMaximumTemporaryPermissiblePressure = 31,
                SIDSpeedSignalInput = 32,
                SIDRemoteControlUnit1 = 33,
                SIDCentralValveRelay = 34,
                SIDAuxiliaryTankControl = 35,
                SIDExteriorKneelWarningLampAudibleAlarm = 36,
                SIDWheelChairLiftInhibit = 37,
                SIDChecksumECUSpecificData = 38,
                SIDChecksumParameterData = 39,
                SIDChecksumCalibrationDataLevelSensors = 40,
                SIDChecksumCalibrationDataPressureSensors = 41,
                SIDChecksumMaximumAxleLoadData = 42,
                SIDCentral32SolenoidValveAxle3 = 43,
                SIDCentral32SolenoidValveFrontAxle = 44,
                SIDPressureSensorBrakePressure = 45,
                SIDPowerSupplyforPressureSensors = 46,
                SIDPowerSupplyforRemoteControls = 47,
                SIDRemoteControl1DataLine = 48,
                SIDRemoteControl1ClockLine = 49,
                SIDRemoteControl2DataLine = 50,
                SIDRemoteControl2ClockLine = 51,
                SIDRemoteControlUnit2 = 52,
                SIDPowerSupplyforSolenoidValves = 53,
                SIDProportionalValveFrontAxleLeft = 54,
                SIDProportionalValveFrontAxleRight = 55,
                SIDProportionalValveDriveAxleLeft = 56,
                SIDProportionalValveDriveAxleRight = 57,
                SIDProportionalValveAxle3Left = 58,
                SIDProportionalValveAxle3Right = 59
            }
        }

        /// <summary>
        /// The navigation table, covering 0 to 4; larger SIDs below 151 return digits.
        /// </summary>
        internal static class TVehicleNavigation
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDDeadReckoningUnit = 1,
                SIDLoranReceiver = 2,
                SIDGlobalPositioningSystemGPS = 3,
                SIDIntegratedNavigationUnit = 4
            }
        }

        /// <summary>
        /// The security table, covering 0 to 2.
        /// </summary>
        internal static class TVehicleSecurity
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDTransceiverAntenna = 1,
                SIDSecurityTransponder = 2
            }
        }

        /// <summary>
        /// The tire table, covering 0 to 65. Three blocks of sixteen sensors use fixed offsets:
        /// pressure sensor n is 17 plus n, temperature is 33 plus n, and voltage is 49 plus n.
        /// Sensor 16 therefore gives 33, 49 and 65.
        /// </summary>
        internal static class TTire
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDOperatorControlPanelOCP = 1,
                SIDPneumaticControlUnitPCU = 2,
                SIDPCUSteerSolenoid = 3,
                SIDPCUDriveSolenoid = 4,
                SIDPCUSolenoidTrailer1Tag1orPush1 = 5,
                SIDPCUSupplySolenoid = 6,
                SIDPCUControlSolenoid = 7,
                SIDPCUDeflateSolenoid = 8,
                SIDPneumaticSteerChannel = 9,
                SIDPneumaticDriveChannel = 10,
                SIDPneumaticTrailer1Tag1orPush1Channel = 11,
                SIDDriveAxleManifoldDeflationSolenoid = 12,
                SIDSteerAxleManifoldDeflationSolenoid = 13,
                SIDPCUSolenoidTrailer2Tag2orPush2 = 14,
                SIDBrakePriorityPressureSwitch = 15,
                SIDPneumaticTrailer2Tag2orPush2Channel = 16,
                SIDWiringHarness = 17,
                SIDTirePressureSensor1 = 18,
                SIDTirePressureSensor2 = 19,
                SIDTirePressureSensor3 = 20,
                SIDTirePressureSensor4 = 21,
                SIDTirePressureSensor5 = 22,
                SIDTirePressureSensor6 = 23,
                SIDTirePressureSensor7 = 24,
                SIDTirePressureSensor8 = 25,
                SIDTirePressureSensor9 = 26,
                SIDTirePressureSensor10 = 27,
                SIDTirePressureSensor11 = 28,
                SIDTirePressureSensor12 = 29,
                SIDTirePressureSensor13 = 30,
                SIDTirePressureSensor14 = 31,
                SIDTirePressureSensor15 = 32,
                SIDTirePressureSensor16 = 33,
                SIDTireTemperatureSensor1 = 34,
                SIDTireTemperatureSensor2 = 35,
                SIDTireTemperatureSensor3 = 36,
                SIDTireTemperatureSensor4 = 37,
                SIDTireTemperatureSensor5 = 38,
                SIDTireTemperatureSensor6 = 39,
                SIDTireTemperatureSensor7 = 40,
                SIDTireTemperatureSensor8 = 41,
                SIDTireTemperatureSensor9 = 42,
                SIDTireTemperatureSensor10 = 43,
                SIDTireTemperatureSensor11 = 44,
                SIDTireTemperatureSensor12 = 45,
                SIDTireTemperatureSensor13 = 46,
                SIDTireTemperatureSensor14 = 47,
                SIDTireTemperatureSensor15 = 48,
                SIDTireTemperatureSensor16 = 49,
                SIDTireSensorVoltage1 = 50,
                SIDTireSensorVoltage2 = 51,
                SIDTireSensorVoltage3 = 52,
                SIDTireSensorVoltage4 = 53,
                SIDTireSensorVoltage5 = 54,
                SIDTireSensorVoltage6 = 55,
                SIDTireSensorVoltage7 = 56,
                SIDTireSensorVoltage8 = 57,
                SIDTireSensorVoltage9 = 58,
                SIDTireSensorVoltage10 = 59,
                SIDTireSensorVoltage11 = 60,
                SIDTireSensorVoltage12 = 61,
                SIDTireSensorVoltage13 = 62,
                SIDTireSensorVoltage14 = 63,
                SIDTireSensorVoltage15 = 64,
                SIDTireSensorVoltage16 = 65
            }
        }

        /// <summary>
        /// The particulate trap table: heater circuit n sits at n for 1 to 16, and 17 is the
        /// regeneration system.
        /// </summary>
        internal static class TParticulateTrapSystem
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDHeaterCircuit1 = 1,
                SIDHeaterCircuit2 = 2,
                SIDHeaterCircuit3 = 3,
                SIDHeaterCircuit4 = 4,
                SIDHeaterCircuit5 = 5,
                SIDHeaterCircuit6 = 6,
                SIDHeaterCircuit7 = 7,
                SIDHeaterCircuit8 = 8,
                SIDHeaterCircuit9 = 9,
                SIDHeaterCircuit10 = 10,
                SIDHeaterCircuit11 = 11,
                SIDHeaterCircuit12 = 12,
                SIDHeaterCircuit13 = 13,
                SIDHeaterCircuit14 = 14,
                SIDHeaterCircuit15 = 15,
                SIDHeaterCircuit16 = 16,
                SIDHeaterRegenerationSystem = 17
            }
        }

        /// <summary>
        /// The refrigerant management table, covering 0 to 8.
        /// </summary>
        internal static class TRefrigerantManagementSystem
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDRefrigerantCharge = 1,
                SIDRefrigerantMoistureLevel = 2,
                SIDNoncondensableGasinRefrigerant = 3,
                SIDRefrigerantFlowControlSolenoid = 4,
                SIDLowSideRefrigerantPressureSwitch = 5,
                SIDCompressorClutchCircuit = 6,
                SIDEvaporatorThermostatCircuit = 7,
                SIDRefrigerantFlow = 8
            }
        }

        /// <summary>
        /// The tractor-trailer bridge table, covering 0 to 16. Auxiliary input n sits at n for 1 to
        /// 8, lamp circuits take 9 to 14, and the slider control units take 15 and 16.
        /// </summary>
        internal static class TTractorTrailerBridge
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDAuxiliaryInput1 = 1,
                SIDAuxiliaryInput2 = 2,
                SIDAuxiliaryInput3 = 3,
                SIDAuxiliaryInput4 = 4,
                SIDAuxiliaryInput5 = 5,
                SIDAuxiliaryInput6 = 6,
                SIDAuxiliaryInput7 = 7,
                SIDAuxiliaryInput8 = 8,
                SIDClearanceSidemarkerIdentificationLampCircuitBlack = 9,
                SIDLeftTurnLampCircuitYellow = 10,
                SIDStopLampCircuitRed = 11,
                SIDRightRurnLampCircuitGreen = 12,
                SIDTailLampLicensePlateLampCircuitBrown = 13,
                SIDAuxiliaryLampCircuitBlue = 14,
                SIDTractorMountedRearAxleSliderControlUnit = 15,
                SIDTrailerMountedRearAxleSliderControlUnit = 16
            }
        }

        /// <summary>
        /// The collision avoidance table, covering 0 to 12.
        /// </summary>
        internal static class TCollisionAvoidanceRadar
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDForwardAntenna = 1,
                SIDAntennaElectronics = 2,
                SIDBrakeInputMonitor = 3,
                SIDSpeakerMonitor = 4,
                SIDSteeringSensorMonitor = 5,
                SIDSpeedometerMonitor = 6,
                SIDRightTurnSignalMonitor = 7,
                SIDLeftTurnSignalMonitor = 8,
                SIDControlDisplayUnit = 9,
                SIDRightSideSensor = 10,
                SIDLeftSideSensor = 11,
                SIDRearSensor = 12
            }
        }

        /// <summary>
        /// The driveline retarder table, covering 0 to 5; see the transmission table for the same
        /// names at other numbers.
        /// </summary>
        internal static class TDriveLineRetarder
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDRetarderEnableSolenoidValve = 1,
                SIDRetarderModulationSolenoidValve = 2,
                SIDRetarderResponseSolenoidValve = 3,
                SIDRetarderModulationRequestSensor = 4,
                SIDRetarderResponseSystemPressureIndicator = 5
            }
        }

        /// <summary>
        /// The data converter table, covering 0 to 30. Inputs occupy 1 to 20, and circuit entries
        /// for several of the same inputs follow at 21 to 30 in a different order, so an input's
        /// circuit SID cannot be found by a fixed offset.
        /// </summary>
        internal static class TVehicleSensorsDataConvertor
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDBatteryPositiveInput = 1,
                SIDBatteryNegativeInput = 2,
                SIDCurrentShuntNegativeInput = 3,
                SIDCurrentShuntPositiveInput = 4,
                SIDStarterNegativeInput = 5,
                SIDAlternatorNegativeInput = 6,
                SIDTransducer5VExcitation = 7,
                SIDStarterPositiveInput = 8,
                SIDStarterSolenoidInput = 9,
                SIDAlternatorPositiveInput = 10,
                SIDAlternatorFieldInput = 11,
                SIDFuelSolenoidPositiveInput = 12,
                SIDUserProbeInput = 13,
                SIDFuelSupplySenderInput = 14,
                SIDAirCleanerDeltaPSenderInput = 15,
                SIDFuelFilterDeltaPSenderInput = 16,
                SIDOilFilterInletSenderInput = 17,
                SIDFuelReturnSenderInput = 18,
                SIDOilFilterOutletSenderInput = 19,
                SIDFuelVacuumSenderInput = 20,
                SIDBatteryNegativeInputCircuit = 21,
                SIDBatteryPositiveInputCircuit = 22,
                SIDStarterPositiveInputCircuit = 23,
                SIDStarterNegativeInputCircuit = 24,
                SIDStarterSolenoidInputCircuit = 25,
                SIDAlternatorFieldInputCircuit = 26,
                SIDAlternatorPositiveInputCircuit = 27,
                SIDAlternatorNegativeInputCircuit = 28,
                SIDCurrentSensorDischargeCircuit = 29,
                SIDCurrentSensorChargeCircuit = 30
            }
        }

        /// <summary>
        /// The safety restraint table, covering 0 to 15; the stage 2 igniter loops come last, at 14
        /// and 15.
        /// </summary>
        internal static class TSafetyRestraintSystem
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDDriverAirBagIgnitorLoop = 1,
                SIDPassengerAirBagIgnitorLoop = 2,
                SIDLeftBeltTensionerIgnitorLoop = 3,
                SIDRightBeltTensionerIgnitorLoop = 4,
                SIDSafetyRestraintSystemSRSLampDirectlyControlledbytheECU = 5,
                SIDAutomotiveSeatOccupancySensorAOSPassengerSide = 6,
                SIDSideCollisionDetectorSDCLeft = 7,
                SIDSideBagIgnitorLoop1Left = 8,
                SIDSideBagIgnitorLoop2Left = 9,
                SIDSideCollisionDetectorRight = 10,
                SIDSideBagIgnitorLoop1Right = 11,
                SIDSideBagIgnitorLoop2Right = 12,
                SIDRolloverSensor = 13,
                SIDDriverAirBagStage2IgniterLoop = 14,
                SIDPassengerAirBagStage2IgniterLoop = 15
            }
        }

        /// <summary>
        /// Only 0 and 1 are defined here, so a call with, for example, 2 returns "2" as text.
        /// </summary>
        internal static class TForwardRoadImageProcessor
        {
            public static string Name(ushort aValue) =>
                !Enum.IsDefined(typeof(TID),aValue) ? USCulture.USInfo.ToString(aValue) : Enum.GetName(typeof(TID),aValue);

            internal enum TID : ushort
            {
                SIDReserved = 0,
                SIDForwardViewImagerSystem = 1
            }
        }

    }
}
