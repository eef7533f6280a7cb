/*
 * Extends the base command assurance state for probe replies, turning the failure code carried by
 * a nack into a probe-specific or connection diagnostic. SetNackResponse(int) sets the base nack
 * flag and stores the code. GetState consults that code only when the base checks end in
 * NACK_RESPONSE. Unlike the IOBox variant, SetAnswerResponse is not overridden here, so the stored
 * code remains after a positive answer and matters again only on the next nack.
 */
namespace GalleDor.DrumRotation.IBB
{
  using GalleDor.Utilities;

  public class TProbeCommandAssuranceState : TCommandAssuranceState
  {
    const string TAG = "TProbeCommandAssuranceState";
    /// <summary>
    /// Public so callers can pass it to SetNackResponse when no code is known; it falls to the
    /// default case and yields PROBE_UNKNOWN_FAILURE.
    /// </summary>
    public const int UNKNOWN_FAILURE_CODE = -1;
    const int PROBE_FAILURE_CODE = 1;
    const int DISPLAY_FAILURE_CODE = 2;
    const int IOBOX_FAILURE_CODE = 3;
    const int CA_FAILURE_CODE = 4;
    const int CLOCKED_OUT_CODE = 5;
    const int CA_IOBOX_NOT_RESPONDING = 3072;
    const int CA_BT_NOT_CONNECTED = 3328;
    const int CA_BT_NOT_DISCOVERED_NOT_FOUND = 3584;
    const int CA_BT_NOT_DISCOVERED_ADMIN_PERMISSION = 3840;
    const int CA_BT_NOT_DISCOVERED_MAC_ADDRESS = 4096;
    const int CA_BT_NOT_ENABLED = 4352;
    const int CA_BT_NOT_ENABLED_AIRPLANE_MODE = 4608;
    const int CA_BT_NOT_ENABLED_PERMISSION = 4864;
    const int CA_USER_IGNITION_OFF = 5120;
    /// <summary>
    /// Starts at 0, which matches no case, so a nack recorded before any code has been stored
    /// reports PROBE_UNKNOWN_FAILURE.
    /// </summary>
    int fProbeFailureCode = 0;

    public TProbeCommandAssuranceState(long ignitionOnInterval, long ignitionOffInterval) : base(ignitionOnInterval, ignitionOffInterval)
    {
    }

    public void SetNackResponse(int state)
    {
      SetNackResponse();
      fProbeFailureCode = state;
    }

    /// <summary>
    /// Example: when the base check returns NACK_RESPONSE, a prior SetNackResponse(3328) gives
    /// CA_BT_NOT_CONNECTED, and SetNackResponse(3) gives PROBE_IOBOX_FAILURE.
    /// </summary>
    public override TCommandAssuranceDiagnosticCode GetState()
    {
      TCommandAssuranceDiagnosticCode result = base.GetState();

      if (result == TCommandAssuranceDiagnosticCode.NACK_RESPONSE)
      {
        switch (fProbeFailureCode)
        {
          case PROBE_FAILURE_CODE:
            return TCommandAssuranceDiagnosticCode.PROBE_PROBE_FAILURE;
          case DISPLAY_FAILURE_CODE:
            return TCommandAssuranceDiagnosticCode.PROBE_DISPLAY_FAILURE;
          case IOBOX_FAILURE_CODE:
            return TCommandAssuranceDiagnosticCode.PROBE_IOBOX_FAILURE;
          // Code 4 maps back to the plain NACK_RESPONSE rather than to a more specific value.
          case CA_FAILURE_CODE:
            return TCommandAssuranceDiagnosticCode.NACK_RESPONSE;
          case CLOCKED_OUT_CODE:
            return TCommandAssuranceDiagnosticCode.PROBE_CLOCKED_OUT;
          case CA_USER_IGNITION_OFF:
            return TCommandAssuranceDiagnosticCode.CA_USER_IGNITION_OFF;
          case CA_BT_NOT_ENABLED_PERMISSION:
            return TCommandAssuranceDiagnosticCode.CA_BT_NOT_ENABLED_PERMISSION;
          case CA_BT_NOT_ENABLED_AIRPLANE_MODE:
            return TCommandAssuranceDiagnosticCode.CA_BT_NOT_ENABLED_AIRPLANE_MODE;
          case CA_BT_NOT_ENABLED:
            return TCommandAssuranceDiagnosticCode.CA_BT_NOT_ENABLED;
          case CA_BT_NOT_DISCOVERED_MAC_ADDRESS:
            return TCommandAssuranceDiagnosticCode.CA_BT_NOT_DISCOVERED_MAC_ADDRESS;
          case CA_BT_NOT_DISCOVERED_ADMIN_PERMISSION:
            return TCommandAssuranceDiagnosticCode.CA_BT_NOT_DISCOVERED_ADMIN_PERMISSION;
          case CA_BT_NOT_DISCOVERED_NOT_FOUND:
            return TCommandAssuranceDiagnosticCode.CA_BT_NOT_DISCOVERED_NOT_FOUND;
          case CA_BT_NOT_CONNECTED:
            return TCommandAssuranceDiagnosticCode.CA_BT_NOT_CONNECTED;
          case CA_IOBOX_NOT_RESPONDING:
            return TCommandAssuranceDiagnosticCode.CA_IOBOX_NOT_RESPONDING;
          default:
            return TCommandAssuranceDiagnosticCode.PROBE_UNKNOWN_FAILURE;
        }
      }
      return result;
    }

  } //end of TProbeCommandAssuranceState

}
