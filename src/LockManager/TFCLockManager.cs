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

  /// <summary>
  /// A lock held for too long, as TFCLockManagerStatusCallback reports it.
  /// </summary>
  internal class TFCLockEvent
  {
  }

  /// <summary>
  /// Thrown for a lock handle that was never created or has been destroyed.
  /// </summary>
  public class TLockNotFoundException : Exception
  {
    public TLockNotFoundException(string aMessage) : base(aMessage)
    {
    }
  }

  /// <summary>
  /// A table of named re-entrant locks, used through the int handles CreateLock returns.
  /// </summary>
  public static class TFCLockManager
  {
    private sealed class TLock
    {
      public readonly string Name;
      /// <summary>
      /// Read and written only while the lock's monitor is held.
      /// </summary>
      public bool Destroyed;

      public TLock(string aName)
      {
        Name = aName;
      }
    }

    private static readonly ConcurrentDictionary<int, TLock> fLocks = new ConcurrentDictionary<int, TLock>();
    /// <summary>
    /// Handles start at 1 and are never reused, so 0 names no lock.
    /// </summary>
    private static int fLastHandle;

    public static int CreateLock(string aName)
    {
      int lHandle = Interlocked.Increment(ref fLastHandle);
      fLocks[lHandle] = new TLock(aName);
      return lHandle;
    }

    /// <summary>
    /// Removes the lock once no other thread holds it, releasing the calling thread's holds.
    /// Threads still waiting for it get TLockNotFoundException. Returns 0, a handle of no lock.
    /// </summary>
    public static int DestroyLock(int aHandle)
    {
      // Acquire waits until no other thread holds the lock, so a lock is never removed from under
      // another holder.
      TLock lLock = Acquire(aHandle);
      // Set before removal, so threads that found the lock earlier and wait in Acquire throw once
      // they get in.
      lLock.Destroyed = true;
      fLocks.TryRemove(aHandle, out _);
      // Drops every hold of this thread, Acquire's and any nested ones, so the monitor is free for
      // the waiters.
      while (Monitor.IsEntered(lLock))
        Monitor.Exit(lLock);
      return 0;
    }

    /// <summary>
    /// Waits for and takes the lock; the thread that holds it may take it again. anId names the caller.
    /// </summary>
    public static void Lock(int aHandle, int anId)
    {
      // The hold stays with the calling thread until Unlock.
      Acquire(aHandle);
    }

    /// <summary>
    /// Releases one hold of the calling thread on the lock; SynchronizationLockException when it holds none.
    /// </summary>
    public static void Unlock(int aHandle)
    {
      Monitor.Exit(Find(aHandle));
    }

    private static TLock Find(int aHandle)
    {
      if (!fLocks.TryGetValue(aHandle, out TLock lLock))
        throw new TLockNotFoundException("Lock handle " + aHandle + " not found");
      return lLock;
    }

    private static TLock Acquire(int aHandle)
    {
      TLock lLock = Find(aHandle);
      Monitor.Enter(lLock);
      // Checked after entering, because Destroyed only changes under the monitor.
      if (lLock.Destroyed)
      {
        Monitor.Exit(lLock);
        throw new TLockNotFoundException("Lock " + lLock.Name + " was destroyed");
      }
      return lLock;
    }
  }
}
