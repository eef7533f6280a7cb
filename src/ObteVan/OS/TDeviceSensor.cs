/*
 * A sensor event callback signature and the empty event class it passes.
 */
namespace GalleDor.ObteVan.OS
{
  using GalleDor.Utilities;

  public delegate void TFCSensorEventCallback(TFCSensorEvent aValue);

  public class TFCSensorEvent
  {
  }
}
