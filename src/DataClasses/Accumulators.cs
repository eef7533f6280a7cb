/*
 * Accumulators turn the run and reset events delivered by the TAccumulatorItem base into a value.
 * StartRun, StopRun and ResetAccumulator are the base's hooks, and GetValue reports the result.
 * TSPNAccumulator sums how far another item's double value moved during each run, and
 * TTimeAccumulator sums elapsed clock seconds during runs. TCountAccumulator counts run starts,
 * and TCountPerTimeAccumulator counts run starts inside a sliding time window. The two summing
 * accumulators read fInProgress so that a run still open is included, and TSPNAccumulator needs
 * FixupItemReferences after the item list is built to resolve its item name to a live item.
 */
using GalleDor.Enumerations;
using GalleDor.FCDateTime;
using GalleDor.Statistics;
using GalleDor.USCulture;
using GalleDor.Utilities;

namespace GalleDor.DataClasses;

internal class TSPNAccumulator: TAccumulatorItem
  {
  #region Initialisation
  /// <summary>
  /// Name of the source item; FixupItemReferences resolves it to fItemObject.
  /// </summary>
  private string fItem;
  private TROBaseItem fItemObject;

  private readonly TFCDoubleStatistics fAccumulatedValue = new();
  /// <summary>
  /// Source value captured at StartRun; the difference to the value at StopRun is added to
  /// fAccumulatedValue. Example: 100 at start and 130 at stop add 30, and a later run from 130 to
  /// 150 brings the total to 50.
  /// </summary>
  private double fRunStartValue;


  public TSPNAccumulator(ulong anId, string aName, ulong aRunEvent, ulong aResetEvent, string anItem, TROBaseItem anItemObject)
    {
    Initialize(anId, aName, aRunEvent, aResetEvent);
    fItem = anItem;
    fItemObject = anItemObject;
    }
  #endregion

  #region Implementation

  private double CurrentValue()
    {
    return fItemObject.DoubleValue;
    }

  protected override void StartRun()
    {
    fRunStartValue = CurrentValue();
    }
    
  protected override void StopRun()
    {
    fAccumulatedValue.Increment(CurrentValue() - fRunStartValue);
    fRunStartValue = 0.0;
    
    }
  
  protected override void ResetAccumulator()
    {
    fAccumulatedValue.Reset();
    fRunStartValue = 0.0;
    }

  /// <summary>
  /// While a run is open, the movement since fRunStartValue is added to the variant built from the
  /// accumulated total, so readers see the running figure before StopRun.
  /// </summary>
  protected override TFCVARIANT GetValue()
    {
    TFCVARIANT Result = new(fAccumulatedValue);
    if(fInProgress)
      Result.vDouble.Increment(CurrentValue() - fRunStartValue);
    return Result;
    }
    
  public override TFCType DataType()
    {
    return TFCType.Double;
    }
    
  protected override ushort GetSPN()
    {
    return fItemObject.SPN;
    }
    
  /// <summary>
  /// Looks the item up by name; TItemList.Item falls back to the list's default item when the name
  /// has no match, and returns null only when no default is set.
  /// </summary>
  public override void FixupItemReferences(TItemList anItemList)
    {
    fItemObject=anItemList.Item(fItem);
    }
  
  public override bool Changed()
    {
    return fItemObject.Changed();
    }

	public override string ToString()
		{
    return "SPN Accumulator ID " + USInfo.ToString(Id) + " Name " + Name + " for " + TJBusSPNUtilities.SPNName(GetSPN()) + " Run on " + USInfo.ToString(RunEvent) + " Reset on " + USInfo.ToString(ResetEvent);
		}

	public override long LastUpdatedTicks()
		{
		return fItemObject.LastUpdatedTicks();
		}
  #endregion  
  }
  
internal class TCountAccumulator: TAccumulatorItem
  {
  #region Initialisation
  private ulong fCount;
  private bool fChanged;
  
  public TCountAccumulator(ulong anId, string aName, ulong aRunEvent, ulong aResetEvent)
    {
    Initialize(anId, aName, aRunEvent, aResetEvent);
    }

  #endregion
  
  #region Implementation

  /// <summary>
  /// Each run start counts once; StopRun has nothing to add.
  /// </summary>
  protected override void StartRun()
    {
    fCount++;
    fChanged = true;
    }
    
  protected override void StopRun()
    {
    }
  
  protected override void ResetAccumulator()
    {
    fCount = 0;
    fChanged=true;
    }

  protected override TFCVARIANT GetValue()
    {
    return new TFCVARIANT(DataType()){vLong = fCount};
    }
    
  public override TFCType DataType()
    {
    return TFCType.Long;
    }
    
  protected override ushort GetSPN()
    {
    return (ushort)TJBusSPN.SPNNotAvailable;
    }
    
  public override void FixupItemReferences(TItemList anItemList)
    {
    }
  
  /// <summary>
  /// Reports true once per change: the flag is cleared on read, so a second call without a new
  /// StartRun or reset returns false.
  /// </summary>
  public override bool Changed()
    {
    if(!fChanged)
      return false;
    fChanged = false;
    return true;
    }

	public override string ToString()
		{
    return "Count Accumulator ID " + USInfo.ToString(Id) + " Name " + Name + " Run on " + USInfo.ToString(RunEvent) + " Reset on " + USInfo.ToString(ResetEvent);
		}

	public override long LastUpdatedTicks()
		{
		return TFCDateTime.Ticks;
		}
  #endregion
  }
  
internal class TCountPerTimeAccumulator: TAccumulatorItem
  {
  #region Initialisation
  /// <summary>
  /// Timestamps of run starts, oldest first, in TFCDateTime.Ticks units; fLock serialises access
  /// from StartRun, ResetAccumulator and GetValue.
  /// </summary>
  private readonly Queue<long> fTimes = new();
  private long fTimeInterval;
  private bool fChanged;
  private readonly object fLock = new();
  
  public TCountPerTimeAccumulator(ulong anId, string aName, ulong aRunEvent, ulong aResetEvent, long aTimeInterval)
    {
    Initialize(anId, aName, aRunEvent, aResetEvent);
    fTimeInterval = aTimeInterval;
    }

  #endregion
  
  #region Implementation

  protected override void StartRun()
    {
    long Now = TFCDateTime.Ticks;
    lock(fLock)
      {
      PurgeTimes();
      fTimes.Enqueue(Now);
      fChanged = true;
      }
    }

  /// <summary>
  /// Drops timestamps older than the window, and callers hold fLock. Example: an interval of 1000
  /// at tick 5000 removes entries before 4000. When the window reaches back past tick zero nothing
  /// can be old enough, so it returns early. Peek on an empty queue throws
  /// InvalidOperationException, which ends the loop.
  /// </summary>
  private void PurgeTimes()
    {
    long earliestTime = TFCDateTime.Ticks - fTimeInterval;
    if(earliestTime <= 0)
      return;
    try
      {
      while(fTimes.Peek() < earliestTime)
        fTimes.Dequeue();
      }
    catch(InvalidOperationException)
      {
      //Ignore
      }
    }
    
  protected override void StopRun()
    {
    }
  
  protected override void ResetAccumulator()
    {
    lock(fLock)
      {
      fTimes.Clear();
      fChanged = true;
      }
    }

  /// <summary>
  /// Purges before counting so the result covers only starts inside the window at the time of
  /// reading, even if no run started recently.
  /// </summary>
  protected override TFCVARIANT GetValue()
    {
    TFCVARIANT Result = new(DataType());
    lock(fLock)
      {
      PurgeTimes();
      Result.vInt32 = (uint)fTimes.Count;
      }
    return Result;
    }
    
  public override TFCType DataType()
    {
    return TFCType.Int32;
    }
    
  protected override ushort GetSPN()
    {
    return (ushort)TJBusSPN.SPNNotAvailable;
    }
    
  public override void FixupItemReferences(TItemList anItemList)
    {
    }
  
  public override bool Changed()
    {
    if(!fChanged)
      return false;
    fChanged = false;
    return true;
    }

	public override string ToString()
		{
    return "CountPerTime Accumulator ID " + USInfo.ToString(Id) + " Name " + Name + " Run on " + USInfo.ToString(RunEvent) + " Reset on " + USInfo.ToString(ResetEvent) + " for " + fTimeInterval.ToString() + " mSec";
		}

	public override long LastUpdatedTicks()
		{
		return TFCDateTime.Ticks;
		}
  #endregion
  }
  
internal class TTimeAccumulator: TAccumulatorItem
  {
  #region Initialisation

  /// <summary>
  /// Total of elapsed ClockSeconds over completed runs; GetValue adds the open run's share while
  /// fInProgress is set.
  /// </summary>
  private readonly TFCDoubleStatistics fAccumulatedTime = new();
  private double fRunStartTime;

  public TTimeAccumulator(ulong anId, string aName, ulong aRunEvent, ulong aResetEvent)
    {
    Initialize(anId, aName, aRunEvent, aResetEvent);
    }

  #endregion
  #region Implementation
  private static double CurrentValue()
    {
    return TJBusUtilities.ClockSeconds;
    }

  protected override void StartRun()
    {
    fRunStartTime = CurrentValue();
    }
    
  protected override void StopRun()
    {
    fAccumulatedTime.Increment(CurrentValue() - fRunStartTime);
    fRunStartTime = 0.0;
    
    }
  
  protected override void ResetAccumulator()
    {
    fAccumulatedTime.Reset();
    fRunStartTime = 0.0;
    }

  protected override TFCVARIANT GetValue()
    {
    TFCVARIANT Result = new(fAccumulatedTime);
    if(fInProgress)
      Result.vDouble.Increment(CurrentValue() - fRunStartTime);
    return Result;
    }
    
  public override TFCType DataType()
    {
    return TFCType.Double;
    }
    
  protected override ushort GetSPN()
    {
    return (ushort) TJBusSPN.SPNNotAvailable;
    }
    
  public override void FixupItemReferences(TItemList anItemList)
    {
    }
  
  /// <summary>
  /// Reports a change for as long as a run is open, because the value grows with the clock; once
  /// stopped it reports none, even right after StopRun or a reset.
  /// </summary>
  public override bool Changed()
    {
    return InProgress;
    }

	public override string ToString()
		{
    return "Time Accumulator Id " + USInfo.ToString(Id) + " Name " + Name + " Run on " + USInfo.ToString(RunEvent) + " Reset on " + USInfo.ToString(ResetEvent);
		}
  
	public override long LastUpdatedTicks()
		{
		return TFCDateTime.Ticks;
		}
  #endregion
  }
