/*
 * Holds the running count of one network, PGN and source combination, together with a sample data
 * payload, and packs it into byte arrays. The simple form is a fixed 13 bytes. The full form adds
 * a one-byte length and up to 255 bytes of data.
 */
using System;
using GalleDor.DataClasses;

namespace GalleDor.JBusDataClasses
{
  public class TPGNTrafficRecord
  {
    private Enumerations.TECUNetwork fNetwork = Enumerations.TECUNetwork.None;
    private ushort fSource;
    private ushort fPGN;
    /// <summary>
    /// Starts at 1 because creating the record is the first sighting.
    /// </summary>
    private long fTraffic = 1;
    private readonly TFCByteArray fData;

    public const int SimpleRecordByteLength = 13;
    private const int FullBufferByteSize = 14; //13 byte simple record + DataLength (1 Byte)

    public TPGNTrafficRecord(Enumerations.TECUNetwork aNetwork, ushort aPGN, ushort aSource,
                             TFCByteArray aData)
    {
      fNetwork = aNetwork;
      fSource = aSource;
      fPGN = aPGN;
      // Keeps the result of Duplicate rather than the caller's instance, and a null argument
      // becomes an empty TFCByteArray, so later methods can read fData without a null check.
      fData = aData != null ? aData.Duplicate() : new TFCByteArray();
    }

    public Enumerations.TECUNetwork Network
    {
      get { return fNetwork; }
    }

    public ushort Source
    {
      get { return fSource; }
    }

    public ushort PGN
    {
      get { return fPGN; }
    }

    public long Traffic
    {
      get { return fTraffic; }
    }

    public long Increment()
    {
      fTraffic++;
      return fTraffic;
    }

    public TPGNTrafficRecord Copy()
    {
      var lReturn = new TPGNTrafficRecord(fNetwork, fPGN, fSource, fData);
      lReturn.fTraffic = fTraffic;
      return lReturn;
    }

    /// <summary>
    /// Layout: byte 0 is the network, bytes 1 and 2 the source, bytes 3 and 4 the PGN, and bytes 5
    /// to 12 the traffic count, each in BitConverter's machine byte order.
    /// </summary>
    public byte[] ToSimpleBytes()
    {
      var lReturn = new byte[SimpleRecordByteLength];
      byte[] lBuffer;
      lReturn[0] = (byte)fNetwork;
      lBuffer = BitConverter.GetBytes(fSource);
      System.Buffer.BlockCopy(lBuffer, 0, lReturn, 1, 2);
      lBuffer = BitConverter.GetBytes(fPGN);
      System.Buffer.BlockCopy(lBuffer, 0, lReturn, 3, 2);
      lBuffer = BitConverter.GetBytes(fTraffic);
      System.Buffer.BlockCopy(lBuffer, 0, lReturn, 5, 8);

      return lReturn;
    }

    public byte[] ToFullBytes()
    {
      var lTrimmedData = fData.GetData();
      var lDataLength = lTrimmedData.Length;
      // The length is capped at 255 because it is written as a single byte at offset 13. Example:
      // 300 data bytes give a 14 + 255 = 269 byte record.
      if (lDataLength > 255)
        lDataLength = 255;
      var lReturn = new byte[FullBufferByteSize + lDataLength];
      lReturn[0] = (byte)fNetwork;
      var lBuffer = BitConverter.GetBytes(fSource);
      Buffer.BlockCopy(lBuffer, 0, lReturn, 1, 2);
      lBuffer = BitConverter.GetBytes(fPGN);
      Buffer.BlockCopy(lBuffer, 0, lReturn, 3, 2);
      lBuffer = BitConverter.GetBytes(fTraffic);
      Buffer.BlockCopy(lBuffer, 0, lReturn, 5, 8);
      lReturn[SimpleRecordByteLength] = (byte)lDataLength;
      Buffer.BlockCopy(lTrimmedData, 0, lReturn, FullBufferByteSize, lDataLength);
      return lReturn;
    }

    public int FullRecordByteLength
    {
      get { return (FullBufferByteSize + Math.Min(fData.Length, 255)); }
    }
  }
}
