using GalleDor.Debug;
using GalleDor.Utilities;
using System;
using System.Collections.Concurrent;

namespace GalleDor.Utilities
{
  [Flags]
  public enum TRecorderMode
  {
    None = 0,
    Event = 0x00000002,
  }

  public struct TDiagnosticTranslation
  {
    public string Source;
    public string Device;
    public string Failure;
  };
}
