/*
 * Returns a sensor's command assurance code, or 0 when there is no sensor, because a null type
 * scales NOT_REQUIRED by 0.
 */
namespace GalleDor.DrumRotation.IBB
{
    static class TCAUtilities
    {
        public static int DetermineCommandAssuranceState(ICommandAssuranceState aSensor)
        {
            if(aSensor == null)
            {
                return TCommandAssuranceDiagnosticCodeScale.ScaleNotRequiredCode(null);
            }

            return aSensor.GetCommandAssuranceState();

        }
    }
}
