/*
 * Builds an internal GPIO watcher for IO_1 at construction, with HandleGPIO as its callback. The
 * checker filters what the watcher reports before passing it on. Dispose releases that watcher,
 * the only resource the checker holds.
 */
using GalleDor.Enumerations;
using GalleDor.GPIO;
using GalleDor.Utilities;

namespace GalleDor.Automotive
{
  /// <summary>
  /// Watches the ignition input (GPIO IO_1) and reports its state to the callback whenever it is known and changes.
  /// </summary>
  public class TFCIgnitionChecker : IDisposable
  {
    private const string TAG = nameof(TFCIgnitionChecker);
    private const TGPIO_IO IgnitionIO = TGPIO_IO.IO_1;

    private readonly TFCAutomotiveInputCallback fCallback;
    private readonly TGPIOBase fGPIO;

    public TFCIgnitionChecker(TFCAutomotiveInputCallback aCallback)
    {
      fCallback = aCallback;
      fGPIO = TGPIOFactory.Create(TGPIOType.Internal, IgnitionIO, HandleGPIO);
    }

    /// <summary>
    /// Both filters matter: any other IO is dropped, and so is Unknown, so the callback only ever
    /// gets a known state of IO_1.
    /// </summary>
    private void HandleGPIO(TGPIO_IO anIO, TGPIOState aState)
    {
      if (anIO == IgnitionIO && aState != TGPIOState.Unknown)
      {
        TDebugUtilities.Log(TAG, "Ignition " + aState.ToString());
        fCallback(aState);
      }
    }

    public void Dispose()
    {
      fGPIO.Dispose();
    }
  }

  public static class TFCIgnitionCheckerFactory
  {
    public static TFCIgnitionChecker Create(TFCAutomotiveInputCallback aCallback)
    {
      return new TFCIgnitionChecker(aCallback);
    }
  }
}
