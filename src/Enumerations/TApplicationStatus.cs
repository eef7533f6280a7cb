/*
 * Application install state: not installed (0), installed but not started, or started.
 */
namespace GalleDor.Enumerations
{
    public enum TApplicationStatus
    {
        NotInstalled=0,
        InstalledNotStarted,
        Started
    }
}
