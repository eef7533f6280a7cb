using System.Collections.Generic;

namespace GalleDor.Utilities
{
  /// <summary>
  /// A thread-safe first in, first out queue.
  /// </summary>
  public class TTSFIFOQueue
  {
    private readonly object fLock = new object();
    private readonly Queue<object> fItems = new Queue<object>();

    public void Put(object anItem)
    {
      lock (fLock)
      {
        fItems.Enqueue(anItem);
      }
    }

    /// <summary>
    /// Removes and returns the oldest item; null when the queue is empty.
    /// </summary>
    public object Get()
    {
      lock (fLock)
      {
        return fItems.Count == 0 ? null : fItems.Dequeue();
      }
    }

    public int Count
    {
      get
      {
        lock (fLock)
        {
          return fItems.Count;
        }
      }
    }
  }
}
