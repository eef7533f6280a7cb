/*
 * Extends the base command assurance state so that a nack can carry a numeric failure code, which
 * GetState turns into a specific diagnostic. SetNackResponse(int) stores the code and
 * SetAnswerResponse resets it to CA_GOOD. The code is consulted only when the base checks end in
 * NACK_RESPONSE, so not installed, not running and the timer checks still take precedence.
 */
namespace GalleDor.DrumRotation.IBB
{
  using GalleDor.Utilities;

  public class TIOBoxDRSCommandAssuranceState : TCommandAssuranceState
  {
    const string TAG = "TIOBoxDRSCommandAssuranceState";
    const int CA_USER_IGNITION_OFF = 20;
    const int CA_BT_NOT_ENABLED_PERMISSION = 19;
    const int CA_BT_NOT_ENABLED_AIRPLANE_MODE = 18;
    const int CA_BT_NOT_ENABLED = 17;
    const int CA_BT_NOT_DISCOVERED_MAC_ADDRESS = 16;
    const int CA_BT_NOT_DISCOVERED_ADMIN_PERMISSION = 15;
    const int CA_BT_NOT_DISCOVERED_NOT_FOUND = 14;
    const int CA_BT_NOT_CONNECTED = 13;
    const int CA_IOBOX_NOT_RESPONDING = 12;
    const int CA_GOOD = 0;
    /// <summary>
    /// Holds the last nack code. Calling the inherited SetNackResponse() without an argument leaves
    /// this value unchanged.
    /// </summary>
    int fDRSFailureCode = CA_GOOD;

    public TIOBoxDRSCommandAssuranceState(long ignitionOnInterval, long ignitionOffInterval) : base(ignitionOnInterval, ignitionOffInterval)
    {
    }

    /// <summary>
    /// Sets the base nack flag first, then records which failure caused it.
    /// </summary>
    public void SetNackResponse(int state)
    {
      SetNackResponse();
      fDRSFailureCode = state;
    }

    public override void SetAnswerResponse()
    {
      base.SetAnswerResponse();
      fDRSFailureCode = CA_GOOD;
    }

    /// <summary>
    /// Example: after SetNackResponse(17), if the base check returns NACK_RESPONSE, the switch
    /// yields CA_BT_NOT_ENABLED. A stored code of 0, or any value outside 12 to 20, yields
    /// CA_UNKNOWN_FAILURE.
    /// </summary>
    public override TCommandAssuranceDiagnosticCode GetState()
    {
      TCommandAssuranceDiagnosticCode result = base.GetState();

      if (result == TCommandAssuranceDiagnosticCode.NACK_RESPONSE)
      {
        switch (fDRSFailureCode)
        {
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
            return TCommandAssuranceDiagnosticCode.CA_UNKNOWN_FAILURE;
        }
      }
      return result;
    }

  } //end of TIOBoxDRSCommandAssuranceState
}
