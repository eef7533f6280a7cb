/*
 * Tests external requests, each a command byte followed by a UTF-8 argument. A request is answered
 * either by intent, where EXTERNALREQUEST gets an EXTERNALRESPONSE, or over TCP to
 * ExternalRequestReceiver.ExternalRequestPort0. On TCP, the request is framed with
 * ExternalRequestCommand.Wrap, and the answer comes back after a two-byte big-endian length. The
 * last test pins down which framed buffers Prepare accepts and that Execute gives null for an
 * unknown or empty command.
 */
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using EventManager;
using Xunit;

namespace EventService.Tests
{
  /// <summary>
  /// External requests by intent and over TCP (port 3122; run inside a private network namespace when
  /// other services on the machine hold the port).
  /// </summary>
  public class ExternalRequestTests
  {
    /// <summary>
    /// Answers use the same layout, command then text, so an expected answer is built the same way,
    /// as in Request(RequestTruckNumber, "T-42").
    /// </summary>
    private static byte[] Request(byte aCommand, string anArgument = "")
    {
      return new[] { aCommand }.Concat(Encoding.UTF8.GetBytes(anArgument)).ToArray();
    }

    private static byte[] Answer(TServiceRun aRun, byte[] aRequest)
    {
      aRun.Send("com.fc.vee.EXTERNALREQUEST", new { request = aRequest.Select(aByte => (int)aByte) });
      return aRun.Next("com.fc.vee.EXTERNALRESPONSE").Value.GetProperty("response").EnumerateArray().Select(aByte => aByte.GetByte()).ToArray();
    }

    private static byte[] Answer(NetworkStream aStream, byte[] aRequest)
    {
      aStream.Write(ExternalRequestCommand.Wrap(aRequest));
      byte[] aLength = new byte[2];
      aStream.ReadExactly(aLength);
      // The length is big-endian: 0x01, 0x02 gives 258 bytes. ReadExactly throws if the connection
      // closes before all of them arrive.
      byte[] anAnswer = new byte[(aLength[0] << 8) | aLength[1]];
      aStream.ReadExactly(anAnswer);
      return anAnswer;
    }

    [Fact]
    public void RequestsAnswerByIntentAndOverTCP()
    {
      using TServiceRun aRun = new TServiceRun();
      // Starts the request service, then sets the truck number the first request must return.
      aRun.Send("com.fc.vee.EXTERNALREQUESTSERVICE");
      aRun.Send("com.fc.vee.EVENTSERVICE", new { truckNumber = "T-42" });
      aRun.Send("com.fc.vee.EXTERNALSPNUPDATE", new { spn = new { name = "190", value = 1250.5 } });
      Assert.Equal(Request(ExternalRequestCommand.RequestTruckNumber, "T-42"), Answer(aRun, Request(ExternalRequestCommand.RequestTruckNumber)));
      byte[] anItems = Answer(aRun, Request(ExternalRequestCommand.RequestItemValues, "EngineSpeed"));
      Assert.Equal(ExternalRequestCommand.RequestItemValues, anItems[0]);
      // Skips the command byte; the rest is a JSON array of items.
      using (JsonDocument aDocument = JsonDocument.Parse(anItems.AsMemory(1)))
      {
        Assert.Equal(1250.5, aDocument.RootElement[0].GetProperty("value").GetDouble());
      }

      using TcpClient aClient = new TcpClient("127.0.0.1", ExternalRequestReceiver.ExternalRequestPort0);
      NetworkStream aStream = aClient.GetStream();
      Assert.Equal(Request(ExternalRequestCommand.RequestTruckNumber, "T-42"), Answer(aStream, Request(ExternalRequestCommand.RequestTruckNumber)));
      // a request that means nothing gets no answer, and the connection still answers the next one
      aStream.Write(Encoding.UTF8.GetBytes("hello"));
      // Gives the service time to read and drop "hello", so the next answer read belongs to
      // RequestIsConfigured.
      Thread.Sleep(300);
      Assert.Equal(Request(ExternalRequestCommand.RequestIsConfigured, "1"), Answer(aStream, Request(ExternalRequestCommand.RequestIsConfigured)));
    }

    [Fact]
    public void OnlyWholeRequestsWithAKnownCommandArePrepared()
    {
      // The first two bytes give the length, big-endian. 0,2 takes 6,65 and leaves the trailing 99
      // out; 6 is a known command.
      Assert.Equal(new byte[] { 6, 65 }, ExternalRequestCommand.Prepare(new byte[] { 0, 2, 6, 65, 99 }, 4));
      Assert.Equal(new byte[] { 1 }, ExternalRequestCommand.Prepare(new byte[] { 0, 1, 1 }, 3));
      // Length 3 needs five bytes, and only four arrived.
      Assert.Empty(ExternalRequestCommand.Prepare(new byte[] { 0, 3, 6, 65 }, 4));
      // The length 1,1 is 257, far more than the one byte that follows.
      Assert.Empty(ExternalRequestCommand.Prepare(new byte[] { 1, 1, 6 }, 3));
      Assert.Empty(ExternalRequestCommand.Prepare(new byte[] { 0, 0 }, 2));
      // Commands 0 and 7 are unknown, while 1 and 6 pass.
      Assert.Empty(ExternalRequestCommand.Prepare(new byte[] { 0, 1, 0 }, 3));
      Assert.Empty(ExternalRequestCommand.Prepare(new byte[] { 0, 1, 7 }, 3));
      Assert.Null(ExternalRequestCommand.Execute(new byte[] { 7 }, null));
      Assert.Null(ExternalRequestCommand.Execute(new byte[0], null));
    }
  }
}
