/*
 * Pairs each IBB command kind with its command name string and defines the ACK and NACK response
 * strings.
 */
namespace GalleDor.DrumRotation.IBB
{
    public enum TIBBCommandType
    {
        Unknown = 0,
        GetCAInfo = 1,
        SetNewLoad = 2,
        /// <summary>
        /// Members without an initializer continue from 2, so SetDrumParameters is 3 and
        /// GetDRSStatus is 8.
        /// </summary>
        SetDrumParameters,
        SetSystemParameters,
        SetLink,
        GetSystemInformation,
        SetMaximumAllowedWater,
        GetDRSStatus
    }

    static public class TIBBConstants
    { 
        public const string UnknownCommand = "Unknown";
        public const string GetCAInfoCommand = "GetCAInfo";
        public const string SetNewLoadCommand = "SetNewLoad";
        public const string SetDrumParametersCommand = "SetDrumParam";
        public const string SetSystemParametersCommand = "SetSystemParam";
        public const string SetLinkCommand = "SetLink";
        public const string GetSystemInformationCommand = "GetSystemInfo";
        public const string SetMaximumAllowedWaterCommand = "SetMaxWater";
        /// <summary>
        /// The text for GetDRSStatus is GetRotoInfo, which is not derived from the member name.
        /// </summary>
        public const string GetDRSStatusCommand = "GetRotoInfo";
        public const string ACKResponse = "ACK";
        public const string NACKResponse = "Nack";
    }
}
