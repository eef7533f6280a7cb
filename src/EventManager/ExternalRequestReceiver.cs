/*
 * Accepts TCP connections on two fixed ports, each with its own accept thread, and serves every
 * client on a separate thread. HandleClient hands the bytes it reads to
 * ExternalRequestCommand.Prepare and Execute, along with the shared EventService, and writes back
 * the wrapped response. The shared fContinue flag governs every loop: Startup sets it and Quit
 * clears it before stopping the listeners. Shutdown alone stops accepting but leaves fContinue
 * set, so clients that are already connected keep being served.
 */
using System.Net;
using System.Net.Sockets;

namespace EventManager;

public class ExternalRequestReceiver
{
    const string                            TAG = "ExternalRequestReceiver";

    public const int                        ExternalRequestPort0 = 3122;
    public const int                        ExternalRequestPort1 = 8080;
    const int                               StreamReadTimeout = 10000; // Ten secondes for read
    const int                               StreamWriteTimeout = -1; // No Timeout for Write
    const int                               ClientReceiveTimeout = 10000; // Ten seconds for Receive
    const int                               ClientSendTimeout = 15000; // Fifteen seconds for Send
    const int                               StreamReadBufferSize = 1024;
    const int                               ClientReceiveBufferSize = 8192;
    const int                               ClientSendBufferSize = 8192;
    const int                               WaitForClientCloseSleep = 100; // One tenth of a second before next wait for client to close

    EventService                            fService;
    TcpListener?                            fTCPListener0;
    TcpListener?                            fTCPListener1;
    /// <summary>
    /// Read by every listener and client thread; clearing it ends their loops after the current
    /// pass.
    /// </summary>
    bool                                    fContinue;

    public ExternalRequestReceiver(EventService aService)
    {
        fService = aService;
    }

    public void Startup()
    {
        // The null checks make a repeated Startup reopen only ports whose listener is missing,
        // such as after a failed bind or after Shutdown.
        if (fTCPListener0 == null)
        {
            fTCPListener0 = Startup(ExternalRequestPort0);
        }
        if (fTCPListener1 == null)
        {
            fTCPListener1 = Startup(ExternalRequestPort1);
        }
    }

    /// <summary>
    /// Binds the port on all interfaces and starts a thread that accepts connections on it. On
    /// failure it logs and returns null, so that port stays unserved until Startup runs again.
    /// </summary>
    TcpListener? Startup(int aPort)
    {
        try
        {
            // Setup Receiver
            TcpListener aListener = new TcpListener(IPAddress.Any, aPort);
            aListener.Start();
            //
            // Run and wait for Connections
            fContinue = true;
            new Thread(new ThreadStart(() => { HandleListener(aListener); })).Start();
            //
            return aListener;
        }
        catch (Exception aException)
        {
            GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Unable to listen on {aPort}: {aException.Message}");
            return null;
        }
    }

    public void Shutdown()
    {
        if (fTCPListener0 != null)
        {
            fTCPListener0.Stop();
        }
        // Clearing the field lets a later Startup create a new listener for this port.
        fTCPListener0 = null;
        if (fTCPListener1 != null)
        {
            fTCPListener1.Stop();
        }
        fTCPListener1 = null;
    }

    public void Quit()
    {
        fContinue = false;
        //
        Shutdown();
    }

    /// <summary>
    /// AcceptTcpClient blocks, so fContinue is only checked again after a connection arrives.
    /// Stopping the listener from another thread makes the accept throw, and an Interrupted socket
    /// error is logged as the normal stop.
    /// </summary>
    private void HandleListener(TcpListener aListener)
    {
        int aPort = ((IPEndPoint)aListener.LocalEndpoint).Port;
        try
        {
            GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Starting HandleListener for {aPort}");
            while (fContinue)
            {
                TcpClient aClient = aListener.AcceptTcpClient();
                GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Client Connection on {aPort}");
                aClient.ReceiveTimeout = ClientReceiveTimeout;
                aClient.SendTimeout = ClientSendTimeout;
                aClient.NoDelay = true;
                aClient.ReceiveBufferSize = ClientReceiveBufferSize;
                aClient.SendBufferSize = ClientSendBufferSize;
                new Thread(new ThreadStart(() => { HandleClient(aClient); })).Start();
            }
        }
        catch (SocketException aException)
        {
            if (aException.SocketErrorCode == SocketError.Interrupted)
            {
                GalleDor.Utilities.TDebugUtilities.Log(TAG, $"HandleClient Interrupted by Stop for {aPort}");
            }
            else
            {
                GalleDor.Utilities.TDebugUtilities.Log(TAG, aException.StackTrace);
            }
        }
        catch (Exception aException)
        {
            GalleDor.Utilities.TDebugUtilities.Log(TAG, aException.StackTrace);
        }
        // Runs on every exit path, so a listener that failed for another reason is also released.
        aListener.Stop();
    }

    /// <summary>
    /// A read happens only when DataAvailable is true, and each read of up to 1024 bytes is passed
    /// to Prepare as one request. A message longer than the buffer, or one split across packets,
    /// therefore arrives in several pieces. An empty result from Prepare is logged as invalid and
    /// no reply is sent.
    /// </summary>
    private void HandleClient(TcpClient aClient)
    {
        byte[] aReadBuffer = new byte[StreamReadBufferSize];
        int aReadCount;
        byte[]? aRequest;
        byte[]? aResponse;
        int aPort = ((IPEndPoint)(aClient.Client.LocalEndPoint)).Port;
        GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Client Socket opened on {aPort}");
        try
        {
            using NetworkStream aStream = aClient.GetStream();
            aStream.ReadTimeout = StreamReadTimeout;
            aStream.WriteTimeout = StreamWriteTimeout;
            GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Client NetworkStream Timeouts Read={aStream.ReadTimeout} Write={aStream.WriteTimeout}");
            //
            while (fContinue)
            {
                if (aStream.DataAvailable)
                {
                    aReadCount = aStream.Read(aReadBuffer, 0, StreamReadBufferSize);
                    GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Request {ExternalRequestCommand.BytesToString(aReadBuffer, aReadCount)}");
                    aRequest = ExternalRequestCommand.Prepare(aReadBuffer, aReadCount);
                    if (aRequest.Length > 0)
                    {
                        aResponse = ExternalRequestCommand.Execute(aRequest, fService);
                        if (aResponse != null)
                        {
                            {
                                // Caps the logged bytes, so a 5000-byte response logs only its
                                // first 1000 bytes.
                                int aResponseDebugMax = aResponse.Length > 1000 ? 1000 : aResponse.Length;
                                GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Response {ExternalRequestCommand.BytesToString(aResponse, aResponseDebugMax)}");
                            }
                            byte[] aWrappedResponse = ExternalRequestCommand.Wrap(aResponse);
                            {
                                long aWriteTicks = GalleDor.FCDateTime.TFCDateTime.Ticks;
                                aStream.Write(aWrappedResponse, 0, aWrappedResponse.Length);
                                GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Response NetworkStream.Write Complete in {GalleDor.FCDateTime.TFCDateTime.Elapsed(aWriteTicks)}");
                            }
                            aStream.Flush();
                            GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Response NetworkStream.Flush Complete");
                            aResponse = null;
                        }
                        aRequest = null;
                    }
                    else
                    {
                        GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Request not valid");
                    }
                }
                // Between requests the loop polls every 100 ms and ends once the peer has closed
                // the connection or fContinue is cleared.
                if (!IsConnected(aClient))
                {
                    break;
                }
                else
                {
                    Thread.Sleep(WaitForClientCloseSleep);
                }
            }
        }
        catch (Exception aException)
        {
            GalleDor.Utilities.TDebugUtilities.Log(TAG, aException.StackTrace);
        }
        // Kept in a separate try so that Close is still attempted after an exception in the loop.
        // Any error during Close is ignored.
        try
        {
            GalleDor.Utilities.TDebugUtilities.Log(TAG, $"Client Socket closed on {aPort}");
            aClient.Close();
        }
        catch { }
    }

    /// <summary>
    /// Poll with a one-microsecond timeout reports readable both when data is waiting and when the
    /// peer has closed. Readable with zero Available bytes is therefore taken as closed, while not
    /// readable, or readable with bytes waiting, counts as connected.
    /// </summary>
    private static bool IsConnected(TcpClient aClient)
    {
        return (!aClient.Client.Poll(1, SelectMode.SelectRead) || (aClient.Client.Available != 0));
    }

}
