/*
 * Tracks whether a command exchange is healthy and reduces it to one diagnostic code. Callers mark
 * the state as installed and running. They then call SetRequested for each request,
 * SetAnswerResponse or SetNackResponse for each reply, and SetResponseCompleted when the reply is
 * done. GetState reads those flags and the two TTimeState timers in a fixed priority order.
 */
namespace GalleDor.DrumRotation.IBB
{
  using GalleDor.Utilities;

  public class TCommandAssuranceState
  {
    const long RESPONSE_WAIT_TIME = 30000; //30 seconds
    readonly long fIgnitionOffExpirationInterval;
    readonly long fIgnitionOnExpirationInterval;
    /// <summary>
    /// Starts true, so until SetAnswerResponse is called an otherwise healthy state reports
    /// NACK_RESPONSE. The installed and running flags below also start in their failing state, so a
    /// new instance reports NOT_INSTALLED.
    /// </summary>
    bool fNackResponse = true;
    bool fIgnitionOn;
    bool fNotInstalled = true;
    bool fNotRunning = true;
    TTimeState fRequested;
    TTimeState fResponse;

    public TCommandAssuranceState(long ignitionOnInterval, long ignitionOffInterval)
    {
      fIgnitionOnExpirationInterval = ignitionOnInterval;
      fIgnitionOffExpirationInterval = ignitionOffInterval;
    }

    public void SetInstalled(bool value)
    {
      fNotInstalled = !value;
    }

    public void SetRunning(bool value)
    {
      fNotRunning = !value;
    }

    public void SetRequested(bool ignitionOn)
    {
      fIgnitionOn = ignitionOn;
      // Each request restarts the request timer with the ignition-on or ignition-off interval,
      // chosen from the flag stored just above.
      fRequested = NewEvent();
      // The response timer is made only when none is pending, so repeated requests before
      // SetResponseCompleted do not restart the wait.
      if (fResponse == null)
      {
        fResponse = new TTimeState(RESPONSE_WAIT_TIME);
      }
    }

    public void SetResponseCompleted()
    {
      fResponse = null;
    }

    public virtual void SetAnswerResponse()
    {
      fNackResponse = false;
    }

    public void SetNackResponse()
    {
      fNackResponse = true;
    }

    TTimeState NewEvent()
    {
      return new TTimeState(fIgnitionOn ? fIgnitionOnExpirationInterval : fIgnitionOffExpirationInterval);
    }

    /// <summary>
    /// The first matching check wins: not installed outranks not running, which outranks the
    /// request timer check, then the response timer check, then a nack.
    /// </summary>
    public virtual TCommandAssuranceDiagnosticCode GetState()
    {
      if (fNotInstalled)
      {
        return TCommandAssuranceDiagnosticCode.NOT_INSTALLED;
      }
      else
      {
        if (fNotRunning)
        {
          return TCommandAssuranceDiagnosticCode.NOT_RUNNING;
        }
        else if (TTimeState.HasExpired(fRequested, true))
        {
          return TCommandAssuranceDiagnosticCode.NOT_REQUESTED;
        }
        else if (TTimeState.HasExpired(fResponse, false))
        {
          return TCommandAssuranceDiagnosticCode.NOT_RESPONDED;
        }
        else if (fNackResponse)
        {
          return TCommandAssuranceDiagnosticCode.NACK_RESPONSE;
        }
        else
        {
          return TCommandAssuranceDiagnosticCode.NO_ERROR;
        }
      }
    }
  }
}
