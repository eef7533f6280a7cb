using System;

namespace GalleDor.Utilities
{
  /// <summary>
  /// Base of the classes that implement the dispose pattern: subclasses override Dispose(bool),
  /// check disposed first and call the base.
  /// </summary>
  public abstract class TFCDisposable : IDisposable
  {
    protected bool disposed;

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      disposed = true;
    }
  }
}
