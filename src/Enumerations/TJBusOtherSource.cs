/*
 * Names other source kinds as internal UInt16 members with DescriptionAttribute text: GalleDor at
 * 0, a run from 4000 to 4009, then 4095 and 4096. Values between 4010 and 4094 have no member.
 */
using System;
using System.ComponentModel;

namespace GalleDor.Enumerations
{
    enum TJBusOtherSource : UInt16
    {
        /// <summary>
        /// GalleDor is 0, so it is also the default value of an unset TJBusOtherSource field.
        /// </summary>
        [Description("GalleDor")]
        GalleDor = 0,
        [Description("CPU")]
        CPU = 4000,
        [Description("GPS")]
        GPS = 4001,
        [Description("External")]
        External = 4002,
        [Description("GPS Connected")]
        GPSConnected = 4003,
        [Description("GPIO")]
        GPIO = 4004,
        [Description("IBBProbe")]
        IBBProbe = 4005,
        [Description("OnboardScale")]
        OnboardScale = 4006,
        [Description("DigiWVA")]
        DigiWVA = 4007,
        [Description("McNeilusMessageService")]
        McNeilusMessageService = 4008,
        [Description("CA_IOBOX")]
        CA_IOBOX = 4009,
        [Description("TrackItUI")]
        TrackItUI = 4095,
        [Description("JBUSEngine")]
        JBUSEngine = 4096
    }
}
