namespace GalleDor.ObteVan.OS
{
  using System.Linq;
  using GalleDor.Debug;
  using GalleDor.Enumerations;
  using GalleDor.FCEventLog;

  /// <summary>
  /// Called by the launching app when launching thie service.
  /// </summary>
  /// <param name="resultCode">resultcode set by the service when is is complete</param>
  /// <param name="resultData">extended data from the service</param>
  public delegate void TOnResultReceiver(int resultCode, Android.OS.Bundle resultData);
}

namespace GalleDor.Enumerations
{
  /// <summary>
  /// The members have no explicit numbers, so their order sets their values and Launched is 0, the
  /// default.
  /// </summary>
  public enum TStartIntentResult
  {
    Launched,

    PackageNotLaunchCapable,

    OperatingSystemNotCapable,

    Started,

    NotStarted,

  }

  /// <summary>
  /// Allow is 0, so a default state means normal operation.
  /// </summary>
  public enum TRequestMessageState
  {
    /// <summary>
    /// Normal operation
    /// </summary>
    Allow,

    /// <summary>
    /// No blocking of messages, but only new messages are loaded on a Request
    /// DM26 data should be requested at or above 25 second intervals
    /// </summary>
    Block,

    /// <summary>
    /// Only DM26 on request, no other DM's are blocked
    /// </summary>
    BlockDM26Only
  }
}
