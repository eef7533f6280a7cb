/*
 * Names the parameter group numbers the program recognises. Each is stored as a 16-bit unsigned
 * value, and each carries a Description attribute whose text can be read back through reflection.
 * Most members hold standard J1939 group numbers. The lowest values mix J1708 page markers in
 * among them, and the top of the 16-bit range holds the project's own groups and the Unknown
 * fallback. Members are listed in strictly ascending value order, so no two share a number. Every
 * value is explicit, so moving a line never renumbers a member.
 */
using System;
using System.ComponentModel;

namespace GalleDor.Enumerations
{
    /// <summary>
    /// UInt16 bounds every member to 0..65535, so a group number above 65535 cannot be held here;
    /// one example is a J1939 number with the data page bit set. Casting any ushort that no member
    /// names still gives a TJBusPGN, and its ToString returns just the digits.
    /// </summary>
    public enum TJBusPGN : UInt16
    {
        /// <summary>
        /// At 0 this is the lowest possible value and also default(TJBusPGN), so an enum field that
        /// was never assigned reads as PGNTSC1 rather than PGNUNKNOWN.
        /// </summary>
        [Description("Torque/Speed Control 1")]
        PGNTSC1 = 0,

        // Project's own: J1708 page extension markers (J1587 PIDs 255/511/767), inside the J1708 range (<= 767)
        [Description("J1708 Page 2 Extension")]
        PGNPage2 = 255,

        /// <summary>
        /// 256 is 0x0100 and PGNEBS11 below is 0x0200. Each page marker sits exactly one below a
        /// multiple of 256 (255 = 0x00FF, 511 = 0x01FF, 767 = 0x02FF), so the markers and these
        /// groups never share a value.
        /// </summary>
        [Description("Transmission Control 1")]
        PGNTC1 = 256,

        [Description("J1708 Page 3 Extension")]
        PGNPage3 = 511,

        [Description("Electronic Brake System #1/1")]
        PGNEBS11 = 512,

        [Description("J1708 Page 4 Extension")]
        PGNPage4 = 767,

        /// <summary>
        /// From here through 60416 every value has a zero low byte: 57344 = 0xE000, 59392 = 0xE800,
        /// 59904 = 0xEA00, 60160 = 0xEB00 and 60416 = 0xEC00. In J1939 numbering an upper byte
        /// below 0xF0 marks a group that is addressed to one destination.
        /// </summary>
        [Description("Cab Message 1")]
        PGNCM1 = 57344,

        [Description("Acknowledgment")]
        PGNACKM = 59392,

        [Description("Request")]
        PGNRQST = 59904,

        [Description("Transport Protocol - Data Transfer")]
        PGNTPDT = 60160,

        [Description("Transport Protocol - Connection Management")]
        PGNTPCM = 60416,

        /// <summary>
        /// 61440 = 0xF000 begins the run whose upper byte is 0xF0 or more, the broadcast groups in
        /// J1939 numbering. The next five members, 61441 to 61445, follow one apart; 61446 and
        /// 61448 have no member.
        /// </summary>
        [Description("Electronic Retarder Controller 1")]
        PGNERC1 = 61440,

        [Description("Electronic Brake Controller 1")]
        PGNEBC1 = 61441,

        [Description("Electronic Transmission Controller 1")]
        PGNETC1 = 61442,

        [Description("Electronic Engine Controller 2")]
        PGNEEC2 = 61443,

        [Description("Electronic Engine Controller 1")]
        PGNEEC1 = 61444,

        [Description("Electronic Transmission Controller 2")]
        PGNETC2 = 61445,

        [Description("Forward Lane Image Urgent Message")]
        PGNFLI1 = 61447,

        [Description("Vehicle Dynamic Stability Control 2")]
        PGNVDC2 = 61449,

        [Description("Acceleration Sensor")]
        PGNACCS = 61485,

        [Description("High Resolution Fuel Consumption (Liquid)")]
        PGNHRLFC = 64777,

        [Description("Diagnostic Readiness 3")]
        PGNDM26 = 64952,

        [Description("Tire Pressure Reference Information")]
        PGNTPRI = 64953,

        [Description("ECU Identification Information")]
        PGNECUID = 64965,

        [Description("Operators External Light Controls")]
        PGNOEL = 64972,

        [Description("Operator Wiper and Washer Controls")]
        PGNOWW = 64973,

        [Description("Lighting Data")]
        PGNLD = 65088,

        [Description("Battery Temperature")]
        PGNBT1 = 65104,

        /// <summary>
        /// Forward Lane Image appears under two numbers, PGNFLI1 at 61447 and this one at 65115, so
        /// matching one does not match the other.
        /// </summary>
        [Description("Forward Lane Image")]
        PGNFLI2 = 65115,

        [Description("Vehicle Fluids")]
        PGNVF = 65128,

        [Description("Tachograph")]
        PGNTCO1 = 65132,

        [Description("High Resolution Wheel Speed")]
        PGNHRW = 65134,

        [Description("Adaptive Cruise Control")]
        PGNACC1 = 65135,

        [Description("Tire Pressure Control Unit Current Pressures")]
        PGNTP3 = 65146,

        [Description("Engine Information")]
        PGNEI = 65170,

        [Description("Rebuild Information")]
        PGNRBI = 65173,

        [Description("Alternate Fuel 2")]
        PGNAF2 = 65194,

        [Description("Fuel Consumption (Gaseous)")]
        PGNGFC = 65199,

        [Description("Trip Time Information 2")]
        PGNTTI2 = 65200,

        [Description("Fuel Information 1 (Gaseous)")]
        PGNGFI1 = 65202,

        [Description("Fuel Information (Liquid)")]
        PGNLFI = 65203,

        [Description("Trip Shutdown Information")]
        PGNTSI = 65205,

        [Description("Engine Speed/Load Factor Information")]
        PGNLF = 65207,

        [Description("Trip Fuel Information (Gaseous)")]
        PGNGTFI = 65208,

        [Description("Trip Fuel Information (Liquid)")]
        PGNLTFI = 65209,

        [Description("Trip Distance Information")]
        PGNTDI = 65210,

        [Description("Trip Fan Information")]
        PGNTFI = 65211,

        [Description("Compression/Service Brake Information")]
        PGNCBI = 65212,

        [Description("Fan Drive")]
        PGNFD = 65213,

        [Description("Electronic Engine Controller 4")]
        PGNEEC4 = 65214,

        [Description("Wheel Speed Information")]
        PGNEBC2 = 65215,

        [Description("High Resolution Vehicle Distance")]
        PGNVDHR = 65217,

        [Description("Active Diagnostic Trouble Codes")]
        PGNDM1 = 65226,

        [Description("Software Identification")]
        PGNSOFT = 65242,

        [Description("Idle Operation")]
        PGNIO = 65244,

        [Description("Vehicle Distance")]
        PGNVD = 65248,

        [Description("Engine Hours, Revolutions")]
        PGNHOURS = 65253,

        [Description("Vehicle Hours")]
        PGNVH = 65255,

        [Description("Vehicle Direction/Speed")]
        PGNVDS = 65256,

        [Description("Fuel Consumption (Liquid)")]
        PGNLFC = 65257,

        [Description("Component Identification")]
        PGNCI = 65259,

        [Description("Vehicle Identification")]
        PGNVI = 65260,

        [Description("Engine Temperature 1")]
        PGNET1 = 65262,

        [Description("Engine Fluid Level/Pressure 1")]
        PGNEFL_P1 = 65263,

        [Description("Power Takeoff Information")]
        PGNPTO = 65264,

        [Description("Cruise Control/Vehicle Speed")]
        PGNCCVS = 65265,

        [Description("Fuel Economy (Liquid)")]
        PGNLFE = 65266,

        [Description("Vehicle Position")]
        PGNVP = 65267,

        [Description("Tire Condition")]
        PGNTIRE = 65268,

        [Description("Ambient Conditions")]
        PGNAMB = 65269,

        [Description("Inlet/Exhaust Conditions 1")]
        PGNIC1 = 65270,

        [Description("Vehicle Electrical Power 1")]
        PGNVEP1 = 65271,

        [Description("Transmission Fluids 1")]
        PGNTF1 = 65272,

        [Description("Brakes")]
        PGNB = 65274,

        [Description("Retarder Fluids")]
        PGNRF = 65275,

        [Description("Dash Display")]
        PGNDD = 65276,

        // Project's own: vehicle PGNs just below TJBusPGNUtilities.PGNGalleDorBoundary
        [Description("GalleDor Concrete Batch")]
        PGNGalleDorConcreteBatch = 65529,

        /// <summary>
        /// All six values from 65529 to 65534 are taken by project members, and 65535 is taken by
        /// PGNUNKNOWN. The top of the range therefore has no unused value left for another project
        /// group.
        /// </summary>
        [Description("GalleDor IBB Probe")]
        PGNGalleDorIBB = 65530,

        // Project's own: non-vehicle PGNs from TJBusPGNUtilities.PGNGalleDorBoundary up
        [Description("GalleDor Accelerometer")]
        PGNGalleDorAccelerometer = 65531,

        [Description("GalleDor GPS")]
        PGNGalleDorGPS = 65532,

        [Description("GalleDor Automatic")]
        PGNGalleDorAuto = 65533,

        [Description("GalleDor")]
        PGNGalleDor = 65534,

        /// <summary>
        /// 65535 = 0xFFFF is UInt16.MaxValue, the last value the type can hold, so no member can be
        /// placed above this fallback.
        /// </summary>
        [Description("Unknown")]
        PGNUNKNOWN = 65535
    }
}
