/*
 * Maps every module identifier byte to a named member with a DescriptionAttribute text, so a byte
 * value can be cast to TJBusMID and shown by name or description. Each value from 0x00 through
 * 0xFF is named exactly once, so any byte cast lands on a member, while values above 0xFF that the
 * UInt16 base allows have none. The members fall into blocks by value: J1708-prefixed units from
 * 0x00 to 0x44, J1922 groups from 0x45 to 0x56, a J2497 entry at 0x57, reserved and
 * observational-testing values from 0x58 to 0x7F, unprefixed units from 0x80 to 0xFA, and reserved
 * values from 0xFB to 0xFF. With no access modifier the enum is internal, so only code in the same
 * assembly can use it.
 */
using System;
using System.ComponentModel;

namespace GalleDor.Enumerations
{
    /// <summary>
    /// UInt16 is wider than the byte range used here. A value such as 0x100 can be stored and cast
    /// without error but matches no member, so check Enum.IsDefined or the range before relying on
    /// a name or description.
    /// </summary>
    enum TJBusMID : UInt16
    {
        /// <summary>
        /// Engine #1 of this J1708 block is 0x00, which is also default(TJBusMID), so an unset
        /// field of this type reads as this engine rather than as no module.
        /// </summary>
        [Description("J1708 Engine #1")]
        MID1708Engine1 = 0x00,

        [Description("J1708 Engine #2")]
        MID1708Engine2 = 0x01,

        [Description("J1708 Engine #3")]
        MID1708Engine3 = 0x02,

        [Description("J1708 Engine #4")]
        MID1708Engine4 = 0x03,

        /// <summary>
        /// Eight engine members fill 0x00 to 0x07 in order, so engine number n has value n - 1; for
        /// example Engine #5 is 0x04.
        /// </summary>
        [Description("J1708 Engine #5")]
        MID1708Engine5 = 0x04,

        [Description("J1708 Engine #6")]
        MID1708Engine6 = 0x05,

        [Description("J1708 Engine #7")]
        MID1708Engine7 = 0x06,

        [Description("J1708 Engine #8")]
        MID1708Engine8 = 0x07,

        /// <summary>
        /// Brakes and tires each take four values: tractor #1 and #2, then trailer #1 and #2.
        /// Brakes sit at 0x08 to 0x0B and tires at 0x0C to 0x0F, and suspension repeats the same
        /// pattern at 0x10 to 0x13.
        /// </summary>
        [Description("J1708 Brakes - Tractor # 1")]
        MID1708BrakesTractor1 = 0x08,

        [Description("J1708 Brakes - Tractor # 2")]
        MID1708BrakesTractor2 = 0x09,

        [Description("J1708 Brakes - Trailer # 1")]
        MID1708BrakesTrailer1 = 0x0A,

        [Description("J1708 Brakes - Trailer # 2")]
        MID1708BrakesTrailer2 = 0x0B,

        [Description("J1708 Tires - Tractor # 1")]
        MID1708TiresTractor1 = 0x0C,

        [Description("J1708 Tires - Tractor # 2")]
        MID1708TiresTractor2 = 0x0D,

        [Description("J1708 Tires - Trailer # 1")]
        MID1708TiresTrailer1 = 0x0E,

        [Description("J1708 Tires - Trailer # 2")]
        MID1708TiresTrailer2 = 0x0F,

        [Description("J1708 Suspension - Tractor # 1")]
        MID1708SuspensionTractor1 = 0x10,

        [Description("J1708 Suspension - Tractor # 2")]
        MID1708SuspensionTractor2 = 0x11,

        [Description("J1708 Suspension - Trailer # 1")]
        MID1708SuspensionTrailer1 = 0x12,

        [Description("J1708 Suspension - Trailer # 2")]
        MID1708SuspensionTrailer2 = 0x13,

        /// <summary>
        /// Transmissions #1 to #8 run from 0x14 to 0x1B, so transmission n is 0x13 + n; #3 is 0x16.
        /// </summary>
        [Description("J1708 Transmission #1")]
        MID1708Transmission1 = 0x14,

        [Description("J1708 Transmission #2")]
        MID1708Transmission2 = 0x15,

        [Description("J1708 Transmission #3")]
        MID1708Transmission3 = 0x16,

        [Description("J1708 Transmission #4")]
        MID1708Transmission4 = 0x17,

        [Description("J1708 Transmission #5")]
        MID1708Transmission5 = 0x18,

        [Description("J1708 Transmission #6")]
        MID1708Transmission6 = 0x19,

        [Description("J1708 Transmission #7")]
        MID1708Transmission7 = 0x1A,

        [Description("J1708 Transmission #8")]
        MID1708Transmission8 = 0x1B,

        /// <summary>
        /// The charging-system pair at 0x1C and 0x1D and the plain electrical members at 0x1E to
        /// 0x20 all have descriptions starting with "J1708 Electrical", so matching on that text
        /// alone can return any of five members.
        /// </summary>
        [Description("J1708 Electrical – Charging System # 1")]
        MID1708ElectricalChargingSystem1 = 0x1C,

        [Description("J1708 Electrical – Charging System # 2")]
        MID1708ElectricalChargingSystem2 = 0x1D,

        [Description("J1708 Electrical #1")]
        MID1708Electrical1 = 0x1E,

        [Description("J1708 Electrical #2")]
        MID1708Electrical2 = 0x1F,

        [Description("J1708 Electrical #3")]
        MID1708Electrical3 = 0x20,

        [Description("J1708 Cargo - Refrigeration/Heating #1")]
        MID1708CargoRefrigerationHeating1 = 0x21,

        [Description("J1708 Cargo - Refrigeration/Heating #2")]
        MID1708CargoRefrigerationHeating2 = 0x22,

        [Description("J1708 Cargo - Refrigeration/Heating #3")]
        MID1708CargoRefrigerationHeating3 = 0x23,

        /// <summary>
        /// Instrument clusters #1 to #5 sit at 0x24 to 0x28. A separate unprefixed Instrument
        /// Cluster is 0x8C and Instrument Cluster #2 is 0xEA, so the same wording maps to different
        /// bytes depending on the member chosen.
        /// </summary>
        [Description("J1708 Instrument Cluster #1")]
        MID1708InstrumentCluster1 = 0x24,

        [Description("J1708 Instrument Cluster #2")]
        MID1708InstrumentCluster2 = 0x25,

        [Description("J1708 Instrument Cluster #3")]
        MID1708InstrumentCluster3 = 0x26,

        [Description("J1708 Instrument Cluster #4")]
        MID1708InstrumentCluster4 = 0x27,

        [Description("J1708 Instrument Cluster #5")]
        MID1708InstrumentCluster5 = 0x28,

        /// <summary>
        /// Driver information center #2 here is 0x2A, whereas MIDDriverInformationCenter2 further
        /// down is 0xDD. The names differ only by the 1708 part, so pick the member by the byte
        /// value, not by the name.
        /// </summary>
        [Description("J1708 Driver Information Center #1")]
        MID1708DriverInformationCenter1 = 0x29,

        [Description("J1708 Driver Information Center #2")]
        MID1708DriverInformationCenter2 = 0x2A,

        [Description("J1708 Driver Information Center #3")]
        MID1708DriverInformationCenter3 = 0x2B,

        [Description("J1708 Driver Information Center #4")]
        MID1708DriverInformationCenter4 = 0x2C,

        [Description("J1708 Driver Information Center #5")]
        MID1708DriverInformationCenter5 = 0x2D,

        /// <summary>
        /// Cab climate control #1 and #2 are 0x2E and 0x2F. MIDCabClimateControl at 0x92 is a
        /// distinct member whose wording matches without the J1708 prefix.
        /// </summary>
        [Description("J1708 Cab Climate Control # 1")]
        MID1708CabClimateControl1 = 0x2E,

        [Description("J1708 Cab Climate Control #2")]
        MID1708CabClimateControl2 = 0x2F,

        /// <summary>
        /// Diagnostic systems #1 to #8 take eight consecutive values, 0x30 to 0x37, so system n is
        /// 0x2F + n.
        /// </summary>
        [Description("J1708 Diagnostic System #1")]
        MID1708DiagnosticSystem1 = 0x30,

        [Description("J1708 Diagnostic System #2")]
        MID1708DiagnosticSystem2 = 0x31,

        [Description("J1708 Diagnostic System #3")]
        MID1708DiagnosticSystem3 = 0x32,

        [Description("J1708 Diagnostic System #4")]
        MID1708DiagnosticSystem4 = 0x33,

        [Description("J1708 Diagnostic System #5")]
        MID1708DiagnosticSystem5 = 0x34,

        [Description("J1708 Diagnostic System #6")]
        MID1708DiagnosticSystem6 = 0x35,

        [Description("J1708 Diagnostic System #7")]
        MID1708DiagnosticSystem7 = 0x36,

        [Description("J1708 Diagnostic System #8")]
        MID1708DiagnosticSystem8 = 0x37,

        /// <summary>
        /// Trip recorders #1 to #6 follow at 0x38 to 0x3D, and two turbochargers at 0x3E and 0x3F
        /// complete the 64 values 0x00 to 0x3F.
        /// </summary>
        [Description("J1708 Trip Recorder #1")]
        MID1708TripRecorder1 = 0x38,

        [Description("J1708 Trip Recorder #2")]
        MID1708TripRecorder2 = 0x39,

        [Description("J1708 Trip Recorder #3")]
        MID1708TripRecorder3 = 0x3A,

        [Description("J1708 Trip Recorder #4")]
        MID1708TripRecorder4 = 0x3B,

        [Description("J1708 Trip Recorder #5")]
        MID1708TripRecorder5 = 0x3C,

        [Description("J1708 Trip Recorder #6")]
        MID1708TripRecorder6 = 0x3D,

        [Description("J1708 Turbocharger #1")]
        MID1708Turbocharger1 = 0x3E,

        [Description("J1708 Turbocharger #2")]
        MID1708Turbocharger2 = 0x3F,

        /// <summary>
        /// Off-board diagnostics #1 to #5 at 0x40 to 0x44 are the last J1708-prefixed units before
        /// the J1922 groups. MIDOffboardDiagnostics1 and MIDOffboardDiagnostics2 at 0xAC and 0xB4
        /// are separate members.
        /// </summary>
        [Description("J1708 Off-board Diagnostic #1")]
        MID1708OffboardDiagnostic1 = 0x40,

        [Description("J1708 Off-board Diagnostic #2")]
        MID1708OffboardDiagnostic2 = 0x41,

        [Description("J1708 Off-board Diagnostic #3")]
        MID1708OffboardDiagnostic3 = 0x42,

        [Description("J1708 Off-board Diagnostic #4")]
        MID1708OffboardDiagnostic4 = 0x43,

        [Description("J1708 Off-board Diagnostic #5")]
        MID1708OffboardDiagnostic5 = 0x44,

        /// <summary>
        /// From 0x45 to 0x56 the J1922 members come in groups per unit. Each group has a link to
        /// the powertrain, then its initialization and initialization request, sometimes one more
        /// message, then a reserved value. The engine group is 0x45 to 0x49 and the transmission
        /// group is 0x4A to 0x4E.
        /// </summary>
        [Description("J1922 Engine to Powertrain")]
        MID1922EngineToPowertrain = 0x45,

        [Description("J1922  Engine to Powertrain  - Initialization")]
        MID1922EngineToPowertrainInitialization = 0x46,

        [Description("J1922  Engine to Powertrain - Initialization Request")]
        MID1922EngineToPowertrainInitializationRequest = 0x47,

        [Description("J1922  Engine to Powertrain – Transmission Current Gear Request")]
        MID1922EngineToTransmissionCurrentGearRequest = 0x48,

        [Description("J1922 Engine- reserved)")]
        MID1922EngineReserved = 0x49,

        [Description("J1922 Transmission to Powertrain)")]
        MID1922TransmissionToPowertrain = 0x4A,

        [Description("J1922 Transmission to Powertrain - Initialization)")]
        MID1922TransmissionToPowertrainInitialization = 0x4B,

        [Description("J1922 Transmission to Powertrain - Initialization Request)")]
        MID1922TransmissionToPowertrainInitializationRequest = 0x4C,

        [Description("J1922 Transmission to Powertrain - Current Gear Number)")]
        MID1922TransmissionToPowertrainCurrentGearNumber = 0x4D,

        [Description("J1922 Transmission- reserved)")]
        MID1922TransmissionReserved = 0x4E,

        /// <summary>
        /// The ABS/traction control and retarder groups have no extra message, so each spans four
        /// values: 0x4F to 0x52 and 0x53 to 0x56.
        /// </summary>
        [Description("J1922 ABS/Traction Control to Powertrain)")]
        MID1922ABSTractionControlToPowertrain = 0x4F,

        [Description("J1922 ABS/Traction Control   to   Powertrain   –   Initialization)")]
        MID1922ABSTractionControlToPowertrainInitialization = 0x50,

        [Description("J1922 ABS/Traction Control   to   Powertrain   –   Initialization   Request)")]
        MID1922ABSTractionControlToPowertrainInitializationRequest = 0x51,

        [Description("J1922 ABS/Traction Control – reserved)")]
        MID1922ABSTractionControlReserved = 0x52,

        [Description("J1922 Retarder to Powertrain)")]
        MID1922RetarderToPowertrain = 0x53,

        [Description("J1922  Retarder   to   Powertrain   -  Initialization)")]
        MID1922RetarderToPowertrainInitialization = 0x54,

        [Description("J1922  Retarded   to   Powertrain  -    Initialization Request)")]
        MID1922RetardedToPowertrainInitializationRequest = 0x55,

        [Description("J1922 Retarder – reserved)")]
        MID1922RetarderReserved = 0x56,

        /// <summary>
        /// 0x57 is the single J2497 entry. It sits between the J1922 groups and the reserved range
        /// that starts at 0x58.
        /// </summary>
        [Description("J2497 POWERLINE)")]
        MID2497Powerline = 0x57,

        /// <summary>
        /// The digits in these reserved names are not the byte value: MID1708Reserved01 is 0x58 and
        /// MID1708Reserved10 is 0x60. Compare by value, or by the hex text in the description.
        /// </summary>
        [Description("MID reserved 0x58)")]
        MID1708Reserved01 = 0x58,

        [Description("MID reserved 0x59)")]
        MID1708Reserved02 = 0x59,

        [Description("MID reserved 0x5A)")]
        MID1708Reserved03 = 0x5A,

        [Description("MID reserved 0x5B)")]
        MID1708Reserved04 = 0x5B,

        [Description("MID reserved 0x5C)")]
        MID1708Reserved05 = 0x5C,

        [Description("MID reserved 0x5D)")]
        MID1708Reserved06 = 0x5D,

        [Description("MID reserved 0x5E)")]
        MID1708Reserved07 = 0x5E,

        [Description("MID reserved 0x5F)")]
        MID1708Reserved08 = 0x5F,

        [Description("MID reserved 0x60)")]
        MID1708Reserved10 = 0x60,

        [Description("MID reserved 0x61)")]
        MID1708Reserved11 = 0x61,

        [Description("MID reserved 0x62)")]
        MID1708Reserved12 = 0x62,

        [Description("MID reserved 0x63)")]
        MID1708Reserved13 = 0x63,

        [Description("MID reserved 0x64)")]
        MID1708Reserved14 = 0x64,

        [Description("MID reserved 0x65)")]
        MID1708Reserved15 = 0x65,

        [Description("MID reserved 0x66)")]
        MID1708Reserved16 = 0x66,

        [Description("MID reserved 0x67)")]
        MID1708Reserved17 = 0x67,

        [Description("MID reserved 0x68)")]
        MID1708Reserved18 = 0x68,

        [Description("MID reserved 0x69)")]
        MID1708Reserved19 = 0x69,

        [Description("MID reserved 0x6A)")]
        MID1708Reserved20 = 0x6A,

        [Description("MID reserved 0x6B)")]
        MID1708Reserved21 = 0x6B,

        [Description("MID reserved 0x6C)")]
        MID1708Reserved22 = 0x6C,

        [Description("MID reserved 0x6D)")]
        MID1708Reserved23 = 0x6D,

        [Description("MID reserved 0x6E)")]
        MID1708Reserved24 = 0x6E,

        /// <summary>
        /// 0x6F ends the reserved run but has its own name and text instead of a MID1708ReservedNN
        /// name, so a reserved-range check that stops at 0x6E leaves it out.
        /// </summary>
        [Description("MID reserved 0x6F - Factory Test)")]
        MID1708FactoryTest = 0x6F,

        /// <summary>
        /// Sixteen values, 0x70 to 0x7F, are open to observational testing. Their name suffix runs
        /// from 01 to 16, one more than the low hex digit, so MID1708Open05 is 0x74.
        /// </summary>
        [Description("MID open to observational testing 0x70)")]
        MID1708Open01 = 0x70,

        [Description("MID open to observational testing 0x71)")]
        MID1708Open02 = 0x71,

        [Description("MID open to observational testing 0x72)")]
        MID1708Open03 = 0x72,

        [Description("MID open to observational testing 0x73)")]
        MID1708Open04 = 0x73,

        [Description("MID open to observational testing 0x74)")]
        MID1708Open05 = 0x74,

        [Description("MID open to observational testing 0x75)")]
        MID1708Open06 = 0x75,

        [Description("MID open to observational testing 0x76)")]
        MID1708Open07 = 0x76,

        [Description("MID open to observational testing 0x77)")]
        MID1708Open08 = 0x77,

        [Description("MID open to observational testing 0x78)")]
        MID1708Open09 = 0x78,

        [Description("MID open to observational testing 0x79)")]
        MID1708Open10 = 0x79,

        [Description("MID open to observational testing 0x7A)")]
        MID1708Open11 = 0x7A,

        [Description("MID open to observational testing 0x7B)")]
        MID1708Open12 = 0x7B,

        [Description("MID open to observational testing 0x7C)")]
        MID1708Open13 = 0x7C,

        [Description("MID open to observational testing 0x7D)")]
        MID1708Open14 = 0x7D,

        [Description("MID open to observational testing 0x7E)")]
        MID1708Open15 = 0x7E,

        [Description("MID open to observational testing 0x7F)")]
        MID1708Open16 = 0x7F,

        /// <summary>
        /// From 0x80 on, names drop the 1708 part and descriptions drop the J1708 prefix. This
        /// member, 0x80, is a different value from MID1708Engine1 at 0x00, even though both
        /// describe engine #1.
        /// </summary>
        [Description("Engine #1)")]
        MIDEngine1 = 0x80,

        [Description("Turbocharger)")]
        MIDTurbocharger = 0x81,

        [Description("Transmission)")]
        MIDTransmission = 0x82,

        [Description("Power Take-Off)")]
        MIDPowerTakeoff = 0x83,

        [Description("Axle – Power Unit)")]
        MIDAxlePowerUnit = 0x84,

        /// <summary>
        /// Trailer axles #1 to #3 are 0x85 to 0x87, but trailers #4 and #5 are 0xF2 and 0xF3 under
        /// the names MIDAxlesTrailer4 and MIDAxlesTrailer5. Brakes follow the same split at 0x89 to
        /// 0x8B with 0xF6 and 0xF7, and diagnostic systems at 0x9B to 0x9D with 0xF4 and 0xF5.
        /// </summary>
        [Description("Axle – Trailer #1)")]
        MIDAxleTrailer1 = 0x85,

        [Description("Axle – Trailer #2)")]
        MIDAxleTrailer2 = 0x86,

        [Description("Axle – Trailer #3)")]
        MIDAxleTrailer3 = 0x87,

        [Description("Brakes – Power Unit)")]
        MIDBrakesPowerUnit = 0x88,

        [Description("Brakes – Trailer #1)")]
        MIDBrakesTrailer1 = 0x89,

        [Description("Brakes – Trailer #2)")]
        MIDBrakesTrailer2 = 0x8A,

        [Description("Brakes – Trailer #3)")]
        MIDBrakesTrailer3 = 0x8B,

        [Description("Instrument Cluster)")]
        MIDInstrumentCluster = 0x8C,

        [Description("Trip Recorder)")]
        MIDTripRecorder = 0x8D,

        [Description("Vehicle Management System)")]
        MIDVehicleManagementSystem = 0x8E,

        [Description("Fuel System)")]
        MIDFuelSystem = 0x8F,

        [Description("Cruise Control)")]
        MIDCruiseControl = 0x90,

        [Description("Road Speed Indicator)")]
        MIDRoadSpeedIndicator = 0x91,

        [Description("Cab Climate Control)")]
        MIDCabClimateControl = 0x92,

        /// <summary>
        /// Cargo refrigeration for trailers #1 to #3 runs from 0x93 to 0x95. Suspension for the
        /// power unit plus trailers #1 to #3 runs from 0x96 to 0x99, each trailer number adding one
        /// to the value.
        /// </summary>
        [Description("Cargo Refrigeration/Heating Trailer #1)")]
        MIDCargoRefrigerationHeatingTrailer1 = 0x93,

        [Description("Cargo Refrigeration/Heating Trailer #2)")]
        MIDCargoRefrigerationHeatingTrailer2 = 0x94,

        [Description("Cargo Refrigeration/Heating Trailer #3)")]
        MIDCargoRefrigerationHeatingTrailer3 = 0x95,

        [Description("Suspension – Power Unit)")]
        MIDSuspensionPowerUnit = 0x96,

        [Description("Suspension – Trailer #1)")]
        MIDSuspensionTrailer1 = 0x97,

        [Description("Suspension – Trailer #2)")]
        MIDSuspensionTrailer2 = 0x98,

        [Description("Suspension – Trailer #3)")]
        MIDSuspensionTrailer3 = 0x99,

        [Description("Diagnostic Systems – Power Unit)")]
        MIDDiagnosticSystemsPowerUnit = 0x9A,

        [Description("Diagnostic Systems - Trailer #1)")]
        MIDDiagnosticSystemsTrailer1 = 0x9B,

        [Description("Diagnostic Systems - Trailer #2)")]
        MIDDiagnosticSystemsTrailer2 = 0x9C,

        [Description("Diagnostic Systems - Trailer #3)")]
        MIDDiagnosticSystemsTrailer3 = 0x9D,

        [Description("Electrical – Charging System)")]
        MIDElectricalChargingSystem = 0x9E,

        [Description("Proximity Detector – Front)")]
        MIDProximityDetectorFront = 0x9F,

        [Description("Proximity Detector – Rear)")]
        MIDProximityDetectorRear = 0xA0,

        [Description("Aerodynamic Control Unit)")]
        MIDAerodynamicControlUnit = 0xA1,

        [Description("Vehicle Navigation Unit)")]
        MIDVehicleNavigationUnit = 0xA2,

        [Description("Vehicle Security)")]
        MIDVehicleSecurity = 0xA3,

        [Description("Multiplex)")]
        MIDMultiplex = 0xA4,

        [Description("Communication Unit – Ground)")]
        MIDCommunicationUnitGround = 0xA5,

        /// <summary>
        /// Tires use the same layout as axles, brakes and suspension: the power unit at 0xA6, then
        /// trailers #1 to #3 at 0xA7 to 0xA9.
        /// </summary>
        [Description("Tires – Power Unit)")]
        MIDTiresPowerUnit = 0xA6,

        [Description("Tires - Trailer #1)")]
        MIDTiresTrailer1 = 0xA7,

        [Description("Tires - Trailer #2)")]
        MIDTiresTrailer2 = 0xA8,

        [Description("Tires - Trailer #3)")]
        MIDTiresTrailer3 = 0xA9,

        [Description("Electrical)")]
        MIDElectrical = 0xAA,

        [Description("Driver Information Center)")]
        MIDDriverInformationCenter = 0xAB,

        [Description("Off-Board Diagnostics #1)")]
        MIDOffboardDiagnostics1 = 0xAC,

        [Description("Engine Retarder)")]
        MIDEngineRetarder = 0xAD,

        [Description("Cranking/Starting System)")]
        MIDCrankingStartingSystem = 0xAE,

        /// <summary>
        /// Engine #2 is 0xAF, not the value after MIDEngine1 (0x81 is the turbocharger), and
        /// engines #3 to #6 are at 0xB7 to 0xBA. Engine numbers therefore cannot be turned into
        /// values by adding to 0x80.
        /// </summary>
        [Description("Engine #2)")]
        MIDEngine2 = 0xAF,

        [Description("Transmission – Additional)")]
        MIDTransmissionAdditional = 0xB0,

        [Description("Particulate Trap System)")]
        MIDParticulateTrapSystem = 0xB1,

        [Description("Vehicle Sensors to Data Converter)")]
        MIDVehicleSensorstoDataConverter = 0xB2,

        [Description("Data Logging Computer)")]
        MIDDataLoggingComputer = 0xB3,

        [Description("Off-Board Diagnostics #2)")]
        MIDOffboardDiagnostics2 = 0xB4,

        [Description("Communication Unit – Satellite)")]
        MIDCommunicationUnitSatellite = 0xB5,

        [Description("Off-Board Programming Station)")]
        MIDOffboardProgrammingStation = 0xB6,

        [Description("Engine #3)")]
        MIDEngine3 = 0xB7,

        [Description("Engine #4)")]
        MIDEngine4 = 0xB8,

        [Description("Engine #5)")]
        MIDEngine5 = 0xB9,

        [Description("Engine #6)")]
        MIDEngine6 = 0xBA,

        [Description("Vehicle – Control Head Unit)")]
        MIDVehicleControlHeadUnit = 0xBB,

        [Description("Vehicle – Logic Control Unit)")]
        MIDVehicleLogicControlUnit = 0xBC,

        [Description("Vehicle – Head Signs)")]
        MIDVehicleHeadSigns = 0xBD,

        [Description("Refrigerant Management, Protection and Diagnostics)")]
        MIDRefrigerantManagementProtectionandDiagnostics = 0xBE,

        [Description("Vehicle Location Unit – Differential Correction)")]
        MIDVehicleLocationUnitDifferentialCorrection = 0xBF,

        /// <summary>
        /// Front, middle and rear door status units are 0xC0 to 0xC2. They are followed by
        /// annunciator, fare collection, passenger counter, adherence and monitor units up to 0xC9.
        /// </summary>
        [Description("Front Door Status Unit)")]
        MIDFrontDoorStatusUnit = 0xC0,

        [Description("Middle Door Status Unit)")]
        MIDMiddleDoorStatusUnit = 0xC1,

        [Description("Rear Door Status Unit)")]
        MIDRearDoorStatusUnit = 0xC2,

        [Description("Annunciator Unit)")]
        MIDAnnunciatorUnit = 0xC3,

        [Description("Fare Collection Unit)")]
        MIDFareCollectionUnit = 0xC4,

        /// <summary>
        /// Passenger counter unit #1 is 0xC5, while #2 and #3 are 0xEF and 0xF0, so the three
        /// counters are not consecutive.
        /// </summary>
        [Description("Passenger Counter Unit)")]
        MIDPassengerCounterUnit = 0xC5,

        [Description("Schedule Adherence Unit)")]
        MIDScheduleAdherenceUnit = 0xC6,

        [Description("Route Adherence Unit)")]
        MIDRouteAdherenceUnit = 0xC7,

        [Description("Environment Monitor Unit)")]
        MIDEnvironmentMonitorUnit = 0xC8,

        [Description("Vehicle Status Points Monitor Unit)")]
        MIDVehicleStatusPointsMonitorUnit = 0xC9,

        [Description("High Speed Communications Unit)")]
        MIDHighSpeedCommunicationsUnit = 0xCA,

        /// <summary>
        /// 0xCB (Mobile Data Terminal Unit) and 0xD4 (Mobile Data Terminal) are separate members
        /// with near-identical text, so match on value, not on description.
        /// </summary>
        [Description("Mobile Data Terminal Unit)")]
        MIDMobileDataTerminalUnit = 0xCB,

        [Description("Vehicle – Proximity, Right Side)")]
        MIDVehicleProximityRightSide = 0xCC,

        [Description("Vehicle – Proximity, Left side)")]
        MIDVehicleProximityLeftSide = 0xCD,

        [Description("Base Unit - Radio Gateway to Fixed End)")]
        MIDBaseUnitRadioGatewaytoFixedEnd = 0xCE,

        [Description("Bridge from SAE J1708/Drivetrain Link)")]
        MIDBridgefromSAEJ1708DrivetrainLink = 0xCF,

        [Description("Maintenance printer)")]
        MIDMaintenancePrinter = 0xD0,

        [Description("Vehicle turntable)")]
        MIDVehicleTurntable = 0xD1,

        [Description("Bus Chassis Identification Unit)")]
        MIDBusChassisIdentificationUnit = 0xD2,

        [Description("Smart Card Terminal)")]
        MIDSmartCardTerminal = 0xD3,

        [Description("Mobile Data Terminal)")]
        MIDMobileDataTerminal = 0xD4,

        [Description("Vehicle Control Head-Touch Screen)")]
        MIDVehicleControlHeadTouchScreen = 0xD5,

        [Description("Silent Alarm Unit)")]
        MIDSilentAlarmUnit = 0xD6,

        [Description("Surveillance/Microphone)")]
        MIDSurveillanceMicrophone = 0xD7,

        [Description("Lighting Control/Administrator Unit)")]
        MIDLightingControlAdministratorUnit = 0xD8,

        /// <summary>
        /// The two tractor-trailer bridge members differ only in where the bridge is mounted:
        /// tractor at 0xD9 and trailer at 0xDA.
        /// </summary>
        [Description("Tractor-Trailer Bridge/Tractor-Mounted)")]
        MIDTractorTrailerBridgeTractorMounted = 0xD9,

        [Description("Tractor-Trailer Bridge/Trailer-Mounted)")]
        MIDTractorTrailerBridgeTrailerMounted = 0xDA,

        [Description("Collision Avoidance Systems)")]
        MIDCollisionAvoidanceSystems = 0xDB,

        [Description("Tachograph)")]
        MIDTachograph = 0xDC,

        [Description("Driver Information Center #2)")]
        MIDDriverInformationCenter2 = 0xDD,

        [Description("Driveline Retarder)")]
        MIDDrivelineRetarder = 0xDE,

        [Description("Transmission – Shift Console – Primary)")]
        MIDTransmissionShiftConsolePrimary = 0xDF,

        [Description("Parking Heater)")]
        MIDParkingHeater = 0xE0,

        /// <summary>
        /// Weighing system axle groups 1 to 6 are consecutive at 0xE1 to 0xE6, so group n is 0xE0 +
        /// n.
        /// </summary>
        [Description("Weighing System Axle Group 1)")]
        MIDWeighingSystemAxleGroup1 = 0xE1,

        [Description("Weighing System Axle Group 2)")]
        MIDWeighingSystemAxleGroup2 = 0xE2,

        [Description("Weighing System Axle Group 3)")]
        MIDWeighingSystemAxleGroup3 = 0xE3,

        [Description("Weighing System Axle Group 4)")]
        MIDWeighingSystemAxleGroup4 = 0xE4,

        [Description("Weighing System Axle Group 5)")]
        MIDWeighingSystemAxleGroup5 = 0xE5,

        [Description("Weighing System Axle Group 6)")]
        MIDWeighingSystemAxleGroup6 = 0xE6,

        [Description("Communication Unit - Cellular)")]
        MIDCommunicationUnitCellular = 0xE7,

        [Description("Safety Restraint System)")]
        MIDSafetyRestraintSystem = 0xE8,

        [Description("Intersection Preemption Emitter)")]
        MIDIntersectionPreemptionEmitter = 0xE9,

        /// <summary>
        /// This Instrument Cluster #2 (0xEA) is distinct from MIDInstrumentCluster at 0x8C and from
        /// MID1708InstrumentCluster2 at 0x25.
        /// </summary>
        [Description("Instrument Cluster #2)")]
        MIDInstrumentCluster2 = 0xEA,

        [Description("Engine Oil Control System)")]
        MIDEngineOilControlSystem = 0xEB,

        [Description("Entry Assist Control #1)")]
        MIDEntryAssistControl1 = 0xEC,

        [Description("Entry Assist Control #2)")]
        MIDEntryAssistControl2 = 0xED,

        [Description("Idle Adjust System)")]
        MIDIdleAdjustSystem = 0xEE,

        [Description("Passenger Counter Unit #2)")]
        MIDPassengerCounterUnit2 = 0xEF,

        [Description("Passenger Counter Unit #3)")]
        MIDPassengerCounterUnit3 = 0xF0,

        [Description("Fuel Tank Monitor)")]
        MIDFuelTankMonitor = 0xF1,

        [Description("Axles - Trailer #4)")]
        MIDAxlesTrailer4 = 0xF2,

        [Description("Axles - Trailer #5)")]
        MIDAxlesTrailer5 = 0xF3,

        [Description("Diagnostic Systems - Trailer #4)")]
        MIDDiagnosticSystemsTrailer4 = 0xF4,

        [Description("Diagnostic Systems - Trailer #5)")]
        MIDDiagnosticSystemsTrailer5 = 0xF5,

        [Description("Brakes - Trailer #4)")]
        MIDBrakesTrailer4 = 0xF6,

        [Description("Brakes - Trailer #5)")]
        MIDBrakesTrailer5 = 0xF7,

        [Description("Forward Road Image Processor)")]
        MIDForwardRoadImageProcessor = 0xF8,

        [Description("Body Controller)")]
        MIDBodyController = 0xF9,

        [Description("Steering Column Unit)")]
        MIDSteeringColumnUnit = 0xFA,

        /// <summary>
        /// The last five values, 0xFB to 0xFF, share the same description text, so only the name or
        /// value tells them apart. The number in each name is the decimal form of its value; 0xFB
        /// is 251.
        /// </summary>
        [Description("Reserved)")]
        MIDReserved251 = 0xFB,

        [Description("Reserved)")]
        MIDReserved252 = 0xFC,

        [Description("Reserved)")]
        MIDReserved253 = 0xFD,

        [Description("Reserved)")]
        MIDReserved254 = 0xFE,

        /// <summary>
        /// 0xFF is the highest member and the top of the byte range. The trailing comma after it is
        /// allowed in C# and adds no member.
        /// </summary>
        [Description("Reserved)")]
        MIDReserved255 = 0xFF,
    }
}
