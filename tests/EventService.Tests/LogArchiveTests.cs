using System.Globalization;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using Xunit;

namespace EventService.Tests
{
  /// <summary>
  /// ESMLOG -> the recorder's hour files in the range, zipped and sent by HTTP PUT -> ESMLOGRESPONSE.
  /// </summary>
  public class LogArchiveTests
  {
    private const string LogIntent = "com.fc.vee.ESMLOG";

    /// <summary>
    /// An HTTP server on a free port of 127.0.0.1 that keeps the body of each request and answers aStatus.
    /// </summary>
    private sealed class TUploadServer : IDisposable
    {
      public readonly string Url;
      public readonly List<byte[]> Bodies = new List<byte[]>();
      private readonly HttpListener fListener = new HttpListener();

      public TUploadServer(HttpStatusCode aStatus)
      {
        // Port 0 lets the system pick a free port; the listener is stopped at once so that
        // HttpListener can take that port for its prefix.
        TcpListener aPort = new TcpListener(IPAddress.Loopback, 0);
        aPort.Start();
        Url = "http://127.0.0.1:" + ((IPEndPoint)aPort.LocalEndpoint).Port + "/";
        aPort.Stop();
        fListener.Prefixes.Add(Url);
        fListener.Start();
        // Serves one request at a time until the listener is closed; GetContext then throws and
        // the loop returns.
        Task.Run(() =>
        {
          while (true)
          {
            HttpListenerContext aContext;
            try
            {
              aContext = fListener.GetContext();
            }
            catch (Exception)
            {
              return;
            }
            MemoryStream aBody = new MemoryStream();
            aContext.Request.InputStream.CopyTo(aBody);
            lock (Bodies)
            {
              // The body is stored before the response is closed, so by the time the service
              // answers the intent, the test already finds the body here.
              Bodies.Add(aBody.ToArray());
            }
            aContext.Response.StatusCode = (int)aStatus;
            aContext.Response.Close();
          }
        });
      }

      public void Dispose()
      {
        // Closing makes the waiting GetContext throw, which ends the serving task.
        fListener.Close();
      }
    }

    private static object Request(string anId, string aUrl, DateTime aStart, DateTime anEnd)
    {
      // The request is a JSON string inside logRequest; its dates are cut to the hour in
      // yyyy-MM-dd_HH form, so a range from 12:40 to 14:40 names hours 12 to 14.
      return new { logRequest = JsonSerializer.Serialize(new { requestId = anId, url = aUrl,
        startDate = aStart.ToString("yyyy-MM-dd_HH", CultureInfo.InvariantCulture), endDate = anEnd.ToString("yyyy-MM-dd_HH", CultureInfo.InvariantCulture) }) };
    }

    private static JsonElement Response(TServiceRun aRun)
    {
      // Waits for the next ESMLOGRESPONSE and parses jsonLogUploadResponse, which is itself a JSON
      // string.
      return JsonDocument.Parse(aRun.Next("com.fc.vee.ESMLOGRESPONSE").Value.GetProperty("jsonLogUploadResponse").GetString()).RootElement;
    }

    private static string Text(ZipArchiveEntry anEntry)
    {
      using StreamReader aReader = new StreamReader(anEntry.Open());
      return aReader.ReadToEnd();
    }

    [Fact]
    public void TheLastHoursAreSentAsAZip()
    {
      using TUploadServer aServer = new TUploadServer(HttpStatusCode.OK);
      using TServiceRun aRun = new TServiceRun();
      DateTime aNow = DateTime.Now;
      string aLogs = Path.Combine(aRun.DataDirectory, "files", "Logs");
      void Gzip(string aName, string aText)
      {
        using GZipStream aZip = new GZipStream(File.Create(Path.Combine(aLogs, aName + ".gz")), CompressionLevel.Optimal);
        aZip.Write(System.Text.Encoding.UTF8.GetBytes(aText));
      }
      // an earlier hour of the range, kept gzipped; this hour has its log and a gzipped one
      string anEarlierHour = aNow.AddHours(-1).ToString("dddd_HH", CultureInfo.GetCultureInfo("en-US")) + "_EVENT.dat";
      string aThisHour = aNow.ToString("dddd_HH", CultureInfo.GetCultureInfo("en-US")) + "_EVENT.dat";
      Gzip(anEarlierHour, "an earlier hour\n");
      Gzip(aThisHour, "this hour, gzipped\n");

      aRun.Send(LogIntent, Request("r-12", aServer.Url + "upload", aNow.AddHours(-2), aNow));
      JsonElement aResponse = Response(aRun);
      Assert.Equal("r-12", aResponse.GetProperty("requestId").GetString());
      Assert.Equal("DONE", aResponse.GetProperty("state").GetString());

      using ZipArchive anArchive = new ZipArchive(new MemoryStream(Assert.Single(aServer.Bodies)));
      // The gzipped earlier hour is stored unpacked, under its name without .gz.
      Assert.Equal("an earlier hour\n", Text(anArchive.GetEntry(anEarlierHour)));
      Assert.Contains(anArchive.Entries, anEntry => Text(anEntry).Contains("EventService Creating EventService"));
      Assert.Contains(anArchive.Entries, anEntry => Text(anEntry) == "this hour, gzipped\n");
      // This hour's live log and its gzipped copy both go in, under distinct names.
      Assert.Equal(anArchive.Entries.Count, anArchive.Entries.Select(anEntry => anEntry.Name).Distinct().Count());
      // The live log stays on disk after the upload.
      Assert.Contains("EventService Creating EventService", File.ReadAllText(Path.Combine(aLogs, aThisHour)));
    }

    [Fact]
    public void RequestsThatCannotBeMetAnswerFailed()
    {
      using TUploadServer aServer = new TUploadServer(HttpStatusCode.OK);
      using TUploadServer anErrorServer = new TUploadServer(HttpStatusCode.InternalServerError);
      using TServiceRun aRun = new TServiceRun();
      DateTime aNow = DateTime.Now;
      // An end before the start, a range 8 days back and a server that answers 500: each of these
      // fails.
      aRun.Send(LogIntent, Request("reversed", aServer.Url, aNow, aNow.AddHours(-2)));
      aRun.Send(LogIntent, Request("old", aServer.Url, aNow.AddDays(-8), aNow.AddDays(-8).AddHours(2)));
      aRun.Send(LogIntent, Request("error", anErrorServer.Url, aNow.AddHours(-2), aNow));

      // Responses may come in any order, so the states are keyed by request id.
      Dictionary<string, string> aStates = new Dictionary<string, string>();
      for (int i = 0; i < 3; i++)
      {
        JsonElement aResponse = Response(aRun);
        aStates[aResponse.GetProperty("requestId").GetString()] = aResponse.GetProperty("state").GetString();
      }
      Assert.Equal(new[] { "error", "old", "reversed" }, aStates.Keys.Order());
      Assert.All(aStates.Values, aState => Assert.Equal("FAILED", aState));
      // Neither the reversed nor the old range sends anything; the failing server got one upload,
      // and its 500 is reported as FAILED.
      Assert.Empty(aServer.Bodies);
      Assert.Single(anErrorServer.Bodies);
    }
  }
}
