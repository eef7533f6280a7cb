using GalleDor.DataClasses;
using GalleDor.Enumerations;
using GalleDor.JPacket;
using GalleDor.MPManager;

namespace GalleDor.Networks.J1939
{
  /// <summary>
  /// The J1939 transport protocol (SAE J1939-21): a connection management message (TP.CM) announces a message
  /// of more than 8 bytes, broadcast (BAM) or to one destination (RTS, answered by the destination's CTS), and the
  /// data transfer messages (TP.DT) carry it 7 bytes at a time, each with its sequence number from 1. The bus is
  /// only listened to: every TP.DT of an announced message is taken, in whatever order it comes, and the message is
  /// complete when each sequence number has come. An abort from either end drops the message; a new
  /// announcement from the same source to the same destination replaces the one before.
  /// </summary>
  internal class TJ1939MPManager : TMPManager
  {
    private const byte RequestToSend = 16;
    private const byte BroadcastAnnounce = 32;
    private const byte ConnectionAbort = 255;
    private const int PacketDataLength = 7;

    private class TSession
    {
      public ushort PGN;
      public int Size;
      public byte[] Data;
      public bool[] Received;
      public int Missing;
    }

    private readonly Dictionary<uint, TSession> fSessions = new Dictionary<uint, TSession>();

    private static uint Key(ushort aSource, ushort aDestination) => ((uint)aSource << 16) + aDestination;

    public override TJBusMessage UpdateMessage(TJBusMessage aMessage)
    {
      switch ((TJBusPGN)aMessage.PGN)
      {
        case TJBusPGN.PGNTPCM:
          ConnectionManagement(aMessage);
          return null;
        case TJBusPGN.PGNTPDT:
          return DataTransfer(aMessage);
        default:
          return aMessage;
      }
    }

    private void ConnectionManagement(TJBusMessage aMessage)
    {
      TFCByteArray lData = aMessage.Data;
      switch (lData.GetByte(0))
      {
        case RequestToSend:
        case BroadcastAnnounce:
          int lPackets = lData.GetByte(3);
          fSessions[Key(aMessage.Source, aMessage.Destination)] = new TSession
          {
            PGN = (ushort)(lData.GetByte(5) + (lData.GetByte(6) << 8)),
            Size = lData.GetByte(1) + (lData.GetByte(2) << 8),
            Data = new byte[lPackets * PacketDataLength],
            Received = new bool[lPackets],
            Missing = lPackets,
          };
          fStatistics.IncrementStarted();
          break;
        case ConnectionAbort:
          if (fSessions.Remove(Key(aMessage.Source, aMessage.Destination)) || fSessions.Remove(Key(aMessage.Destination, aMessage.Source)))
          {
            fStatistics.IncrementAborted();
          }
          break;
      }
    }

    private TJBusMessage DataTransfer(TJBusMessage aMessage)
    {
      uint lKey = Key(aMessage.Source, aMessage.Destination);
      int lSequence = aMessage.Data.GetByte(0);
      if (!fSessions.TryGetValue(lKey, out TSession lSession) || lSequence < 1 || lSequence > lSession.Received.Length)
      {
        return null;
      }
      Array.Copy(aMessage.Data.GetData(1, PacketDataLength), 0, lSession.Data, (lSequence - 1) * PacketDataLength, PacketDataLength);
      fStatistics.IncrementPackets();
      if (!lSession.Received[lSequence - 1])
      {
        lSession.Received[lSequence - 1] = true;
        lSession.Missing--;
      }
      if (lSession.Missing > 0)
      {
        return null;
      }
      fSessions.Remove(lKey);
      fStatistics.IncrementCompleted();
      TJBusMessage lResult = new TJBusMessage(aMessage.Network)
      {
        TimeStamp = aMessage.TimeStamp,
        Priority = aMessage.Priority,
        PGN = lSession.PGN,
        Source = aMessage.Source,
        Destination = aMessage.Destination,
      };
      lResult.Data.SetData(lSession.Data, 0, lSession.Size);
      return lResult;
    }
  }
}
