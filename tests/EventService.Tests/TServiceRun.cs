using System.Text.Json;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EventService.Tests
{
  /// <summary>
  /// The service as the host starts it: a client's intents in, as JSON lines, and the intents the service
  /// sends back out, in order.
  /// </summary>
  internal sealed class TServiceRun : IDisposable
  {
    public readonly string DataDirectory;
    private readonly THost fHost;
    /// <summary>
    /// The host's output thread and the test thread share this list, guarded by a lock on the list
    /// itself.
    /// </summary>
    private readonly List<JsonElement> fIntents = new List<JsonElement>();
    /// <summary>
    /// Index of the first intent that Next has not yet scanned; intents of other actions that it
    /// skips are never seen again.
    /// </summary>
    private int fTaken;

    public TServiceRun(Func<string, bool> anAllow = null, string aDataDirectory = null)
    {
      // A given directory lets a second run read the state a former run saved.
      DataDirectory = aDataDirectory ?? Directory.CreateTempSubdirectory("EventService.Tests.").FullName;
      fHost = new THost(DataDirectory, anAllow ?? (aPermission => true), Output);
      fHost.Start();
    }

    public EventManager.EventService Service => fHost.Service;

    private void Output(string aLine)
    {
      lock (fIntents)
      {
        // Cloned so the element stays usable apart from its JsonDocument.
        fIntents.Add(JsonDocument.Parse(aLine).RootElement.Clone());
        Monitor.PulseAll(fIntents);
      }
    }

    public void Send(string anAction, object anExtras = null)
    {
      // Extras are always sent as an object, empty when none is given.
      fHost.Send(JsonSerializer.Serialize(new { action = anAction, extras = anExtras ?? new { } }));
    }

    /// <summary>
    /// A line for the devices' stand-ins, e.g. new { gpio = 1 }.
    /// </summary>
    public void Device(object aLine)
    {
      fHost.Send(JsonSerializer.Serialize(aLine));
    }

    /// <summary>
    /// The extras of the next intent with this action that the service sends; null if none comes in time.
    /// </summary>
    public JsonElement? Next(string anAction, int aTimeout = 10000)
    {
      // TickCount64 does not wrap, so the deadline arithmetic holds for any run length.
      long aDeadline = System.Environment.TickCount64 + aTimeout;
      lock (fIntents)
      {
        while (true)
        {
          for (; fTaken < fIntents.Count; fTaken++)
          {
            if (fIntents[fTaken].GetProperty("action").GetString() == anAction)
            {
              return fIntents[fTaken++].GetProperty("extras");
            }
          }
          long aLeft = aDeadline - System.Environment.TickCount64;
          // Wait releases the lock and returns false on timeout; after a pulse the scan resumes
          // from fTaken.
          if (aLeft <= 0 || !Monitor.Wait(fIntents, (int)aLeft))
          {
            return null;
          }
        }
      }
    }

    /// <summary>
    /// A fix report of these items: each item's value (JSON null when not available), by name.
    /// </summary>
    public Dictionary<string, JsonElement> Report(params string[] anItems)
    {
      Send("com.fc.vee.FIXREPORT", new { items = anItems });
      // Value throws if no report arrives within the default 10 s.
      return Items(Next("com.fc.vee.REPORTEVENT").Value);
    }

    /// <summary>
    /// Fix reports of these items until one satisfies aDone (or 10 s have passed).
    /// </summary>
    public Dictionary<string, JsonElement> ReportUntil(Func<Dictionary<string, JsonElement>, bool> aDone, params string[] anItems)
    {
      long aDeadline = System.Environment.TickCount64 + 10000;
      Dictionary<string, JsonElement> aReport;
      // Reports at least once, and returns the last report even when aDone never held.
      while (!aDone(aReport = Report(anItems)) && System.Environment.TickCount64 < aDeadline)
      {
        Thread.Sleep(100);
      }
      return aReport;
    }

    public static Dictionary<string, JsonElement> Items(JsonElement anExtras)
    {
      // Throws if the reply names the same item twice.
      return anExtras.GetProperty("items").EnumerateArray().ToDictionary(anItem => anItem.GetProperty("name").GetString(), anItem => anItem.GetProperty("value"));
    }

    public void Dispose()
    {
      fHost.Dispose();
    }
  }
}
