/*
 * Platform, operating system and run environment types, each with an explicit Unknown value (0xFF,
 * 0x0F and 0xFF).
 */
using GalleDor.Enumerations;

namespace GalleDor.Enumerations
{
  public enum TPlatformType
  {
    SMT377V_Android = 0x52,
    Generic_Android = 0xF2,
    Unknown = 0xFF
  }

  public enum TOperatingSystemType
  {
    Android = 0x02,
    Linux = 0x03,
    Unknown = 0x0F
  }

  public enum TRunEnvironmentType
  {
    Generic_Android_DigiWVA = 0x1E,
    Unknown = 0xFF
  }
}
