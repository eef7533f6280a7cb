/*
 * Permission states, one plain and one giving the cause of a denial, plus permission levels that
 * run from below the minimum to having all.
 */
namespace GalleDor.ObteVan.OS
{
  public enum PermissionExtendedState
  {
    Ok = 0,
    Denied_System = 1,
    Denied_User = 2,
    Denied_Permanently = 3,
  }

  public enum PermissionState
  {
    Ok = 0,
    Denied = 1,
  }

  public enum PermissionsLevel
  {
    DoesNotMeetMinimum = 0,
    MeetsMinimum = 1,
    HasLocation = 2,
    HasAll = 3,
  }
}
