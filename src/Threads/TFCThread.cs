namespace GalleDor.Threads
{
  using GalleDor.Enumerations;
  using GalleDor.Debug;
  using GalleDor.FCEventLog;
  using GalleDor.Utilities;
  using GalleDor.LockManager;

  internal delegate void TFCThreadStart();
  internal delegate void TFCBackgroundIntervalThreadCallback();
  internal delegate void TFCControlledThreadStart(TFCThreadControl aThreadControl);
}
