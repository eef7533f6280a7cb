/*
 * Counts how often each network, PGN and source combination is seen, keeping one TPGNTrafficRecord
 * per combination in a SortedList keyed by a packed 64-bit value. Add creates a record on the
 * first sighting, when its traffic starts at 1, and increments it on later ones. Readers get
 * copies made by TPGNTrafficRecord.Copy, so callers cannot change the stored counts. Members that
 * touch the list take a lock on it; Add calls Get while already holding that lock, which works
 * because a C# lock can be re-entered by the same thread.
 */
using System.Collections.Generic;
using System.Linq;
using GalleDor.DataClasses;
using GalleDor.Enumerations;

namespace GalleDor.JBusDataClasses
{
  internal class TPGNTrafficList
  {
    private readonly SortedList<ulong, TPGNTrafficRecord> fRecords =
      new SortedList<ulong, TPGNTrafficRecord>();

    public static ulong FormTrafficKey(TECUNetwork aNetwork, ushort aPGN, ushort aSource)
    {
      // The network byte goes in bits 32 to 39, the source in bits 16 to 31 and the PGN in bits 0
      // to 15, so the fields never overlap and the sorted keys group by network, then source, then
      // PGN. Example: network 1, source 0x0003, PGN 0xFEF1 gives 0x1_0003_FEF1.
      return (((ulong)(byte)aNetwork << 32) + ((ulong)aSource << 16) + aPGN);
    }

    public static ushort ExtractPGN(ulong aTrafficKey)
    {
      return (ushort)(aTrafficKey);
    }

    public static ushort ExtractSource(ulong aTrafficKey)
    {
      return (ushort)(aTrafficKey >> 16);
    }

    public static TECUNetwork ExtractNetwork(ulong aTrafficKey)
    {
      return ((TECUNetwork)(byte)(aTrafficKey >> 32));
    }

    private TPGNTrafficRecord Get(ulong aKey)
    {
      lock (fRecords)
      {
        return ((fRecords.TryGetValue(aKey, out var tResult)) ? tResult : null);
      }
    }

    public void Add(TECUNetwork aNetwork, ushort aPGN, ushort aSource, TFCByteArray aData)
    {
      lock (fRecords)
      {
        var tKey = FormTrafficKey(aNetwork, aPGN, aSource);
        var tRecord = Get(tKey);

        if (tRecord == null)
        {
          fRecords.Add(tKey, new TPGNTrafficRecord(aNetwork, aPGN, aSource, aData));
          return;
        }
        tRecord.Increment();
      }
    }

    public ulong[] PGNKeys()
    {
      lock (fRecords)
      {
        var tResult = new ulong[fRecords.Count];
        var tIndex = 0;
        foreach (var tKey in fRecords)
        {
          tResult[tIndex] = tKey.Key;
          tIndex++;
        }
        return tResult;
      }
    }

    /// <summary>
    /// Returns -1 when no record exists for the key, so a zero count is never reported.
    /// </summary>
    public long PGNTraffic(ulong aKey)
    {
        var tRecord = Get(aKey);
        if (tRecord == null)
        return -1;
        return tRecord.Traffic;
    }

    public TPGNTrafficRecord PGNTrafficRecord(ulong aKey)
    {
      var tRecord = Get(aKey);
      return ((tRecord == null) ? null : tRecord.Copy());
    }

    public List<TPGNTrafficRecord> List()
    {
      lock (fRecords)
      {
        var tResult = new List<TPGNTrafficRecord>(fRecords.Count);

        foreach (var tRecord in fRecords)
        {
          tResult.Add(tRecord.Value.Copy());
        }

        return tResult;
      }
    }

    public void Clear()
    {
      lock (fRecords)
      {
        fRecords.Clear();
      }
    }
  }
}
