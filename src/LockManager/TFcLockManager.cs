using System.Collections.Generic;

using GalleDor.Debug;
using GalleDor.FCEventLog;
using System.Collections.Concurrent;
using System.Timers;

namespace GalleDor.LockManager
{
  public enum TFCLockStatus
  {
    Active,
    Inactive,
    Hung
  }

  internal delegate void TFCRunLockFunction();

  internal delegate void TFCLockManagerStatusCallback(List<TFCLockEvent> HungLocks);
}
