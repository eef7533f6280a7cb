/*
 * Gives each failure mode code a named UInt16 member plus a DescriptionAttribute text, so a raw
 * number can be cast to TJBusFMI and its text read by reflection from the member's field. Named
 * values run from 0 through 21 without gaps, then jump to 31.
 */
using System;
using System.ComponentModel;

namespace GalleDor.Enumerations
{
    public enum TJBusFMI : UInt16
    {
        /// <summary>
        /// Severity does not follow numeric order. The most severe above-range and below-range
        /// cases are 0 and 1, while their least and moderately severe forms are 15 to 18, so
        /// comparing values with &lt; or &gt; does not rank severity.
        /// </summary>
        [Description("Data Valid but Above Normal Operational Range - Most Severe")]
        FMIDataValidAboveNormalOperationalRangeMostSevere = 0,

        [Description("Data Valid but Below Normal Operational Range - Most Severe")]
        FMIDataValidBelowNormalOperationalRangeMostSevere = 1,

        [Description("Data Erratic, Intermittent, or Incorrect")]
        FMIDataErraticIntermittentIncorrect = 2,

        [Description("Voltage Above Normal, or Shorted to High Source")]
        FMIVoltageAboveNormalShortedHigh = 3,

        [Description("Voltage Below Normal, or Shorted to Low Source")]
        FMIVoltageBelowNormalShortedLow = 4,

        [Description("Current Below Normal or Open Circuit")]
        FMICurrentBelowNormalOpenCircuit = 5,

        [Description("Current Above Normal or Grounded Circuit")]
        FMICurrentAboveNormalGroundedCircuit = 6,

        [Description("Mechanical System Not Responding Properly")]
        FMIMechanicalSystemNotRespondingProperly = 7,

        [Description("Abnormal Frequency, Pulse Width, or Period")]
        FMIAbnormalFrequencyPulseWidthPeriod = 8,

        [Description("Abnormal Update Rate")]
        FMIAbnormalUpdateRate = 9,

        [Description("Abnormal Rate of Change")]
        FMIAbnormalRateofChange = 10,

        [Description("Failure Mode Not Identifiable")]
        FMIFailureModeNotIdentifiable = 11,

        [Description("Bad Intelligent device or Component")]
        FMIBadIntelligentDeviceComponent = 12,

        [Description("Out of Calibration")]
        FMIOutofCalibration = 13,

        [Description("Special Instructions")]
        FMISpecialInstructions = 14,

        [Description("Data Valid but Above Normal Operational Range - Least Severe")]
        FMIDataValidAboveNormalOperationalRangeLeastSevere = 15,

        [Description("Data Valid but Above Normal Operational Range - Moderately Severe")]
        FMIDataValidAboveNormalOperationalRangeModeratelySevere = 16,

        [Description("Data Valid but Below Normal Operational Range - Least Severe")]
        FMIDataValidBelowNormalOperationalRangeLeastSevere = 17,

        [Description("Data Valid but Below Normal Operational Range - Moderately Severe")]
        FMIDataValidBelowNormalOperationalRangeModeratelySevere = 18,

        [Description("Received Network Data in Error")]
        FMIReceivedNetworkDataInError = 19,

        [Description("Data Drifted High")]
        FMIDataDriftedHigh = 20,

        [Description("Data Drifted Low")]
        FMIDataDriftedLow = 21,

        /// <summary>
        /// Nothing is named for 22 through 30. Casting 25 to TJBusFMI still succeeds but gives an
        /// unnamed value: Enum.IsDefined returns false, ToString returns "25" and no Description
        /// attribute can be found, so lookups must allow for a missing attribute.
        /// </summary>
        [Description("No Failure Information Available (SPN Unknown)")]
        FMINoFailureInformationAvailableSPNUnknown = 31
    }
}
