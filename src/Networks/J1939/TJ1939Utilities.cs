/*
 * Defines constant J1939 addresses, request priority, frame length and parameter group numbers for
 * this partial utility class.
 */
using System;
using GalleDor.Utilities;

namespace GalleDor.Networks.J1939
  {
  public partial class TJ1939Utilities : TJBusUtilities
    {
    /// <summary>
    /// In J1939, destination address 255 is the global address, so a message sent there reaches
    /// every node.
    /// </summary>
    public const byte AllDestinations = 255;
    public const byte RequestPriority = 6;
    public const byte MyAddress = 250;
    /// <summary>
    /// A classic CAN frame carries at most eight data bytes.
    /// </summary>
    const int DataLength = 8;
    public const UInt16 DiagnosticLightsPGN = 65226; //0xFECA
    public const UInt16 DiagnosticCodesPGN = 65226; //0xFECA
    public const UInt16 StabilizationPGN = 61444; //0xF004
    }
  }
