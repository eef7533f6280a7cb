/*
 * A delegate signature that converts one double value into another.
 */
namespace GalleDor.Utilities
{
  public delegate double TConversion(double aValue);
}
