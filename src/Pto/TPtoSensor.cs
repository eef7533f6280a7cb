/*
 * PTO sensor types stored in a byte, and the PTO sensor protocols.
 */
namespace GalleDor.Pto
{
  public enum TPtoSensorType : byte
  {
    Unknown = 0,
    CA_IOBOX = 20,
    CA_IOBOX_REVERSE = 21,
  }

  public enum TPtoSensorProtocol
  {
    None = 0,
    IBBProtocol = 2,
    Unknown = 99,
  }
}
