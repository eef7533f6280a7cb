/*
 * Kinds of clock incident, with Unknown at zero so that an unset value reads as Unknown.
 */
using System.Net.Sockets;

using GalleDor.Debug;
using GalleDor.FCEventLog;

namespace GalleDor.FCDateTime
{
  public enum TFCDateTimeIncidentType
  {
    Unknown = 0x00,
    Startup = 0x01,
    Rollover = 0x02,
    ClockOffset = 0x03
  }
}
