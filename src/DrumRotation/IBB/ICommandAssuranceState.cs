namespace GalleDor.DrumRotation.IBB
{
    public interface ICommandAssuranceState
    {
        int GetCommandAssuranceState();
    }

    //Command response codes
    //These are sent to Server in the DRS Status response
    public enum TCommandAssuranceDiagnosticCode
    {
        /// <summary>
        /// Values are explicit, so members can be moved without changing numbers already in use.
        /// </summary>
        NOT_REQUIRED = 0,
        NO_INSTANCE = 1,
        NO_ERROR = 2,
        NOT_INSTALLED = 3,
        NOT_RUNNING = 4,
        NOT_REQUESTED = 5,
        NOT_RESPONDED = 6,
        NACK_RESPONSE = 7,

        ///The probe knows that something is wrong with the CA hardware
        PROBE_CA_FAILURE = 7, 

        //CA does not know or inform the problem
        PROBE_IOBOX_FAILURE = 8,
        PROBE_DISPLAY_FAILURE = 9,
        PROBE_PROBE_FAILURE = 10,
        PROBE_CLOCKED_OUT = 11,
        /// <summary>
        /// 99 sits outside the 0 to 21 run used by the other codes.
        /// </summary>
        PROBE_UNKNOWN_FAILURE = 99,

        //PDS Commands codes
        CA_IOBOX_NOT_RESPONDING = 12,
        CA_BT_NOT_CONNECTED = 13,
        CA_BT_NOT_DISCOVERED_NOT_FOUND = 14,
        CA_BT_NOT_DISCOVERED_ADMIN_PERMISSION = 15,
        CA_BT_NOT_DISCOVERED_MAC_ADDRESS = 16,
        CA_BT_NOT_ENABLED = 17,
        CA_BT_NOT_ENABLED_AIRPLANE_MODE = 18,
        CA_BT_NOT_ENABLED_PERMISSION = 19,
        CA_USER_IGNITION_OFF = 20,
        CA_UNKNOWN_FAILURE = 21
    }
}
