using GalleDor.JPacket;

namespace GalleDor.MPManager
{
  /// <summary>
  /// Puts back together the messages that a network's transport protocol carries in several packets.
  /// </summary>
  public abstract class TMPManager
  {
    protected readonly TMPManagerStatistics fStatistics = new TMPManagerStatistics();

    public TMPManagerStatistics Statistics => (TMPManagerStatistics)fStatistics.Copy();

    /// <summary>
    /// The message that aMessage completes, null while the message it belongs to is incomplete;
    /// a network without a transport protocol gives aMessage back as it is.
    /// </summary>
    public virtual TJBusMessage UpdateMessage(TJBusMessage aMessage)
    {
      return aMessage;
    }
  }

  /// <summary>
  /// The manager of a network without a transport protocol.
  /// </summary>
  public class TDefaultMPManager : TMPManager
  {
  }
}
