/*
 * Choices of GPS smoother, numbered from zero in declaration order.
 */
using GalleDor.Debug;
using GalleDor.Enumerations;
using GalleDor.FCEventLog;

namespace GalleDor.GPS
{
  public enum TGPSSmootherType
  {
    TMA_3 = 0,
    TMA_5 = 1,
    TMA_7 = 2,
    MEDIAN_3 = 3,
    MEDIAN_5 = 4,
    TV_5 = 5,
  }

}
