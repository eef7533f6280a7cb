namespace GalleDor.Utilities
{
  using System;

  public enum TSolarEventOccurance
  {
    Yesterday = 0,
    Today = 1,
    Tomorrow = 2,
    Previous = 3,
    Next = 4
  }

  public enum TSolarEventType
  {
    Sunrise = 0,
    Sunset = 1
  }

  public struct TSolarEvent
  {
    public TSolarEventType EventType;
    public DateTime EventDateTime;
  }
}
