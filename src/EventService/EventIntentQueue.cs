/*
 * Queues Android intents, each paired with the delegate that handles it, and runs them in order on
 * one background thread. That thread leaves the queue alone until the EventService given to
 * SetService reports initialized. While waiting, it calls the service's Init whenever the service
 * reports ready, and retries every second. Add and Stop set one shared AutoResetEvent to wake the
 * thread.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using EventManager;
using GalleDor.DataClasses;
using GalleDor.Threads;
using GalleDor.Utilities;
using System.Collections.Concurrent;

namespace EventService
{
    /// <summary>
    /// Pairs an intent with its processor; both are fixed at construction.
    /// </summary>
    class TIntentProcessItem
    {
        private readonly Intent fIntent;
        private readonly TIntentProcessor fProcessor;
        public Intent intent { get => fIntent; }
        public TIntentProcessor processor { get => fProcessor; }
        public TIntentProcessItem(Intent anIntent, TIntentProcessor aProcessor) 
        { 
            fIntent = anIntent;
            fProcessor = aProcessor;
        }
    }

    public class TIntentQueue
    {
        private const string TAG = "TIntentQueue";
        private readonly TTSFIFOQueue fIntentQueue;
        /// <summary>
        /// Auto-reset: a Set with no thread waiting stays signaled, so an Add made while an item is
        /// being processed still wakes the next WaitOne.
        /// </summary>
        private readonly AutoResetEvent fWaitLock;
        private TFCThread? fRunThread;
        private EventManager.EventService? fService;

        public TIntentQueue()
        {
            fIntentQueue = new TTSFIFOQueue();
            fWaitLock = new AutoResetEvent(false);
            // Started in the constructor, so the thread is already polling for initialization
            // before SetService is called.
            fRunThread = new TFCBackgroundThread("TIntentQueue.RunThread", RunThread);
            fRunThread.Start();
        }

        public void Stop()
        {
            TDebugUtilities.LogRecord(TAG, "Stopping");
            if( TFCThreadHelper.Stop(fRunThread, 0))
            {
                fRunThread = null;
            }
            // Wakes a thread blocked in the untimed WaitOne so the loop can re-test Continue.
            fWaitLock.Set();
        }
        /// <summary>
        /// Add to queue
        /// </summary>
        /// <param name="intent"></param>
        /// <param name="processor"></param>
        public void Add(Intent intent, TIntentProcessor processor)
        {
            // Null arguments are dropped silently, but the event is still set.
            if (intent != null && processor !=null)
            {
                fIntentQueue.Put(new TIntentProcessItem(intent, processor));
                TDebugUtilities.LogRecord(TAG,"Added item.  Queue now has " + fIntentQueue.Count.ToString());   
            }
            fWaitLock.Set();
        }
        /// <summary>
        /// Set the service for callback
        /// </summary>
        /// <param name="service"></param>
        public void SetService(EventManager.EventService service)
        {
            fService = service;
        }

        private void RunThread(TFCThreadControl aThreadControl)
        {
            TDebugUtilities.LogRecord(TAG, "RunThread start");
            while (aThreadControl.Continue)
            {
                //check to see we need to init or permission
                if (!IsInitialized())
                {
                    // Init may be called on each one-second pass while the service is ready but
                    // not yet initialized.
                    if (IsReady())
                    {
                        fService!.Init();
                    }
                    TDebugUtilities.LogRecord(TAG, "Waiting on Initialization and Permissions");
                    // Timed wait: readiness is polled, and an Add or Stop cuts the wait short.
                    fWaitLock.WaitOne(1000);
                    TDebugUtilities.LogRecord(TAG, "Waiting complete on Initialization and Permissions");
                    continue;
                }
                //process
                TIntentProcessItem? item = (TIntentProcessItem?)fIntentQueue.Get();
                if (item != null)
                {
                    TDebugUtilities.LogRecord(TAG, "Processing item.  Queue now has " + fIntentQueue.Count.ToString());
                    // Runs on the queue thread, so a slow processor delays every later intent;
                    // exceptions from it are not caught in this loop.
                    item.processor.Invoke(item.intent);
                }
                else
                {
                    // nothing ready too wait
                    TDebugUtilities.LogRecord(TAG,"Waiting");
                    // Untimed: only an Add or a Stop wakes it.
                    fWaitLock.WaitOne();
                    TDebugUtilities.LogRecord(TAG,"Waiting complete");
                }
            }
            TDebugUtilities.LogRecord(TAG,"RunThread end");
        }

        private bool IsReady()
        {
            TDebugUtilities.Log(TAG, "IsReady");
            bool result = false;
            // A thrown check is logged and counts as false, so the loop keeps waiting instead of
            // ending.
            try
            {
                result = (fService != null) && fService.IsReady();
            }
            catch (Exception e)
            {
                TDebugUtilities.LogRecord(TAG,"Ready check produced exception " + e.Message);
            }
            return result;
        }

        private bool IsInitialized()
        {
            TDebugUtilities.Log(TAG, "IsInitialized");
            bool result = false;
            try
            {
                result = (fService != null) && fService.IsInitialized();
            }
            catch (Exception e)
            {
                TDebugUtilities.LogRecord(TAG,"Initialized check produced exception " + e.Message);
            }
            return result;
        }
    }
      
}
