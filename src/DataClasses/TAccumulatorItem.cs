/*
 * Base for items that accumulate while their run event is active and clear on their reset event.
 * Run, Stop and Reset(event) act only when the event id matches the stored one. fInProgress
 * ensures StartRun and StopRun are called only on a state change. Subclasses call Initialize and
 * supply the three hooks.
 */
using System;

namespace GalleDor.DataClasses
{
  internal abstract class TAccumulatorItem : TBaseItem
  {
    protected void Initialize (UInt64 anId, string aName, UInt64 aRunEvent, UInt64 aResetEvent)
    {
      fId = anId;
      fName = aName;
      fRunEvent = aRunEvent;
      fResetEvent = aResetEvent;
      fInProgress = false;
    }
    
    private UInt64 fRunEvent = 0;
    public UInt64 RunEvent
    {
      get
      {
        return fRunEvent;
      }
    }
    
    private UInt64 fResetEvent = 0;
    public UInt64 ResetEvent
    {
      get
      {
        return fResetEvent;
      }
    }
    
    protected bool fInProgress;
    public bool InProgress
    {
      get
      {
        return fInProgress;
      }
    }
    
    protected abstract void StartRun();
    protected abstract void StopRun();
    protected abstract void ResetAccumulator();
    
    /// <summary>
    /// A repeated Run with the same event does not call StartRun again because fInProgress is
    /// already true.
    /// </summary>
    public override void Run(UInt64 anEvent)
    {
      if (anEvent == fRunEvent)
      {
        if (!fInProgress)
        {
           StartRun();
        };
        fInProgress = true;
      };
    }
    
    /// <summary>
    /// Stop matches fRunEvent, since there is no separate stop event.
    /// </summary>
    public override void Stop(UInt64 anEvent)
    {
      if (anEvent == fRunEvent)
      {
        if (fInProgress)
        {
          StopRun();
        };
        fInProgress = false;
      };
    }
    
    public override void Reset(UInt64 anEvent)
    {
      if (anEvent == fResetEvent)
      {
        Reset();
      };
    }
    
    /// <summary>
    /// InProgress is cleared without calling StopRun before ResetAccumulator runs.
    /// </summary>
    public override void Reset()
    {
      fInProgress = false;
      ResetAccumulator();
    }
  }
}
