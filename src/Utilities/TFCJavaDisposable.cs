using System;

namespace GalleDor.Utilities
{
  /// <summary>
  /// Base of the Java objects (listeners handed to Android) that implement the dispose pattern: subclasses
  /// override Dispose(bool), check disposed first and call the base.
  /// </summary>
  public abstract class TFCJavaDisposable : Java.Lang.Object
  {
    protected bool disposed;

    protected override void Dispose(bool disposing)
    {
      disposed = true;
      base.Dispose(disposing);
    }
  }
}
