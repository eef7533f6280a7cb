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

  /// <summary>
  /// Tells a running thread whether it should go on; set by TFCThread.Stop.
  /// </summary>
  internal class TFCThreadControl
  {
    /// <summary>
    /// Starts unset and is never reset, so a control that has been stopped stays stopped.
    /// </summary>
    private readonly ManualResetEventSlim fStopRequested = new ManualResetEventSlim(false);

    public bool Continue => !fStopRequested.IsSet;

    public void RequestStop()
    {
      fStopRequested.Set();
    }

    /// <summary>
    /// Waits up to aMilliseconds for a stop request; returns true when one was made.
    /// </summary>
    public bool WaitForStop(int aMilliseconds)
    {
      // A wait of 0 only checks the state, and -1 waits without limit.
      return fStopRequested.Wait(aMilliseconds);
    }
  }

  /// <summary>
  /// A named background thread: it never keeps the process alive, and an exception that ends
  /// its work is recorded instead of ending the process.
  /// </summary>
  internal abstract class TFCThread
  {
    private const string TAG = "TFCThread";

    private readonly Thread fThread;
    protected readonly TFCThreadControl fControl = new TFCThreadControl();

    protected TFCThread(string aName)
    {
      // As a background thread it does not keep the process alive; it ends when the process exits.
      fThread = new Thread(Run) { Name = aName, IsBackground = true };
    }

    protected abstract void Execute();

    private void Run()
    {
      try
      {
        // Any exception from Execute ends this thread, but not the process, and is logged with its
        // stack trace.
        Execute();
      }
      catch (Exception e)
      {
        TDebugUtilities.LogRecord(TAG, fThread.Name + " ended by " + e.GetType().Name + " " + e.Message + "\r\n" + e.StackTrace);
      }
    }

    public void Start()
    {
      // Thread.Start throws if called a second time, so each TFCThread runs only once.
      fThread.Start();
    }

    /// <summary>
    /// Asks the thread to stop; it ends when its work next checks TFCThreadControl.Continue.
    /// </summary>
    public void Stop()
    {
      fControl.RequestStop();
    }

    /// <summary>
    /// Waits up to aMilliseconds for the thread to end; true when it has ended or was never started.
    /// </summary>
    public bool Join(int aMilliseconds)
    {
      // Thread.Join throws on a thread that was never started, so that case is answered here.
      if ((fThread.ThreadState & ThreadState.Unstarted) != 0)
        return true;
      return fThread.Join(aMilliseconds);
    }

    public static void Sleep(int aMilliseconds)
    {
      Thread.Sleep(aMilliseconds);
    }
  }

  /// <summary>
  /// Runs a method once on a background thread; a TFCControlledThreadStart method is given the
  /// TFCThreadControl to check until Stop is called.
  /// </summary>
  internal class TFCBackgroundThread : TFCThread
  {
    private readonly TFCThreadStart fStart;
    private readonly TFCControlledThreadStart fControlledStart;

    public TFCBackgroundThread(string aName, TFCThreadStart aStart) : base(aName)
    {
      fStart = aStart;
    }

    public TFCBackgroundThread(string aName, TFCControlledThreadStart aStart) : base(aName)
    {
      fControlledStart = aStart;
    }

    protected override void Execute()
    {
      // Each constructor sets only one of the two fields; if both were set, the controlled start
      // would win.
      if (fControlledStart != null)
        fControlledStart(fControl);
      else
        fStart();
    }
  }

  /// <summary>
  /// A short-lived background thread that runs a method once.
  /// </summary>
  internal class TFCTemporaryBackgroundThread : TFCBackgroundThread
  {
    public TFCTemporaryBackgroundThread(string aName, TFCThreadStart aStart) : base(aName, aStart)
    {
    }
  }

  /// <summary>
  /// Calls a method every interval (in milliseconds) until stopped; the first call comes one interval after Start.
  /// An exception from a call is recorded and the calls go on.
  /// </summary>
  internal class TFCBackgroundIntervalThread : TFCThread
  {
    private const string TAG = "TFCBackgroundIntervalThread";

    private readonly TFCBackgroundIntervalThreadCallback fCallback;
    private readonly int fInterval;

    public TFCBackgroundIntervalThread(string aName, TFCBackgroundIntervalThreadCallback aCallback, int anInterval) : base(aName)
    {
      fCallback = aCallback;
      fInterval = anInterval;
    }

    protected override void Execute()
    {
      // Waits first, so the first call comes one interval after Start, and a stop during the wait
      // ends the loop with no further call. For example, an interval of 1000 calls at about 1 s, 2
      // s, and so on, plus the time each call takes.
      while (!fControl.WaitForStop(fInterval))
      {
        try
        {
          fCallback();
        }
        catch (Exception e)
        {
          // Logged without a stack trace, and the loop goes on.
          TDebugUtilities.LogRecord(TAG, "Callback failed " + e.GetType().Name + " " + e.Message);
        }
      }
    }
  }

  internal static class TFCThreadHelper
  {
    /// <summary>
    /// Asks aThread to stop and waits up to aTimeout milliseconds for it to end (0: does not wait).
    /// Returns false when aThread is null or is still running after a positive timeout.
    /// </summary>
    public static bool Stop(TFCThread aThread, int aTimeout)
    {
      if (aThread == null)
        return false;
      aThread.Stop();
      // With a timeout of zero or less, it returns true without knowing whether the thread has
      // ended.
      if (aTimeout <= 0)
        return true;
      return aThread.Join(aTimeout);
    }
  }
}
