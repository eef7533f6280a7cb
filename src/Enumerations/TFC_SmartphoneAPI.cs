/*
 * Enumerations for the onboard scale protocol and scale type, the service categories and the data
 * type of a PGN. Each member has an explicit value, and three of them have None at zero.
 */
using GalleDor.USB;
using GalleDor.Debug;
using GalleDor.FCBinaryFilterTree;
using GalleDor.FCEventLog;

namespace GalleDor.Enumerations
{
  public enum TOnboardScaleProtocol
  {
    None = 0x00,
    V300S_OBC = 0x01,
    Unknown = 0x63
  }

  public enum TOnboardScaleType
  {
    None = 0x00,
    V300S = 0x01
  }

  public enum TServiceCategory
  {
    None = 0x00,
    EventEngine = 0x01,
    Vehicle = 0x02,
    GPS = 0x03,
    Scale = 0x04,
    DRS = 0x05,
    GPIO = 0x06
  }

  public enum TPGNDataType
  {
    pdtUnknown = 0,
    pdtJ1708 = 1,
    pdtJ1939 = 2,
    pdtJDual = 3,
    pdtJSpecified = 4,
    pdtGalroNia = 5,
    pdtDigiWVA = 6
  }
}
