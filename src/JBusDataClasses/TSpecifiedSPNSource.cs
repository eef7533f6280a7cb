/*
 * Stores, for each SPN, the source and network chosen to supply it, and saves or loads those
 * choices as packed bytes through a file, a stream or an array. Records are five bytes each: the
 * SPN low byte then high byte, the source low byte then high byte, and the network as one byte.
 * Every load clears the dictionary before decoding, and most changes are logged through TRecorder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using GalleDor.Enumerations;
using GalleDor.USCulture;
using GalleDor.Utilities;

namespace GalleDor.JBusDataClasses
{
  /// <summary>
  /// One SPN paired with the source and network chosen to supply it.
  /// </summary>
  public class TSpecifiedSPNSource
  {
    public ushort SPN;
    public ushort Source;
    public TECUNetwork Network;

    public TSpecifiedSPNSource(ushort aSPN, ushort aSource, TECUNetwork aNetwork)
    {
      SPN = aSPN;
      Source = aSource;
      Network = aNetwork;
    }

    public TSpecifiedSPNSource Copy()
    {
      return new TSpecifiedSPNSource(SPN, Source, Network);
    }

    public void Update(ushort aSource, TECUNetwork aNetwork)
    {
      Source = aSource;
      Network = aNetwork;
    }

    public override string ToString()
    {
      return
        TJBusSPNUtilities.SPNName(SPN) + " " + Network + " " + TJBusUtilities.SourceName(Network, Source);
    }
  }

  /// <summary>
  /// Keeps at most one record per SPN, keyed by the SPN number.
  /// </summary>
  internal class TSpecifiedSPNSourceManager
  {
    private const int RecordLength = 5;
    private readonly Dictionary<ushort, TSpecifiedSPNSource> fData = new Dictionary<ushort, TSpecifiedSPNSource>();

    public bool Load(string aFileName)
    {
      try
      {
        if (!File.Exists(aFileName))
          return false;
        using var tStream = new FileStream(aFileName, FileMode.Open, FileAccess.Read);
        var tLength = (int)tStream.Length;

        var tBuffer = new byte[tLength];
        // Reads in one call; if fewer bytes arrive than the file length, the load reports false
        // and decodes nothing.
        var tBytesRead= tStream.Read(tBuffer, 0, tLength);
        tStream.Close();

        if ((tBytesRead == 0) | (tLength == 0) | (tBytesRead != tLength))
          return false;

        DecodeBytesToList(tBuffer);

        return true;
      }
      catch
      {
        return false;
      }
    }

    public bool Save(string aFileName)
    {
      try
      {
        var tBuffer = EncodeListToBytes();

        // FileMode.Create replaces any existing file.
        using var tStream = new FileStream(aFileName, FileMode.Create, FileAccess.Write);
        tStream.Write(tBuffer, 0, tBuffer.Length);
        tStream.Close();

        return true;
      }
      catch
      {
        return false;
      }
    }

    public bool Load(Stream aStream)
    {
      try
      {
        if (aStream == null)
          return false;

        var tLength = (int)aStream.Length;
        if (tLength == 0)
          return false;

        var tBuffer = new byte[tLength];
        var tBytesRead = aStream.Read(tBuffer, 0, tLength);
        if (tBytesRead == 0)
          return false;


        if (tBytesRead != tLength)
          return false;

        DecodeBytesToList(tBuffer);

        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Writes at the stream's current position and leaves the stream open for the caller.
    /// </summary>
    public bool Save(Stream aStream)
    {
      try
      {
        var tBuffer = EncodeListToBytes();

        aStream.Write(tBuffer, 0, tBuffer.Length);

        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// Has no try block, so an exception from decoding, such as a duplicate SPN, reaches the
    /// caller.
    /// </summary>
    public bool Load(byte[] aData)
    {
      if (aData == null)
        return false;
      if (aData.Length == 0)
        return false;

      DecodeBytesToList(aData);
      return true;
    }

    public byte[] Save()
    {
      return (EncodeListToBytes());
    }

    public int Count
    {
      get { return fData.Count; }
    }

    public void Clear()
    {
      TRecorder.RecordEventValue("[SpecifiedSPNSourceManager] Clear");
      fData.Clear();
    }

    private byte[] EncodeListToBytes()
    {
      TRecorder.RecordEventValue("[SpecifiedSPNSourceManager] Encode");
      var tResult = new byte[RecordLength * fData.Count];
      var tIndex = 0;
      foreach (var tKVP in fData)
      {
        Buffer.BlockCopy(EncodeRecord(tKVP.Value), 0, tResult, tIndex, RecordLength);
        tIndex += RecordLength;
      }
      return tResult;
    }

    private void DecodeBytesToList(byte[] aBuffer)
    {
      TRecorder.RecordEventValue("[SpecifiedSPNSourceManager] Decode");
      fData.Clear();
      TSpecifiedSPNSource tRecord;
      var tMaxLength = aBuffer.Length;
      var tIndex = 0;
      // Trailing bytes too few for a whole record are ignored; 12 bytes give two records, and the
      // last 2 bytes are dropped.
      while ((tIndex + RecordLength) <= tMaxLength)
      {
        tRecord = DecodeRecord(aBuffer, tIndex);
        // Dictionary.Add throws if the buffer holds the same SPN twice.
        fData.Add(tRecord.SPN, tRecord);
        tIndex += RecordLength;
        TRecorder.RecordEventValue("[SpecifiedSPNSourceManager] Add " +
                                   TJBusSPNUtilities.SPNName(tRecord.SPN) + " " + tRecord.Network +
                                   " " + TJBusUtilities.SourceName(tRecord.Network, tRecord.Source));
      }
    }

    /// <summary>
    /// Shifts bytes explicitly, so the output is little-endian on any machine. The network is cut
    /// to its low byte.
    /// </summary>
    private static byte[] EncodeRecord(TSpecifiedSPNSource aRecord)
    {
      var tResult = new byte[RecordLength];
      tResult[0] = (byte)aRecord.SPN;
      tResult[1] = (byte)(aRecord.SPN >> 8);
      tResult[2] = (byte)aRecord.Source;
      tResult[3] = (byte)(aRecord.Source >> 8);
      tResult[4] = (byte)aRecord.Network;


      return tResult;
    }

    private TSpecifiedSPNSource DecodeRecord(byte[] aBuffer, int anOffset)
    {
      var tSPN = (ushort)(aBuffer[anOffset] + (aBuffer[anOffset + 1] << 8));
      var tSource = (ushort)(aBuffer[anOffset + 2] + (aBuffer[anOffset + 3] << 8));
      var tNetwork = (TECUNetwork)aBuffer[anOffset + 4];

      return new TSpecifiedSPNSource(tSPN, tSource, tNetwork);
    }

    /// <summary>
    /// Returns true when an existing record was changed and false when a new one was added.
    /// </summary>
    public bool Update(ushort aSPN, ushort aSource, TECUNetwork aNetwork)
    {
      //updated, true
      //added, false
      TSpecifiedSPNSource tRecord;
      if (fData.TryGetValue(aSPN, out tRecord))
      {
        tRecord.Update(aSource, aNetwork);
        TRecorder.RecordEventValue("[SpecifiedSPNSourceManager] Change " +
                                   TJBusSPNUtilities.SPNName(aSPN) + " " + USInfo.ToString(aSource) + " " +
                                   aNetwork);
        return true;
      }
      fData.Add(aSPN, new TSpecifiedSPNSource(aSPN, aSource, aNetwork));
      TRecorder.RecordEventValue("[SpecifiedSPNSourceManager] Add " +
                                   TJBusSPNUtilities.SPNName(aSPN) + " " + USInfo.ToString(aSource) + " " +
                                   aNetwork);
      return false;
    }

    public TSpecifiedSPNSource Find(ushort aSPN)
    {
      TSpecifiedSPNSource tRecord;
      if (!fData.TryGetValue(aSPN, out tRecord))
        return null;

      // Returns a copy, so editing the result does not change the stored choice.
      return tRecord.Copy();
    }

    public bool Remove(ushort aSPN)
    {
      TRecorder.RecordEventValue("[SpecifiedSPNSourceManager] Remove " + TJBusSPNUtilities.SPNName(aSPN));
      // Logs the removal even when the SPN is absent; the return value tells whether anything was
      // removed.
      return fData.Remove(aSPN);
    }

    public override string ToString()
    {
      var tResult = new StringBuilder();
      // Writes one line per record, in the dictionary's enumeration order.
      foreach (var tKVP in fData)
      {
        tResult.AppendLine(tKVP.Value.ToString());
      }
      return tResult.ToString();
    }
  }
}
