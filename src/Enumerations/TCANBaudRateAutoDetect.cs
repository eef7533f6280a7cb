/*
 * When CAN baud-rate detection runs: always, until it succeeds, or never.
 */
namespace GalleDor.Enumerations
{
    public enum TCANBaudRateAutoDetect
    {
        Always = 0,
        UntilSuccessfulDetection,
        Never
    }
}
