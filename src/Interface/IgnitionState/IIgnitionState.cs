/*
 * An interface to set whether the ignition is on and to query it.
 */
namespace GalleDor.Interface.IgnitionState
{
  public interface IIgnitionState
  {
    void UpdateIgnitionState(bool anIgnitionState);
    bool IsIgnitionOn();
  }
}
