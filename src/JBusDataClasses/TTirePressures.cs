/*
 * Keeps the latest tire record for each Location and keeps two alarm counts up to date.
 * DetermineAlarms reruns after every stored change and after Reset. The string methods read those
 * counts to decide whether to list records at all.
 */
using System.Collections.Generic;
using System.Text;

namespace GalleDor.JBusDataClasses
{
  public class TTirePressures
  {
    private byte fGeneralAlarm;
    private byte fCriticalAlarm;

    private readonly Dictionary<int, TTirePressureRecord> fTirePressureRecords =
      new Dictionary<int, TTirePressureRecord>();

    public TTirePressures()
    {
    }

    public void Update(TTirePressureRecord aRecord)
    {
      if (aRecord != null)
      {
        fTirePressureRecords.TryGetValue(aRecord.Location, out var tRecord);
        // Compare(null) is false, so the first record at a location is always stored. A record
        // with the same ID as the stored one is ignored, even when its readings differ.
        if (!aRecord.Compare(tRecord))
        {
          // Stores a duplicate, so the caller's later changes do not affect the stored copy.
          fTirePressureRecords[aRecord.Location] = (TTirePressureRecord)aRecord.Duplicate();
          DetermineAlarms();
        }
      }
    }

    public void Reset()
    {
      fTirePressureRecords.Clear();
      DetermineAlarms();
    }

    public ushort GeneralAlarm
    {
      get { return fGeneralAlarm; }
    }

    public ushort CriticalAlarm
    {
      get { return fCriticalAlarm; }
    }

    private void DetermineAlarms()
    {
      byte tGeneralAlarm = 0;
      byte tCriticalAlarm = 0;
      foreach (var tRecord in fTirePressureRecords)
      {
        switch (tRecord.Value.Status)
        {
          case TTirePressureRecord.StatusWarning:
            tGeneralAlarm++;
            break;
          // A critical tire adds to both counts, so GeneralAlarm counts every tire that is not
          // normal.
          case TTirePressureRecord.StatusCritical:
            tGeneralAlarm++;
            tCriticalAlarm++;
            break;
        }
      }
      fGeneralAlarm = tGeneralAlarm;
      fCriticalAlarm = tCriticalAlarm;
    }

    public string CriticalAlarmString()
    {
      if (fCriticalAlarm > 0)
      {
        var tResult = new StringBuilder();
        foreach (var tKVP in fTirePressureRecords)
        {
          if (tKVP.Value.Status == TTirePressureRecord.StatusCritical)
            tResult.AppendLine(tKVP.Value.CriticalToString());
        }
        return tResult.ToString();
      }
      return "No Critical Alarms";
    }

    public string GeneralAlarmString()
    {
      if (fGeneralAlarm > 0)
      {
        var tResult = new StringBuilder();
        foreach (var tKVP in fTirePressureRecords)
        {
          // Includes critical tires as well as warnings, since it lists every record that is not
          // Normal.
          if (tKVP.Value.Status != TTirePressureRecord.StatusNormal)
            tResult.AppendLine(tKVP.Value.AlarmToString());
        }
        return tResult.ToString();
      }
      return "No Alarms";
    }

    public string StatusString()
    {
      if (fTirePressureRecords.Count > 0)
      {
        var tResult = new StringBuilder();
        foreach (var tKVP in fTirePressureRecords)
        {
          tResult.AppendLine(tKVP.Value.StatusToString());
        }
        return tResult.ToString();
      }
      return "No Tire Monitoring";
    }
  }
}
