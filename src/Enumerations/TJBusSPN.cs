/*
 * Names the suspect parameter numbers the program recognises. Each is a 16-bit unsigned value
 * paired with a Description attribute whose text reflection can read back. Members run in strictly
 * ascending value order across three bands: standard numbers from 29 to 5353, the project's own
 * numbers from 28672 to 28866 split into commented groups, and four pseudo numbers from 32763 to
 * 32766. Every value is explicit, so moving a line never renumbers a member. Wide unnamed
 * stretches lie between the bands, and casting a number from a gap gives an enum value with no
 * name.
 */
using System;
using System.ComponentModel;

namespace GalleDor.Enumerations
{
    /// <summary>
    /// UInt16 allows values up to 65535, but the highest member is 32766, so every named value also
    /// fits in 15 bits. default(TJBusSPN) is 0, which no member names, so an unassigned field holds
    /// an unnamed value rather than SPNUnknown or SPNNotAvailable.
    /// </summary>
    public enum TJBusSPN : UInt16
    {
        /// <summary>
        /// 29 is the lowest member, so 0 to 28 name nothing. ToString on such a value returns only
        /// its digits.
        /// </summary>
        [Description("Accelerator Pedal Position 2")]
        SPNPercentAcceleratorPosition2 = 29,

        [Description("Fuel Level 2")]
        SPNFuelLevel2 = 38,

        [Description("Engine Throttle Position")]
        SPNEngineThrottleValve1Position = 51,

        [Description("Engine Intercooler Temperature")]
        SPNEngineIntercoolerTemperature = 52,

        [Description("Two Speed Axle Switch")]
        SPNTwoSpeedAxleSwitchStatus = 69,

        [Description("Parking Brake Switch")]
        SPNParkingBrakeSwitchStatus = 70,

        [Description("Road Surface Temperature")]
        SPNRoadSurfaceTemperature = 79,

        [Description("Washer Fluid Level")]
        SPNWasherFluidLevel = 80,

        [Description("Engine Diesel Particulate Filter Inlet Pressure")]
        SPNEngineDieselParticulateFilterInletPressure = 81,

        [Description("Wheel Based Vehicle Speed")]
        SPNWheelBasedVehicleSpeed = 84,

        [Description("Cruise Control Set Speed")]
        SPNCruiseControlSetSpeed = 86,

        [Description("Power Takeoff Oil Temperature")]
        SPNPowerTakeoffOilTemperature = 90,

        /// <summary>
        /// Pedal position 1 is 91 while pedal position 2 above is 29, so the digit at the end of a
        /// name says nothing about which value is larger.
        /// </summary>
        [Description("Accelerator Pedal Position 1")]
        SPNPercentAcceleratorPosition1 = 91,

        [Description("Engine Percent Load At Current Speed")]
        SPNEnginePercentLoadatCurrentSpeed = 92,

        [Description("Engine Fuel Delivery Pressure")]
        SPNFuelDeliveryPressure = 94,

        /// <summary>
        /// Fuel level 1 is 96 and fuel level 2 is 38. The project band adds SPNFCFuelLevel at 28755
        /// and SPNFCCalculatedFuelLevel at 28756, making four distinct fuel level numbers; matching
        /// one of them never matches the others.
        /// </summary>
        [Description("Fuel Level 1")]
        SPNFuelLevel1 = 96,

        [Description("Engine Oil Level")]
        SPNEngineOilLevel = 98,

        [Description("Engine Oil Pressure")]
        SPNEngineOilPressure = 100,

        [Description("Engine Crankcase Pressure")]
        SPNCrankcasePressure = 101,

        /// <summary>
        /// The member name and its Description use different words for this parameter, so searching
        /// the source for the description text will not lead to the name, and the reverse is also
        /// true.
        /// </summary>
        [Description("Engine Intake Manifold #1 Pressure")]
        SPNBoostPressure = 102,

        [Description("Engine Intake Manifold 1 Temperature")]
        SPNIntakeManifoldTemperature = 105,

        [Description("Engine Air Inlet Pressure")]
        SPNEngineAirInletPressure = 106,

        [Description("Engine Air Filter 1 Differential Pressure")]
        SPNAirFilterDifferentialPressure = 107,

        [Description("Barometric Pressure")]
        SPNBarometricPressure = 108,

        [Description("Engine Coolant Pressure")]
        SPNEngineCoolantPressure = 109,

        [Description("Engine Coolant Temperature")]
        SPNEngineCoolantTemperature = 110,

        [Description("Engine Coolant Level")]
        SPNEngineCoolantLevel = 111,

        [Description("Engine Coolant Filter Differential Pressure")]
        SPNCoolantFilterDifferentialPressure = 112,

        [Description("Net Battery Current")]
        SPNNetBatteryCurrent = 114,

        [Description("Alternator Current")]
        SPNAlternatorCurrent = 115,

        [Description("Brake Application Pressure")]
        SPNBrakeApplicationPressure = 116,

        [Description("Brake Primary Pressure")]
        SPNBrakePrimaryPressure = 117,

        [Description("Brake Secondary Pressure")]
        SPNBrakeSecondaryPressure = 118,

        [Description("Hydraulic Retarder Pressure")]
        SPNHydraulicRetarderPressure = 119,

        [Description("Hydraulic Retarder Oil Temperature")]
        SPNHydraulicRetarderOilTemperature = 120,

        [Description("Clutch Pressure")]
        SPNClutchPressure = 123,

        [Description("Transmission Oil Level")]
        SPNTransmissionOilLevel = 124,

        [Description("Transmission Filter Differential Pressure")]
        SPNTransmissionFilterDifferentialPressure = 126,

        [Description("Transmission Oil Pressure")]
        SPNTransmissionOilPressure = 127,

        /// <summary>
        /// 144, 145 and 146 are consecutive tire pressure channels. SPNTirePressure at 241 and
        /// SPNTireReferencePressure at 3191 are separate members with their own numbers, so code
        /// that compares against one of these does not match the others.
        /// </summary>
        [Description("Trailer, Tag Or Push Channel Tire Pressure")]
        SPNTrailer1TirePressure = 144,

        [Description("Drive Channel Tire Pressure")]
        SPNDriveChannelTirePressure = 145,

        [Description("Steer Channel Tire Pressure")]
        SPNSteerChannelTirePressure = 146,

        [Description("Keyswitch Battery Potential")]
        SPNBatteryPotentialSwitched = 158,

        [Description("Transmission Input Shaft Speed")]
        SPNTransmissionInputShaftSpeed = 161,

        [Description("Transmission Requested Range")]
        SPNTransmissionRangeSelected = 162,

        [Description("Transmission Current Range")]
        SPNTransmissionRangeAttained = 163,

        [Description("Compass Bearing")]
        SPNCompassBearing = 165,

        [Description("Engine Rated Power")]
        SPNRatedEnginePower = 166,

        [Description("Charging System Potential (Voltage)")]
        SPNAlternatorPotential = 167,

        [Description("Battery Potential / Power Input 1")]
        SPNBatteryPotential = 168,

        [Description("Cargo Ambient Temperature")]
        SPNCargoAmbientTemperature = 169,

        [Description("Cab Interior Temperature")]
        SPNCabInteriorTemperature = 170,

        [Description("Ambient Air Temperature")]
        SPNAmbientAirTemperature = 171,

        [Description("Engine Air Inlet Temperature")]
        SPNAirInletTemperature = 172,

        [Description("Engine Exhaust Gas Temperature")]
        SPNExhaustGasTemperature = 173,

        [Description("Engine Fuel Temperature 1")]
        SPNEngineFuelTemperature1 = 174,

        [Description("Engine Oil Temperature 1")]
        SPNEngineOilTemperature1 = 175,

        [Description("Engine Turbocharger Oil Temperature")]
        SPNEngineTurbochargerOilTemperature = 176,

        [Description("Transmission Oil Temperature")]
        SPNTransmission1OilTemperature = 177,

        [Description("Engine Trip Fuel")]
        SPNEngineFuelTrip = 182,

        [Description("Engine Fuel Rate")]
        SPNFuelRate = 183,

        [Description("Engine Instantaneous Fuel Economy")]
        SPNInstantaneousFuelEconomy = 184,

        [Description("Engine Average Fuel Economy")]
        SPNAverageFuelEconomy = 185,

        [Description("Power Takeoff Speed")]
        SPNPowerTakeoffSpeed = 186,

        [Description("Power Takeoff Set Speed")]
        SPNPowerTakeoffSetSpeed = 187,

        [Description("Engine Rated Speed")]
        SPNRatedEngineSpeed = 189,

        [Description("Engine Speed")]
        SPNEngineSpeed = 190,

        [Description("Transmission Output Shaft Speed")]
        SPNTransmissionOutputShaftSpeed = 191,

        /// <summary>
        /// The Description text "Software Identification" also appears on PGNSOFT in TJBusPGN. The
        /// same holds for "Component Identification" on SPNComponentIdentification and PGNCI, so a
        /// description string alone does not tell which of the two enums it came from.
        /// </summary>
        [Description("Software Identification")]
        SPNSoftwareIdentification = 234,

        [Description("Engine Total Idle Hours")]
        SPNTotalIdleHours = 235,

        [Description("Engine Total Idle Fuel Used")]
        SPNTotalIdleFuelUsed = 236,

        [Description("Vehicle Identification Number")]
        SPNVehicleIdentificationNumber = 237,

        [Description("Tire Pressure")]
        SPNTirePressure = 241,

        [Description("Tire Temperature")]
        SPNTireTemperature = 242,

        [Description("Component Identification")]
        SPNComponentIdentification = 243,

        [Description("Trip Distance")]
        SPNTripDistance = 244,

        /// <summary>
        /// Distance is named under several numbers: 245 here, 244 and 918 for trip distance, 917
        /// for the high resolution total, and 28700, 28703 and 28729 in the project band. Each is a
        /// separate value.
        /// </summary>
        [Description("Total Vehicle Distance")]
        SPNTotalVehicleDistance = 245,

        [Description("Total Vehicle Hours")]
        SPNTotalVehicleHours = 246,

        /// <summary>
        /// Engine hours at 247 and idle hours at 235 each have project counterparts,
        /// SPNFCEngineHours at 28731 and SPNFCIdleHours at 28733. These are distinct members, not
        /// aliases.
        /// </summary>
        [Description("Engine Total Hours of Operation")]
        SPNTotalEngineHours = 247,

        [Description("Total Power Takeoff Hours")]
        SPNTotalPowerTakeoffHours = 248,

        [Description("Engine Total Revolutions")]
        SPNTotalEngineRevolutions = 249,

        [Description("Engine Total Fuel Used")]
        SPNEngineTotalFuelUsed = 250,

        /// <summary>
        /// After 250 the next member is 512 = 0x200, so nothing from 251 to 511 is named. Values in
        /// that stretch cast to TJBusSPN have no name.
        /// </summary>
        [Description("Driver's Demand Engine - Percent Torque")]
        SPNDriversDemandEnginePercentTorque = 512,

        [Description("Actual Engine - Percent Torque")]
        SPNActualEnginePercentTorque = 513,

        [Description("Navigation Based Vehicle Speed")]
        SPNNavigationBasedVehicleSpeed = 517,

        [Description("Actual Retarder - Percent Torque")]
        SPNActualRetarderPercentTorque = 520,

        [Description("Brake Pedal Position")]
        SPNBrakePedalPosition = 521,

        [Description("Percent Clutch Slip")]
        SPNPercentClutchSlip = 522,

        /// <summary>
        /// Current, selected and requested gear take the consecutive values 523, 524 and 525, and
        /// SPNActualGearRatio follows at 526.
        /// </summary>
        [Description("Transmission Current Gear")]
        SPNCurrentGear = 523,

        [Description("Transmission Selected Gear")]
        SPNSelectedGear = 524,

        [Description("Transmission Requested Gear")]
        SPNRequestedGear = 525,

        [Description("Transmission Actual Gear Ratio")]
        SPNActualGearRatio = 526,

        [Description("Cruise Control States")]
        SPNCruiseControlStates = 527,

        [Description("Accelerator Pedal 1 Low Idle Switch")]
        SPNAcceleratorPedal1LowIdleSwitch = 558,

        [Description("Accelerator Pedal Kickdown Switch")]
        SPNAcceleratorPedalKickdownSwitch = 559,

        [Description("Transmission Driveline Engaged")]
        SPNDrivelineEngaged = 560,

        [Description("ASR Engine Control Active")]
        SPNASREngineControlActive = 561,

        [Description("ASR Brake Control Active")]
        SPNASRBrakeControlActive = 562,

        [Description("Anti Lock Braking (ABS) Active")]
        SPNAntiLockBrakingActive = 563,

        [Description("Retarder Enable - Brake Assist Switch")]
        SPNRetarderEnableBrakeAssistSwitch = 571,

        [Description("Retarder Enable - Shift Assist Switch")]
        SPNRetarderEnableShiftAssistSwitch = 572,

        [Description("Transmission Torque Converter Lockup Engaged")]
        SPNTorqueConverterLockupEngaged = 573,

        [Description("Transmission Shift In Process")]
        SPNShiftInProcess = 574,

        [Description("ABS Off road Switch")]
        SPNABSOffroadSwitch = 575,

        [Description("ASR Off road Switch")]
        SPNASROffroadSwitch = 576,

        [Description("ASR Hill Holder Switch")]
        SPNASRHillHolderSwitch = 577,

        [Description("Altitude")]
        SPNAltitude = 580,

        [Description("Pitch")]
        SPNPitch = 583,

        [Description("Latitude")]
        SPNLatitude = 584,

        [Description("Longitude")]
        SPNLongitude = 585,

        /// <summary>
        /// The cruise control active flag and its seven switches fill 595 to 602 with no gap, eight
        /// members one apart.
        /// </summary>
        [Description("Cruise Control Active")]
        SPNCruiseControlActive = 595,

        [Description("Cruise Control Enable Switch")]
        SPNCruiseControlEnableSwitch = 596,

        [Description("Brake Switch")]
        SPNBrakeSwitch = 597,

        [Description("Clutch Switch")]
        SPNClutchSwitch = 598,

        [Description("Cruise Control Set Switch")]
        SPNCruiseControlSetSwitch = 599,

        [Description("Cruise Control Coast (Decelerate) Switch")]
        SPNCruiseControlCoastSwitch = 600,

        [Description("Cruise Control Resume Switch")]
        SPNCruiseControlResumeSwitch = 601,

        [Description("Cruise Control Accelerate Switch")]
        SPNCruiseControlAccelerateSwitch = 602,

        [Description("Engine Momentary Overspeed Enable")]
        SPNMomentaryEngineOverspeedEnable = 606,

        [Description("Progressive Shift Disable")]
        SPNProgressiveShiftDisable = 607,

        [Description("Parking Brake Actuator")]
        SPNParkingBrakeActuator = 619,

        [Description("Red Stop Lamp Status")]
        SPNRedStopLampStatus = 623,

        [Description("Amber Warning Lamp Status")]
        SPNAmberWarningLampStatus = 624,

        /// <summary>
        /// 681 to 691 are filled without a gap: four driveline and clutch requests followed by
        /// seven differential lock requests, 685 to 691.
        /// </summary>
        [Description("Transmission Gear Shift Inhibit Request")]
        SPNGearShiftInhibitRequest = 681,

        [Description("Transmission Torque Converter Lockup Disable Request")]
        SPNTorqueConverterLockupDisableRequest = 682,

        [Description("Disengage Driveline Request")]
        SPNDisengageDrivelineRequest = 683,

        [Description("Requested Percent Clutch Slip")]
        SPNRequestedPercentClutchSlip = 684,

        [Description("Disengage Differential Lock Request - Front Axle 1")]
        SPNDisengageDifferentialLockRequestFrontAxle1 = 685,

        [Description("Disengage Differential Lock Request - Front Axle 2")]
        SPNDisengageDifferentialLockRequestFrontAxle2 = 686,

        [Description("Disengage Differential Lock Request - Rear Axle 1")]
        SPNDisengageDifferentialLockRequestRearAxle1 = 687,

        [Description("Disengage Differential Lock Request - Rear Axle 2")]
        SPNDisengageDifferentialLockRequestRearAxle2 = 688,

        [Description("Disengage Differential Lock Request - Central")]
        SPNDisengageDifferentialLockRequestCentral = 689,

        [Description("Disengage Differential Lock Request - Central Front")]
        SPNDisengageDifferentialLockRequestCentralFront = 690,

        [Description("Disengage Differential Lock Request - Central Rear")]
        SPNDisengageDifferentialLockRequestCentralRear = 691,

        [Description("Engine Torque Mode")]
        SPNEngineTorqueMode = 899,

        [Description("Retarder Torque Mode")]
        SPNRetarderTorqueMode = 900,

        /// <summary>
        /// 904 is the axle speed, and 905 to 910 are six relative wheel speeds in the order front
        /// left, front right, rear 1 left, rear 1 right, rear 2 left, rear 2 right. The absolute
        /// wheel speeds at 1592 to 1595 are separate members.
        /// </summary>
        [Description("Front Axle Speed")]
        SPNFrontAxleSpeed = 904,

        [Description("Relative Speed; Front Axle, Left Wheel")]
        SPNRelativeSpeedFrontAxleLeftWheel = 905,

        [Description("Relative Speed; Front Axle, Right Wheel")]
        SPNRelativeSpeedFrontAxleRightWheel = 906,

        [Description("Relative Speed; Rear Axle #1, Left Wheel")]
        SPNRelativeSpeedRearAxle1LeftWheel = 907,

        [Description("Relative Speed; Rear Axle #1, Right Wheel")]
        SPNRelativeSpeedRearAxle1RightWheel = 908,

        [Description("Relative Speed; Rear Axle #2, Left Wheel")]
        SPNRelativeSpeedRearAxle2LeftWheel = 909,

        [Description("Relative Speed; Rear Axle #2, Right Wheel")]
        SPNRelativeSpeedRearAxle2RightWheel = 910,

        [Description("High Resolution Total Vehicle Distance")]
        SPNHighResolutionTotalVehicleDistance = 917,

        [Description("High Resolution Trip Distance")]
        SPNHighResolutionTripDistance = 918,

        /// <summary>
        /// This Description text, "Tire Location", is also used by SPNReferenceTireLocation at
        /// 3190. Reading the attribute alone cannot tell 929 from 3190; only the numeric value or
        /// the member name can.
        /// </summary>
        [Description("Tire Location")]
        SPNTireLocation = 929,

        /// <summary>
        /// 966 to 984 form an unbroken run of nineteen members, mostly switch states for engine
        /// idle, remote accelerator and PTO governor control.
        /// </summary>
        [Description("Engine Test Mode Switch")]
        SPNEngineTestModeSwitch = 966,

        [Description("Engine Idle Decrement Switch")]
        SPNIdleDecrementSwitch = 967,

        [Description("Engine Idle Increment Switch")]
        SPNIdleIncrementSwitch = 968,

        [Description("Remote Accelerator Enable Switch")]
        SPNRemoteAcceleratorEnableSwitch = 969,

        [Description("Engine Auxiliary Shutdown Switch")]
        SPNAuxiliaryEngineShutdownSwitch = 970,

        [Description("Engine Derate Switch")]
        SPNEngineDerateSwitch = 971,

        [Description("Accelerator Interlock Switch")]
        SPNAcceleratorInterlockSwitch = 972,

        [Description("Engine Retarder Selection")]
        SPNEngineRetarderSelection = 973,

        [Description("Remote Accelerator Pedal Position")]
        SPNRemoteAcceleratorPedalPosition = 974,

        [Description("Estimated Percent Fan Speed")]
        SPNEstimatedPercentFanSpeed = 975,

        [Description("PTO Governor State")]
        SPNPowerTakeoffState = 976,

        [Description("Fan Drive State")]
        SPNFanDriveState = 977,

        [Description("Engine Remote PTO Governor Variable Speed Control Switch")]
        SPNRemotePowerTakeoffVariableSpeedControlSwitch = 978,

        [Description("Engine Remote PTO Governor Preprogrammed Speed Control Switch")]
        SPNRemotePowerTakeoffPreprogrammedSpeedControlSwitch = 979,

        [Description("Engine PTO Governor Enable Switch")]
        SPNPowerTakeoffEnableSwitch = 980,

        [Description("Engine PTO Governor Accelerate Switch")]
        SPNPowerTakeoffAccelerateSwitch = 981,

        [Description("Engine PTO Governor Resume Switch")]
        SPNPowerTakeoffResumeSwitch = 982,

        [Description("Engine PTO Governor Coast/Decelerate Switch")]
        SPNPowerTakeoffCoastDecelerateSwitch = 983,

        [Description("Engine PTO Governor Set Switch")]
        SPNPowerTakeoffSetSwitch = 984,

        [Description("Protect Lamp Status")]
        SPNProtectLampStatus = 987,

        /// <summary>
        /// 990 through 1017 form an unbroken run of twenty-eight trip and total counters, so each
        /// value in that range has a name.
        /// </summary>
        [Description("Total Compression Brake Distance")]
        SPNTotalCompressionBrakeDistance = 990,

        [Description("Trip Compression Brake Distance")]
        SPNTripCompressionBrakeDistance = 991,

        [Description("Trip Service Brake Distance")]
        SPNTripServiceBrakeDistance = 992,

        [Description("Trip Service Brake Applications")]
        SPNTripServiceBrakeApplications = 993,

        [Description("Trip Fan On Time")]
        SPNTripFanOnTime = 994,

        [Description("Trip Fan On Time Due to the Engine System")]
        SPNTripFanOnTimeDuettotheEngineSystem = 995,

        [Description("Trip Fan On Time Due to a Manual Switch")]
        SPNTripFanOnTimeDuetoaManualSwitch = 996,

        [Description("Trip Fan On Time Due to the A/C System")]
        SPNTripFanOnTimeDuetotheACSystem = 997,

        [Description("Trip Distance on VSL")]
        SPNTripDistanceonRoadSpeedGoverning = 998,

        [Description("Trip Gear Down Distance")]
        SPNTripGearDownDistance = 999,

        [Description("Trip Distance in Top Gear")]
        SPNTripDistanceinTopGear = 1000,

        [Description("Trip Drive Fuel Used")]
        SPNTripDriveFuelUsed = 1001,

        [Description("Trip PTO Governor Moving Fuel Used")]
        SPNTripPTOMovingFuelUsed = 1002,

        [Description("Trip PTO Governor Non-moving Fuel Used")]
        SPNTripPTONonmovingFuelUsed = 1003,

        [Description("Trip Vehicle Idle Fuel Used")]
        SPNTripVehicleIdleFuelUsed = 1004,

        [Description("Trip Cruise Fuel Used")]
        SPNTripCruiseFuelUsed = 1005,

        [Description("Trip Drive Fuel Economy")]
        SPNTripDriveFuelEconomy = 1006,

        /// <summary>
        /// Each gaseous trip fuel member is exactly six above its liquid counterpart. For example,
        /// drive fuel used is 1001 and its gaseous form is 1001 + 6 = 1007; likewise 1002 becomes
        /// 1008 and so on through 1006 and 1012.
        /// </summary>
        [Description("Trip Drive Fuel Used (Gaseous)")]
        SPNTripDriveFuelUsedNaturalGas = 1007,

        [Description("Trip PTO Governor Moving Fuel Used (Gaseous)")]
        SPNTripPTOMovingFuelUsedNaturalGas = 1008,

        [Description("Trip PTO Governor Non-moving Fuel Used (Gaseous)")]
        SPNTripPTONonmovingFuelUsedNaturalGas = 1009,

        [Description("Trip Vehicle Idle Fuel Used (Gaseous)")]
        SPNTripVehicleIdleFuelUsedNaturalGas = 1010,

        [Description("Trip Cruise Fuel Used (Gaseous)")]
        SPNTripCruiseFuelUsedNaturalGas = 1011,

        [Description("Trip Drive Fuel Economy (Gaseous)")]
        SPNTripDriveFuelEconomyNaturalGas = 1012,

        [Description("Trip Maximum Engine Speed")]
        SPNTripMaximumEngineSpeed = 1013,

        [Description("Trip Average Engine Speed")]
        SPNTripAverageEngineSpeed = 1014,

        [Description("Trip Drive Average Load Factor")]
        SPNTripDriveAverageLoadFactor = 1015,

        [Description("Total Drive Average Load Factor")]
        SPNTotalDriveAverageLoadFactor = 1016,

        [Description("Total Engine Cruise Time")]
        SPNTotalEngineCruiseTime = 1017,

        [Description("Trip Sudden Decelerations")]
        SPNTripSuddenDecelerations = 1023,

        [Description("Total Engine PTO Governor Fuel Used")]
        SPNTotalEnginePTOFuelUsed = 1028,

        [Description("Trip Average Fuel Rate")]
        SPNTripAverageFuelRate = 1029,

        /// <summary>
        /// The gaseous PTO fuel total at 1030 is two above its liquid form at 1028. The gaseous
        /// average fuel rate at 1031 is likewise two above 1029.
        /// </summary>
        [Description("Total Engine PTO Governor Fuel Used (Gaseous)")]
        SPNTotalEnginePTOFuelUsedNaturalGas = 1030,

        [Description("Trip Average Fuel Rate (Gaseous)")]
        SPNTripAverageFuelRateNaturalGas = 1031,

        [Description("Trip Cruise Time")]
        SPNTripCruiseTime = 1034,

        [Description("Trip PTO Governor Time")]
        SPNTripPTOTime = 1035,

        [Description("Trip Engine Running Time")]
        SPNTripEngineRunningTime = 1036,

        [Description("Trip Idle Time")]
        SPNTripIdleTime = 1037,

        [Description("Trip Air Compressor On Time")]
        SPNTripAirCompressorOnTime = 1038,

        [Description("Trip Fuel (Gaseous)")]
        SPNTripFuelNaturalGasX = 1039,

        [Description("Total Fuel Used (Gaseous)")]
        SPNTotalFuelUsedNaturalGasX = 1040,

        [Description("Engine Coolant Load Increase")]
        SPNEngineCoolantLoadIncrease = 1082,

        [Description("Intended Retarder Percent Torque")]
        SPNIntendedRetarderPercentTorque = 1085,

        [Description("Engine Gaseous Fuel Correction Factor")]
        SPNGaseousFuelCorrectionFactor = 1116,

        [Description("EBS Brake Switch")]
        SPNEBSBrakeSwitch = 1121,

        [Description("Engine Intercooler Thermostat Opening")]
        SPNEngineIntercoolerThermostatOpening = 1134,

        [Description("Engine Operation Time Since Rebuild")]
        SPNEngineOperationTimeSinceRebuild = 1193,

        [Description("Engine Pre filter Oil Pressure")]
        SPNPrefilterOilPressure = 1208,

        [Description("Engine Exhaust Gas Pressure")]
        SPNEngineExhaustGasPressure = 1209,

        [Description("Engine Fuel Rack Position")]
        SPNRackPosition = 1210,

        [Description("Malfunction Indicator Lamp Status")]
        SPNMalfunctionIndicatorLightStatus = 1213,

        /// <summary>
        /// In J1939 these three members, 1214 to 1216, together with
        /// SPNDiagnosticSPNConversionMethod at 1706, make up one diagnostic trouble code entry.
        /// TJBusPGN names the active trouble code group as PGNDM1 at 65226.
        /// </summary>
        [Description("Suspect Parameter Number")]
        SPNDiagnosticSPN = 1214,

        [Description("Failure Mode Identifier")]
        SPNDiagnosticFMI = 1215,

        [Description("Occurrence Count")]
        SPNDiagnosticOccurrenceCount = 1216,

        [Description("Engine Shutdown Override Switch")]
        SPNEngineShutdownOverride = 1237,

        [Description("Traction Control Override Switch")]
        SPNTractionControlOverrideSwitch = 1238,

        [Description("Engine Gas Mass Flow Rate 1")]
        SPNMassFlowNaturalGas = 1241,

        [Description("Instantaneous Estimated Brake Power")]
        SPNInstantaneousEstimatedBrakePower = 1242,

        [Description("ABS Fully Operational")]
        SPNABSFullyOperational = 1243,

        [Description("Engine Fuel Specific Gravity")]
        SPNFuelSpecificGravity = 1389,

        [Description("Road Speed Limit Status")]
        SPNRoadSpeedLimitStatus = 1437,

        [Description("ABS/EBS Amber Warning Signal (Powered Vehicle)")]
        SPNABSEBSAmberWarningState = 1438,

        [Description("EBS Red Warning Signal")]
        SPNEBSRedWarningState = 1439,

        [Description("Source Address of Controlling Device for Retarder Control")]
        SPNSourceAddressofControllingDeviceforRetarderControl = 1480,

        [Description("Source Address of Controlling Device for Engine Control")]
        SPNSourceAddressofControllingDeviceforEngineControl = 1483,

        [Description("Speed of forward vehicle")]
        SPNSpeedofForwardVehicle = 1586,

        [Description("Distance to forward vehicle")]
        SPNDistancetoForwardVehicle = 1587,

        [Description("Adaptive Cruise Control Set Speed")]
        SPNAdaptiveCruiseControlSetSpeed = 1588,

        [Description("Adaptive cruise control set distance mode")]
        SPNAdaptiveCruiseControlSetDistanceMode = 1589,

        [Description("Adaptive Cruise Control Mode")]
        SPNAdaptiveCruiseControlMode = 1590,

        [Description("Road curvature")]
        SPNRoadCurvature = 1591,

        [Description("Front Axle Left Wheel Speed")]
        SPNFrontAxleLeftWheelSpeed = 1592,

        [Description("Front axle right wheel speed")]
        SPNFrontAxleRightWheelSpeed = 1593,

        [Description("Rear axle left wheel speed")]
        SPNRearAxleLeftWheelSpeed = 1594,

        [Description("Rear axle right wheel speed")]
        SPNRearAxleRightWheelSpeed = 1595,

        /// <summary>
        /// The member name and the Description ("Vehicle Motion") differ. This value begins an
        /// unbroken run from 1611 to 1624 of fourteen driver and tachograph members.
        /// </summary>
        [Description("Vehicle Motion")]
        SPNDriverRecognize = 1611,

        [Description("Driver 1 working state")]
        SPNDriver1WorkingState = 1612,

        [Description("Driver 2 working state")]
        SPNDriver2WorkingState = 1613,

        [Description("Vehicle Overspeed")]
        SPNVehicleOverspeed = 1614,

        [Description("Driver card driver 1")]
        SPNDriverCardDriver1 = 1615,

        [Description("Driver card driver 2")]
        SPNDriverCardDriver2 = 1616,

        [Description("Driver 1 Time Related States")]
        SPNDriver1TimeRelatedStates = 1617,

        [Description("Driver 2 Time Related States")]
        SPNDriver2TimeRelatedStates = 1618,

        [Description("Direction indicator")]
        SPNDirectionIndication = 1619,

        [Description("Tachograph performance")]
        SPNTachographPerformance = 1620,

        [Description("Handling information")]
        SPNHandlingInformation = 1621,

        [Description("System event")]
        SPNSystemEvent = 1622,

        [Description("Tachograph output shaft speed")]
        SPNTachographOutputShaftSpeed = 1623,

        [Description("Tachograph vehicle speed")]
        SPNTachographVehicleSpeed = 1624,

        [Description("Cruise Control Pause Switch")]
        SPNCruiseControlPauseSwitch = 1633,

        [Description("Hydraulic Temperature")]
        SPNHydraulicTemperature = 1638,

        [Description("Fan Speed")]
        SPNFanSpeed = 1639,

        [Description("Retarder Requesting Brake Light")]
        SPNRetarderRequestingBrakeLight = 1667,

        [Description("Engine Starter Mode")]
        SPNEngineStarterMode = 1675,

        [Description("CTI Wheel End Electrical Fault")]
        SPNCTIWheelEndElectricalFault = 1697,

        [Description("CTI Tire Status")]
        SPNCTITireStatus = 1698,

        [Description("CTI Wheel Sensor Status")]
        SPNCTIWheelSensorStatus = 1699,

        [Description("Lane Departure Imminent, Left Side")]
        SPNLaneDepartureImminentLeftSide = 1700,

        [Description("Lane Departure Imminent, Right Side")]
        SPNLaneDepartureImminentRightSide = 1701,

        [Description("Lane Departure Indication Enable Status")]
        SPNLaneDepartureIndicationEnableStatus = 1702,

        [Description("SPN Conversion Method")]
        SPNDiagnosticSPNConversionMethod = 1706,

        [Description("Lane Tracking Status Left Side")]
        SPNLaneTrackingStatusLeftSide = 1710,

        [Description("Lane Tracking Status Right Side")]
        SPNLaneTrackingStatusRightSide = 1711,

        [Description("Hydraulic Oil Filter Restriction Switch")]
        SPNHydraulicOilFilterRestrictionSwitch = 1713,

        [Description("Drivers Demand Retarder - Percent Torque")]
        SPNDriversDemandRetarderPercentTorque = 1715,

        [Description("Retarder Selection non engine")]
        SPNRetarderSelectionNonEngine = 1716,

        [Description("Actual Maximum Available Retarder - Percent Torque")]
        SPNActualMaximumAvailableRetarderPercentTorque = 1717,

        [Description("ACC Distance Alert Signal")]
        SPNAdaptiveCruiseControlDistanceAlertSignal = 1796,

        [Description("ACC System Shutoff Warning")]
        SPNAdaptiveCruiseControlSystemShutoffWarning = 1797,

        [Description("ACC Target Detected")]
        SPNAdaptiveCruiseControlTargetDetected = 1798,

        [Description("Battery 1 Temperature")]
        SPNBattery1Temperature = 1800,

        [Description("Battery 2 Temperature")]
        SPNBattery2Temperature = 1801,

        [Description("Steering Wheel Angle")]
        SPNSteeringWheelAngle = 1807,

        [Description("Yaw Rate")]
        SPNYawRate = 1808,

        [Description("Lateral Acceleration")]
        SPNLateralAcceleration = 1809,

        [Description("Longitudinal Acceleration")]
        SPNLongitudinalAcceleration = 1810,

        [Description("Steering Wheel Turn Counter")]
        SPNSteeringWheelTurnCounter = 1811,

        [Description("Steering Wheel Angle Sensor Type")]
        SPNSteeringWheelAngleSensorType = 1812,

        [Description("Transmission Mode 1")]
        SPNTransmissionMode1 = 1852,

        [Description("Transmission Mode 2")]
        SPNTransmissionMode2 = 1853,

        [Description("Transmission Mode 3")]
        SPNTransmissionMode3 = 1854,

        [Description("Transmission Mode 4")]
        SPNTransmissionMode4 = 1855,

        [Description("Seat Belt Switch")]
        SPNSeatBeltSwitch = 1856,

        [Description("Winch Oil Pressure Switch")]
        SPNWinchOilPressureSwitch = 1857,

        /// <summary>
        /// The lighting members step by two: 2348, 2350 and 2352, then 2368 through 2392, then
        /// 2404. No odd number in this stretch is named.
        /// </summary>
        [Description("High Beam Head Light Data")]
        SPNHighBeamHeadLightData = 2348,

        [Description("Low Beam Head Light Data")]
        SPNLowBeamHeadLightData = 2350,

        [Description("Alternate Beam Head Light Data")]
        SPNAlternateBeamHeadLightData = 2352,

        [Description("Left Turn Signal Lights")]
        SPNLeftTurnSignalLights = 2368,

        [Description("Right Turn Signal Lights")]
        SPNRightTurnSignalLights = 2370,

        [Description("Left Stop Light")]
        SPNLeftStopLight = 2372,

        [Description("Right Stop Light")]
        SPNRightStopLight = 2374,

        [Description("Center Stop Light")]
        SPNCenterStopLight = 2376,

        [Description("Tractor Marker Light")]
        SPNTractorMarkerLight = 2378,

        [Description("Implement Marker Light")]
        SPNImplementMarkerLight = 2380,

        [Description("Tractor Clearance Light")]
        SPNTractorClearanceLight = 2382,

        [Description("Implement Clearance Light")]
        SPNImplementClearanceLight = 2384,

        [Description("Rotating Beacon Light")]
        SPNRotatingBeaconLight = 2386,

        [Description("Tractor Front Fog Lights")]
        SPNTractorFrontFogLights = 2388,

        [Description("Rear Fog Lights")]
        SPNRearFogLights = 2390,

        [Description("Back Up Light and Alarm Horn")]
        SPNBackupLightAndAlarmHorn = 2392,

        [Description("Running Light")]
        SPNRunningLight = 2404,

        [Description("Engine Demand - Percent Torque")]
        SPNEngineDemandPercentTorque = 2432,

        /// <summary>
        /// The Description ends in RQST, the short name TJBusPGN gives to 59904 (PGNRQST). The
        /// parameter named here carries a group number, so its value lies in TJBusPGN's number
        /// space rather than this enum's.
        /// </summary>
        [Description("Parameter Group Number (RQST)")]
        SPNPGNRequested = 2540,

        [Description("Tire Air Leakage Rate")]
        SPNTireAirLeakageRate = 2586,

        [Description("Tire Pressure Threshold Detection")]
        SPNTirePressureThresholdDetection = 2587,

        [Description("Hydraulic Oil Level")]
        SPNHydraulicOilLevel = 2602,

        [Description("Front Operator Wiper Switch")]
        SPNFrontOperatorWiperSwitch = 2863,

        [Description("Main Light Switch")]
        SPNMainLightSwitch = 2872,

        [Description("Work Light Switch")]
        SPNWorkLightSwitch = 2873,

        [Description("High Low Beam Switch")]
        SPNHighLowBeamSwitch = 2874,

        [Description("Hazard Light Switch")]
        SPNHazardLightSwitch = 2875,

        [Description("Turn Signal Switch")]
        SPNTurnSignalSwitch = 2876,

        [Description("ECU Part Number")]
        SPNECUPartNumber = 2901,

        [Description("Accelerator Pedal 2 Low Idle Switch")]
        SPNAcceleratorPedal2LowIdleSwitch = 2970,

        [Description("Vehicle Acceleration Rate Limit Status")]
        SPNVehicleAcceleratorRateLimitStatus = 2979,

        /// <summary>
        /// This member shares the text "Tire Location" with SPNTireLocation at 929, so the two
        /// differ only by name and value.
        /// </summary>
        [Description("Tire Location")]
        SPNReferenceTireLocation = 3190,

        [Description("Reference Tire Pressure")]
        SPNTireReferencePressure = 3191,

        [Description("Time Since Engine Start")]
        SPNEngineRunTime = 3301,

        [Description("Actual Maximum Available Engine - Percent Torque")]
        SPNActualMaximumAvailableEnginePercentTorque = 3357,

        [Description("Lane Departure Left")]
        SPNLaneDepartureLeft = 3565,

        [Description("Lane Departure Right")]
        SPNLaneDepartureRight = 3566,

        [Description("High Resolution Engine Trip Fuel")]
        SPNHighResolutionEngineTripFuel = 5053,

        [Description("High Resolution Engine Total Fuel Used")]
        SPNHighResolutionEngineTotalFuelUsed = 5054,

        [Description("Lateral Acceleration Extended Range")]
        SPNLateralAccelerationExtendedRange = 5347,

        [Description("Longitudinal Acceleration Extended Range")]
        SPNLongitudinalAccelerationExtendedRange = 5348,

        [Description("Vertical Acceleration Extended Range")]
        SPNVerticalAccelerationExtendedRange = 5349,

        [Description("Lateral Acceleration Extended Range Figure of Merit")]
        SPNLateralAccelerationExtendedRangeFigureOfMerit = 5350,

        [Description("Longitudinal Acceleration Extended Range Figure of Merit")]
        SPNLongitudinalAccelerationExtendedRangeFigureOfMerit = 5351,

        [Description("Vertical Acceleration Extended Range Figure of Merit")]
        SPNVerticalAccelerationExtendedRangeFigureOfMerit = 5352,

        /// <summary>
        /// 5353 is the highest standard member, closing the consecutive run 5347 to 5353.
        /// Everything from 5354 up to the project band is unnamed.
        /// </summary>
        [Description("Support Variable Transmission Repetition Rate for Acceleration Sensor")]
        SPNSupportVariableTransmissionRepetitionRateForAccelerationSensor = 5353,

        // The project's own SPNs from here on (TJBusSPNUtilities.SPNFCBase), not SAE's
        [Description("FC Truck Status")]
        SPNFCTruckStatus = 28672,

        /// <summary>
        /// SPNFCTruckStatus, the first project member, is 28672 = 0x7000, far above the highest
        /// standard member at 5353. Standard and project values therefore cannot coincide unless a
        /// standard addition reaches 28672.
        /// </summary>
        [Description("FC Ignition IO")]
        SPNFCIgnitionIO = 28673,

        [Description("FC Time Of Day")]
        SPNFCTimeOfDay = 28674,

        [Description("FC Day Of Week")]
        SPNFCDayOfWeek = 28675,

        [Description("FC Clock")]
        SPNFCClock = 28676,

        [Description("FC Low Voltage")]
        SPNFCLowVoltage = 28677,

        [Description("FC Data Flow Count")]
        SPNFCDataFlowCount = 28678,

        /// <summary>
        /// 28679 closes the first eight project members, 28672 to 28679, one per value. The raw GPS
        /// group starts at the next value, 28680.
        /// </summary>
        [Description("FC Wheel Based Vehicle Acceleration")]
        SPNFCWheelBasedVehicleAcceleration = 28679,

        // Project's own: raw GPS values (SPNFCGPSBase)
        [Description("FC GPSGGA")]
        SPNFCGPSGGA = 28680,

        /// <summary>
        /// The raw GPS group begins at 28680, eight above 28672, and runs without a gap to 28692,
        /// thirteen members in all.
        /// </summary>
        [Description("FC GPS Fix Time")]
        SPNFCGPSFixTime = 28681,

        [Description("FC GPS Raw Latitude")]
        SPNFCGPSRawLatitude = 28682,

        [Description("FC GPS Raw Longitude")]
        SPNFCGPSRawLongitude = 28683,

        [Description("FC GPS Raw Altitude")]
        SPNFCGPSRawAltitude = 28684,

        [Description("FC GPS Fix Quality")]
        SPNFCGPSFixQuality = 28685,

        [Description("FC GPS Number Of Satellites")]
        SPNFCGPSNumberOfSatellites = 28686,

        /// <summary>
        /// Unlike its neighbours this member's name starts SPNGC, while its Description starts "FC"
        /// like the rest of its group. A selection of members by the SPNFC name prefix would leave
        /// this one out.
        /// </summary>
        [Description("FC GPS Horizontal Dilution")]
        SPNGCGPSHorizontalDilution = 28687,

        [Description("FC GPSRMC")]
        SPNFCGPSRMC = 28688,

        [Description("FC GPS Fix Date")]
        SPNFCGPSFixDate = 28689,

        [Description("FC GPS Status")]
        SPNFCGPSStatus = 28690,

        [Description("FC GPS Raw Speed")]
        SPNFCGPSRawSpeed = 28691,

        [Description("FC GPS Track Angle")]
        SPNFCGPSTrackAngle = 28692,

        // Project's own: derived GPS values (SPNFCGPSDerivedBase)
        [Description("FC GPS Longitudinal Acceleration")]
        SPNFCGPSLongitudinalAcceleration = 28693,

        /// <summary>
        /// The derived GPS group begins at 28693, right after SPNFCGPSTrackAngle at 28692, and runs
        /// without a gap to 28703, eleven members.
        /// </summary>
        [Description("FC GPS Lateral Acceleration")]
        SPNFCGPSLateralAcceleration = 28694,

        /// <summary>
        /// Latitude is named three times: the standard SPNLatitude at 584, the raw form at 28682
        /// and this derived form at 28695. Longitude follows the same pattern at 585, 28683 and
        /// 28696.
        /// </summary>
        [Description("FC GPS Latitude")]
        SPNFCGPSLatitude = 28695,

        [Description("FC GPS Longitude")]
        SPNFCGPSLongitude = 28696,

        [Description("FC GPS Altitude")]
        SPNFCGPSAltitude = 28697,

        [Description("FC GPS Speed")]
        SPNFCGPSSpeed = 28698,

        [Description("FC GPS Grade")]
        SPNFCGPSGrade = 28699,

        [Description("FC GPS Distance")]
        SPNFCGPSDistance = 28700,

        [Description("FC GPS Yaw Rate")]
        SPNFCGPSYawRate = 28701,

        [Description("FC GPS Daylight")]
        SPNFCGPSDaylight = 28702,

        [Description("FC GPS Odometer")]
        SPNFCGPSOdometer = 28703,

        // Project's own: SPNFCOtherBase
        [Description("FC Accelerometer Longitudinal Acceleration")]
        SPNFCAccelerometerLongitudinalAcceleration = 28704,

        /// <summary>
        /// The accelerometer group begins at 28704 with longitudinal acceleration. Longitudinal
        /// acceleration is thus named four times: 1810, the extended range 5348, the GPS form 28693
        /// and the accelerometer form 28704. Each is a different value.
        /// </summary>
        [Description("FC Accelerometer Lateral Acceleration")]
        SPNFCAccelerometerLateralAcceleration = 28705,

        [Description("FC Accelerometer Vertical Acceleration")]
        SPNFCAccelerometerVerticalAcceleration = 28706,

        [Description("FC Vehicle Weight")]
        SPNFCVehicleWeight = 28707,

        [Description("FC Vehicle Length")]
        SPNFCVehicleLength = 28708,

        [Description("FC Vehicle Height")]
        SPNFCVehicleHeight = 28709,

        [Description("FC Vehicle Number Of Trailers")]
        SPNFCVehicleNumberOfTrailers = 28710,

        /// <summary>
        /// The CPU utilisation and thread count members take 28711 to 28714 in order.
        /// </summary>
        [Description("FC CPU Total Utilization")]
        SPNFCCPUTotalUtilization = 28711,

        [Description("FC CPU Current Process Utilization")]
        SPNFCCPUCurrentProcessUtilization = 28712,

        [Description("FC CPU Total Thread Count")]
        SPNFCCPUTotalThreadCount = 28713,

        [Description("FC CPU Current Process Thread Count")]
        SPNFCCPUCurrentProcessThreadCount = 28714,

        /// <summary>
        /// 28715 is skipped: SPNFCCPUCurrentProcessThreadCount is 28714 and this member is 28716,
        /// so no member has 28715 and a cast of it has no name.
        /// </summary>
        [Description("FC Device Docked")]
        SPNFCDeviceDocked = 28716,

        /// <summary>
        /// The four GPIO members are consecutive, so GPIO n sits at 28716 + n. For example, GPIO3
        /// is 28716 + 3 = 28719.
        /// </summary>
        [Description("FC GPIO1")]
        SPNFCGPIO1 = 28717,

        [Description("FC GPIO2")]
        SPNFCGPIO2 = 28718,

        [Description("FC GPIO3")]
        SPNFCGPIO3 = 28719,

        [Description("FC GPIO4")]
        SPNFCGPIO4 = 28720,

        [Description("FC Cradle ID")]
        SPNFCCradleID = 28721,

        [Description("FC Vehicle CAN Data Bus Packet Count")]
        SPNFCVehicleCANDataBusPacketCount = 28722,

        [Description("FC Vehicle1708 Data Bus Packet Count")]
        SPNFCVehicle1708DataBusPacketCount = 28723,

        [Description("FC Memory Load")]
        SPNFCMemoryLoad = 28724,

        [Description("FC Memory Available Physical")]
        SPNFCMemoryAvailablePhysical = 28725,

        /// <summary>
        /// Drum rotation speed, direction and count take 28726 to 28728. Further drum rotation
        /// members appear much later, from 28840 to 28848, and SPNFCDrumVolume is at 28849.
        /// </summary>
        [Description("FC Drum Rotation Speed")]
        SPNFCDrumRotationSpeed = 28726,

        [Description("FC Drum Rotation Direction")]
        SPNFCDrumRotationDirection = 28727,

        [Description("FC Drum Rotation Count")]
        SPNFCDrumRotationCount = 28728,

        /// <summary>
        /// The project odometer at 28729 is separate from SPNFCGPSOdometer at 28703 and the
        /// standard SPNTotalVehicleDistance at 245.
        /// </summary>
        [Description("FC Odometer")]
        SPNFCOdometer = 28729,

        [Description("FC Engine Fuel")]
        SPNFCEngineFuel = 28730,

        [Description("FC Engine Hours")]
        SPNFCEngineHours = 28731,

        /// <summary>
        /// The project idle fuel at 28732 stands apart from the standard SPNTotalIdleFuelUsed at
        /// 236 and from SPNFCQualifiedIdleFuel at 28736, the last member of this group.
        /// </summary>
        [Description("FC Idle Fuel")]
        SPNFCIdleFuel = 28732,

        [Description("FC Idle Hours")]
        SPNFCIdleHours = 28733,

        [Description("FC Vehicle Idle")]
        SPNFCVehicleIdle = 28734,

        [Description("FC Qualified Idle Hours")]
        SPNFCQualifiedIdleHours = 28735,

        [Description("FC Qualified Idle Fuel")]
        SPNFCQualifiedIdleFuel = 28736,

        // Project's own: SPNFCMobileyeBase
        [Description("FC Mobileye Forward Collision Warning Alert Signaland Tamper Alert")]
        SPNFCMobileyeForwardCollisionWarningAlertSignalandTamperAlert = 28737,

        /// <summary>
        /// This group opens at 28737 and runs without a gap to 28753, seventeen members.
        /// </summary>
        [Description("FC Mobileye Forward Collision Warning Indicator")]
        SPNFCMobileyeForwardCollisionWarningIndicator = 28738,

        [Description("FC Mobileye Headway Monitoring Warning Indicator")]
        SPNFCMobileyeHeadwayMonitoringWarningIndicator = 28739,

        [Description("FC Mobileye Pedestrian Collision Warning Indicator")]
        SPNFCMobileyePedestrianCollisionWarningIndicator = 28740,

        [Description("FC Mobileye Headway Warning Level")]
        SPNFCMobileyeHeadwayWarningLevel = 28741,

        [Description("FC Mobileye Night Time Indicator")]
        SPNFCMobileyeNightTimeIndicator = 28742,

        [Description("FC Mobileye Dusk Time Indicator")]
        SPNFCMobileyeDuskTimeIndicator = 28743,

        [Description("FC Mobileye Sound Type")]
        SPNFCMobileyeSoundType = 28744,

        [Description("FC Mobileye Failsafe")]
        SPNFCMobileyeFailsafe = 28745,

        [Description("FC Mobileye Maintenance")]
        SPNFCMobileyeMaintenance = 28746,

        [Description("FC Mobileye Stopped")]
        SPNFCMobileyeStopped = 28747,

        [Description("FC Mobileye Pedestrian In Danger Zone")]
        SPNFCMobileyePedestrianInDangerZone = 28748,

        [Description("FC Mobileye Pedestrian Collision Warning")]
        SPNFCMobileyePedestrianCollisionWarning = 28749,

        /// <summary>
        /// Each of the last four members of this group pairs a value with a validity member one
        /// above it: headway measurement 28750 with 28751, and error code 28752 with 28753.
        /// </summary>
        [Description("FC Mobileye Headway Measurement")]
        SPNFCMobileyeHeadwayMeasurement = 28750,

        [Description("FC Mobileye Headway Valid")]
        SPNFCMobileyeHeadwayValid = 28751,

        [Description("FC Mobileye Error Code")]
        SPNFCMobileyeErrorCode = 28752,

        [Description("FC Mobileye Error Valid")]
        SPNFCMobileyeErrorValid = 28753,

        // Project's own: SPNFCOtherBase2
        [Description("FC Current Gear Factor")]
        SPNFCCurrentGearFactor = 28754,

        /// <summary>
        /// This group opens at 28754 with four consecutive members, 28754 to 28757, and then jumps.
        /// </summary>
        [Description("FC Fuel Level")]
        SPNFCFuelLevel = 28755,

        [Description("FC Calculated Fuel Level")]
        SPNFCCalculatedFuelLevel = 28756,

        [Description("FC Fuel Theft")]
        SPNFCFuelTheft = 28757,

        /// <summary>
        /// No member has 28758 to 28761, so the theft signal sits at 28762, five above
        /// SPNFCFuelTheft at 28757. Nothing uses 28763 to 28765 either.
        /// </summary>
        [Description("FC Fuel Theft Signal")]
        SPNFCFuelTheftSignal = 28762,

        // Project's own: SPNFCIBBProbeBase
        [Description("FC IBB Diagnostic Code")]
        SPNFCIBBDiagnosticCode = 28766,

        /// <summary>
        /// The IBB group opens at 28766 with the diagnostic code and runs without a gap to 28792,
        /// twenty-seven members.
        /// </summary>
        [Description("FC IBB Pressure")]
        SPNFCIBBPressure = 28767,

        [Description("FC IBB Drum RPM")]
        SPNFCIBBDrumRPM = 28768,

        [Description("FC IBB Yield")]
        SPNFCIBBYield = 28769,

        [Description("FC IBB Viscosity")]
        SPNFCIBBViscosity = 28770,

        [Description("FC IBB Workability")]
        SPNFCIBBWorkability = 28771,

        [Description("FC IBB Work Permissive")]
        SPNFCIBBWorkPermissive = 28772,

        [Description("FC IBB Work Reliability")]
        SPNFCIBBWorkReliability = 28773,

        [Description("FC IBB Volume")]
        SPNFCIBBVolume = 28774,

        [Description("FC IBB Volume Reliability")]
        SPNFCIBBVolumeReliability = 28775,

        [Description("FC IBB Angle")]
        SPNFCIBBAngle = 28776,

        [Description("FC IBB Sleep Position")]
        SPNFCIBBSleepPosition = 28777,

        [Description("FC IBB Ratio")]
        SPNFCIBBRatio = 28778,

        [Description("FC IBB Turn Number")]
        SPNFCIBBTurnNumber = 28779,

        [Description("FC IBB Turn Count Positive")]
        SPNFCIBBTurnCountPositive = 28780,

        [Description("FC IBB Turn Count Negative")]
        SPNFCIBBTurnCountNegative = 28781,

        [Description("FC IBB Probe Temperature")]
        SPNFCIBBProbeTemperature = 28782,

        [Description("FC IBB Water Temperature")]
        SPNFCIBBWaterTemperature = 28783,

        [Description("FC IBB Tilt")]
        SPNFCIBBTilt = 28784,

        [Description("FC IBB Drum State")]
        SPNFCIBBDrumState = 28785,

        [Description("FC IBB Measurement Index")]
        SPNFCIBBMeasurementIndex = 28786,

        /// <summary>
        /// Water is named by several members: added water 28787, extra water 28788, allowed added
        /// water 28833, customer added water 28866, and the concrete batch extra and allowed water
        /// at 28815 and 28816. All are distinct values.
        /// </summary>
        [Description("FC IBB Added Water")]
        SPNFCIBBAddedWater = 28787,

        [Description("FC IBB Extra Water")]
        SPNFCIBBExtraWater = 28788,

        [Description("FC IBB Mixing End")]
        SPNFCIBBMixingEnd = 28789,

        [Description("FC IBB Battery Status")]
        SPNFCIBBBatteryStatus = 28790,

        [Description("FC IBB Solar Status")]
        SPNFCIBBSolarStatus = 28791,

        [Description("FC IBB Rheo Status")]
        SPNFCIBBRheoStatus = 28792,

        // Project's own: SPNFCLectronix
        [Description("FC Lectronix Current Tire Pressure")]
        SPNFCLectronixCurrentTirePressure = 28793,

        /// <summary>
        /// This group opens at 28793 and runs without a gap to 28804, twelve members.
        /// </summary>
        [Description("FC Lectronix Age Tire Info")]
        SPNFCLectronixAgeTireInfo = 28794,

        [Description("FC Lectronix RF Diag Info")]
        SPNFCLectronixRFDiagInfo = 28795,

        [Description("FC Lectronix Packet Info")]
        SPNFCLectronixPacketInfo = 28796,

        [Description("FC Lectronix Sensor SN")]
        SPNFCLectronixSensorSN = 28797,

        [Description("FC Lectronix CTI Tire Temperature Status")]
        SPNFCLectronixCTITireTemperatureStatus = 28798,

        /// <summary>
        /// Each tire pressure alarm has a String member three above it: general alarm 28799 + 3 =
        /// 28802 and critical alarm 28800 + 3 = 28803. The info member at 28801 is followed by the
        /// status string at 28804.
        /// </summary>
        [Description("FC Tire Pressure General Alarm")]
        SPNFCTirePressureGeneralAlarm = 28799,

        [Description("FC Tire Pressure Critical Alarm")]
        SPNFCTirePressureCriticalAlarm = 28800,

        [Description("FC Tire Pressure Info")]
        SPNFCTirePressureInfo = 28801,

        [Description("FC Tire Pressure General Alarm String")]
        SPNFCTirePressureGeneralAlarmString = 28802,

        [Description("FC Tire Pressure Critical Alarm String")]
        SPNFCTirePressureCriticalAlarmString = 28803,

        [Description("FC Tire Pressure Status String")]
        SPNFCTirePressureStatusString = 28804,

        // Project's own: SPNFCOtherBase3
        [Description("FC IBB Raw Data")]
        SPNFCIBBRawData = 28805,

        /// <summary>
        /// This group opens at 28805 with SPNFCIBBRawData and runs without a gap to 28827,
        /// twenty-three members. The raw IBB member therefore sits outside the IBB group at 28766
        /// to 28792.
        /// </summary>
        [Description("FC Device Battery Temperature")]
        SPNFCDeviceBatteryTemperature = 28806,

        [Description("FC Onboard Scale Weight")]
        SPNFCOnboardScaleWeight = 28807,

        [Description("FC Onboard Scale Unit")]
        SPNFCOnboardScaleUnit = 28808,

        [Description("FC Onboard Scale In Motion")]
        SPNFCOnboardScaleInMotion = 28809,

        /// <summary>
        /// The names of these three counters, 28810 to 28812, echo PGNEEC1 (61444), PGNETC1 (61442)
        /// and PGNERC1 (61440) in TJBusPGN. They are parameter numbers in this enum, not group
        /// numbers.
        /// </summary>
        [Description("FC EEC1 Count")]
        SPNFCEEC1Count = 28810,

        [Description("FC ETC1 Count")]
        SPNFCETC1Count = 28811,

        [Description("FC ERC1 Count")]
        SPNFCERC1Count = 28812,

        [Description("FC Wheel Based Lateral Acceleration")]
        SPNFCWheelBasedLateralAcceleration = 28813,

        [Description("FC GPS Fix Date Time")]
        SPNFCGPSFixDateTime = 28814,

        /// <summary>
        /// The concrete batch members fill 28815 to 28827, thirteen values. TJBusPGN separately
        /// names a concrete batch group at 65529.
        /// </summary>
        [Description("FC Concrete Batch Extra Water")]
        SPNFCConcreteBatchExtraWater = 28815,

        [Description("FC Concrete Batch Allowed Water")]
        SPNFCConcreteBatchAllowedWater = 28816,

        [Description("FC Concrete Batch Actual Water Cement Ratio")]
        SPNFCConcreteBatchActualWaterCementRatio = 28817,

        [Description("FC Concrete Batch Target Water Cement Ratio")]
        SPNFCConcreteBatchTargetWaterCementRatio = 28818,

        [Description("FC Concrete Batch Maximum Water Cement Ratio")]
        SPNFCConcreteBatchMaximumWaterCementRatio = 28819,

        [Description("FC Concrete Batch Actual Cement Weight")]
        SPNFCConcreteBatchActualCementWeight = 28820,

        [Description("FC Concrete Batch Batch Number")]
        SPNFCConcreteBatchBatchNumber = 28821,

        [Description("FC Concrete Batch Actual Volume")]
        SPNFCConcreteBatchActualVolume = 28822,

        [Description("FC Concrete Batch Is Discharging")]
        SPNFCConcreteBatchIsDischarging = 28823,

        [Description("FC Concrete Batch Maximum Temperature")]
        SPNFCConcreteBatchMaximumTemperature = 28824,

        [Description("FC Concrete Batch Minimum Temperature")]
        SPNFCConcreteBatchMinimumTemperature = 28825,

        [Description("FC Concrete Batch Maximum Workability")]
        SPNFCConcreteBatchMaximumWorkability = 28826,

        [Description("FC Concrete Batch Minimum Workability")]
        SPNFCConcreteBatchMinimumWorkability = 28827,

        /// <summary>
        /// No member has 28828 to 28832, so this member at 28833 is five above
        /// SPNFCConcreteBatchMinimumWorkability at 28827.
        /// </summary>
        [Description("FC IBB Allowed Added Water")]
        SPNFCIBBAllowedAddedWater = 28833,

        /// <summary>
        /// 28834 and 28835 are unnamed, so this member is 28836.
        /// </summary>
        [Description("FC Engine Running")]
        SPNFCEngineRunning = 28836,

        /// <summary>
        /// From 28837 to 28857 the values run without a gap, twenty-one members covering IBB
        /// status, drum rotation, probe and air readings.
        /// </summary>
        [Description("FC IBB Turn To Remixed")]
        SPNFCIBBTurnToRemixed = 28837,

        [Description("FC IBB Load Status")]
        SPNFCIBBLoadStatus = 28838,

        [Description("FC IBB Work Limit")]
        SPNFCIBBWorkLimit = 28839,

        [Description("FC Drum Rotation Diagnostic Code")]
        SPNFCDrumRotationDiagnosticCode = 28840,

        [Description("FC Command Assurance Diagnostic Code")]
        SPNFCCommandAssuranceDiagnosticCode = 28841,

        [Description("FC Drum Rotation Water Pulse Count")]
        SPNFCDrumRotationWaterPulseCount = 28842,

        /// <summary>
        /// The numbered pulse counts sit at 28841 + N, so Count2 is 28843 and Count4 is 28845. The
        /// water pulse count takes 28842 between Count2 and the command assurance code at 28841.
        /// </summary>
        [Description("FC Drum Rotation Pulse Count2")]
        SPNFCDrumRotationPulseCount2 = 28843,

        [Description("FC Drum Rotation Pulse Count3")]
        SPNFCDrumRotationPulseCount3 = 28844,

        [Description("FC Drum Rotation Pulse Count4")]
        SPNFCDrumRotationPulseCount4 = 28845,

        [Description("FC Drum Rotation Count Charging")]
        SPNFCDrumRotationCountCharging = 28846,

        [Description("FC Drum Rotation Count Discharging")]
        SPNFCDrumRotationCountDischarging = 28847,

        [Description("FC Drum Rotation Washout Sensor State")]
        SPNFCDrumRotationWashoutSensorState = 28848,

        [Description("FC Drum Volume")]
        SPNFCDrumVolume = 28849,

        [Description("FC Status Trigger")]
        SPNFCStatusTrigger = 28850,

        [Description("FC Probe Self Diagnostic State")]
        SPNFCProbeSelfDiagnosticState = 28851,

        /// <summary>
        /// The air members take 28852 to 28857, and two more follow after a gap: SPNFCAirBTRatio at
        /// 28863 and SPNFCAirCalibrationSupported at 28864.
        /// </summary>
        [Description("FC Air Content")]
        SPNFCAirContent = 28852,

        [Description("FC Air Status")]
        SPNFCAirStatus = 28853,

        [Description("FC Air Reliability")]
        SPNFCAirReliability = 28854,

        [Description("FC Air Batt Status")]
        SPNFCAirBattStatus = 28855,

        [Description("FC Air Timestamp")]
        SPNFCAirTimestamp = 28856,

        [Description("FC Air Precision")]
        SPNFCAirPrecision = 28857,

        /// <summary>
        /// 28858 is unnamed, so this member is 28859.
        /// </summary>
        [Description("FC Last Workability")]
        SPNFCLastWorkability = 28859,

        [Description("FC Last Workability Timestamp")]
        SPNFCLastWorkabilityTimestamp = 28860,

        [Description("FC Pto Sensor State")]
        SPNFCPtoSensorState = 28861,

        /// <summary>
        /// This member at 28862 is separate from SPNFCTruckStatus at 28672, so the two are matched
        /// independently.
        /// </summary>
        [Description("FC Truck Status Meaning")]
        SPNFCTruckStatusMeaning = 28862,

        [Description("FC Air BT Ratio")]
        SPNFCAirBTRatio = 28863,

        [Description("FC Air Calibration Supported")]
        SPNFCAirCalibrationSupported = 28864,

        [Description("FC IBB Work Calc Progress")]
        SPNFCIBBWorkCalcProgress = 28865,

        /// <summary>
        /// 28866 is the highest project member. Nothing is named from 28867 up to the pseudo values
        /// at 32763.
        /// </summary>
        [Description("FC Customer Added Water")]
        SPNFCCustomerAddedWater = 28866,

        // Project's own pseudo SPNs, not SAE's
        [Description("Long (Multi-Packet) Message")]
        SPNLongMessage = 32763,

        /// <summary>
        /// The pseudo members take 32763 to 32766, just under 32767 = 0x7FFF. SPNLongMessage is the
        /// first of them, and this member is 32764.
        /// </summary>
        [Description("Not Available")]
        SPNNotAvailable = 32764,

        /// <summary>
        /// SPNUnknown is 32765, not the top of the UInt16 range as PGNUNKNOWN is in TJBusPGN, so
        /// values from 32767 to 65535 still cast to unnamed values.
        /// </summary>
        [Description("Unknown")]
        SPNUnknown = 32765,

        /// <summary>
        /// 32766 = 0x7FFE is the highest member of the enum. 32767 has no name.
        /// </summary>
        [Description("J1939 Diagnostic Message")]
        SPNJ1939Diagnostic = 32766
    }
}
