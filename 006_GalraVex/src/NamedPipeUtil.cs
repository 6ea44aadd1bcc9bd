/*
 * Exchanges one UTF-8 text request and one reply per connection over a local message-mode named
 * pipe. In the server role, Start runs RunServer on its own thread, which polls a non-blocking
 * pipe instance until a client attaches. It then hands the handle to a new thread running
 * ServeClientInstance, which reads the request, calls HandleRequestProc and writes the reply. In
 * the client role, SendRequestAndGetResponse makes each exchange with retries. Stop goes through
 * the pipe itself: it sends a reserved abort request, and the worker that receives it sets
 * bStopFlag, which the RunServer loops check.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;


namespace GalraVex
{
    public class NamedPipeUtil
    {
        /// <summary>
        /// A request equal to this string stops the server instead of reaching HandleRequestProc,
        /// and it is answered with COMMAND_SUCCESS.
        /// </summary>
        private const string COMMAND_ABORT_PIPE = "NAMEDPIPE_UTIL_ABORT_PIPE";
        private const string COMMAND_SUCCESS    = "SUCCESS";

        private const int DEFAULT_MAX_INSTANCES =    10;
        private const int DEFAULT_TIMEOUT       =  5000;
        /// <summary>
        /// Upper bound in bytes for a request a client may send, and also the size of the server's
        /// pipe buffers and read buffer.
        /// </summary>
        private const int DEFAULT_BUFFER_SIZE   = 8192;

        private string ServerName;
        private string PipeName;

        /// <summary>
        /// Cleared by Start and set by a worker thread when the abort request arrives; the
        /// RunServer loops poll it between steps.
        /// </summary>
        private bool bStopFlag;

        private NamedPipeUtilRole Role;

        private Thread threadServer;

        /// <summary>
        /// Called on a worker thread for each connection, so calls for different clients may
        /// overlap; its return value is sent back as the reply.
        /// </summary>
        public NamedPipeUtilRequestHandler HandleRequestProc = null;

        /// <summary>
        /// Raised on the worker thread after the reply was written and the handle closed, and only
        /// for requests that reached HandleRequestProc.
        /// </summary>
        public event NamedPipeUtilAfterRequestHandledHandler AfterRequestHandled;

        //
        //  Default request handler
        //
        protected string DefaultRequestHandler(string rawRequest)
        {
            // Echoes the request so an unconfigured server still answers; e.g. "x" gives
            // "request=x. resposne: not implemented".
            return "request=" + rawRequest + ". resposne: not implemented";
        }


        //
        //  Property
        //

        private string FullPipeName
        {
            get
            {
                // The server name "." addresses the local machine, so pipe name "abc" yields
                // \\.\pipe\abc.
                return $@"\\{ServerName}\pipe\{PipeName}";
            }
        }

        public NamedPipeUtil( string pipeName, NamedPipeUtilRole role )
        {
            HandleRequestProc = new NamedPipeUtilRequestHandler(DefaultRequestHandler);

            Role = role;

            ServerName = ".";
            PipeName = pipeName;
        }


        public void Start()
        {
            if ( Role != NamedPipeUtilRole.Server )
            {
                Log.Error("[NamedPipeUtil] This method can only be called when NamePipeUtilRole == Server");

                throw new Exception("[NamedPipeUtil] This method can only be called when NamePipeUtilRole == Server");
            }

            // threadServer stays set until Stop has finished, so a second Start without a Stop in
            // between is refused.
            if ( threadServer != null )
            {
                throw new Exception("[NamedPipeUtil] Server already started.");
            }

            // Reset before the thread starts, since an earlier Stop leaves it true.
            bStopFlag = false;

            threadServer = new Thread(RunServer);
            threadServer.Start();
        }

        public void Stop()
        {
            if ( Role != NamedPipeUtilRole.Server )
            {
                Log.Error("[NamedPipeUtil] This method can only be called when NamePipeUtilRole == Server");

                throw new Exception("[NamedPipeUtil] This method can only be called when NamePipeUtilRole == Server");
            }


            // client connect to the pipe and send the command in order for EXIT runClient thread
            NamedPipeUtil client = new NamedPipeUtil(PipeName, NamedPipeUtilRole.Client);

            // A temporary client sends the reserved abort request; the worker that receives it
            // sets bStopFlag and replies SUCCESS. A failed or different reply is only logged, and
            // the wait below still runs.
            string resp = client.SendRequestAndGetResponse(COMMAND_ABORT_PIPE);

            if ( resp == null || !resp.Equals(COMMAND_SUCCESS) )
            {
                Log.Error("[NamedPipeUtil] unable to abort stop NamedPipe: " + PipeName);
            }

            // Stop needs a prior Start, since threadServer is joined here. If the thread has not
            // ended within 100ms, Interrupt makes its next Thread.Sleep throw
            // ThreadInterruptedException, which RunServer catches after its finally has closed the
            // listening handle.
            if (threadServer.Join(100) == false)
            {
                threadServer.Interrupt();

                while (threadServer.Join(100) == false)
                {
                    // Processes the calling thread's window messages while waiting, so a UI caller
                    // keeps responding.
                    Application.DoEvents();
                }
            }

            threadServer = null;
        }

        public string SendRequestAndGetResponse( string request )
        {
            byte[] iBuffer = Encoding.UTF8.GetBytes(request);

            byte[] oBuffer = new byte[DEFAULT_BUFFER_SIZE];
            int oBufferRead = 0;

            // A request over 8192 UTF-8 bytes is refused before any connection is made; the check
            // counts bytes, so e.g. 3000 three-byte characters (9000 bytes) exceed it.
            if (iBuffer.Length > DEFAULT_BUFFER_SIZE)
            {
                throw new Exception($"Request size, {iBuffer.Length} , is too large. cmaximum bytes(UTF8) is limited to: {DEFAULT_BUFFER_SIZE}");
            }

            bool success = false;
            int RETRY_NUM = 0;
            string result = null;
            int MAX_RETRY = 5;

            while (RETRY_NUM <= MAX_RETRY)
            {
                // On success the reply is decoded from the first oBufferRead bytes; on failure
                // GetLastError decides which retry path is taken.
                if (NamedPipeNative.CallNamedPipe(FullPipeName, iBuffer, (uint)iBuffer.Length, oBuffer, (uint)oBuffer.Length, out oBufferRead, 0))
                {
                    result = Encoding.UTF8.GetString(oBuffer, 0, oBufferRead);
                    success = true;

                    if ( RETRY_NUM > 0 )
                    {
                        Log.Debug("[SendRequestAndGetResponse] Retry succeed.");
                    }

                    break;
                }
                else
                {
                    uint lastErr = NamedPipeNative.GetLastError();

                    // A busy result is retried after 50ms without being counted, so a pipe that
                    // stays busy keeps this loop running.
                    if (lastErr == NamedPipeNative.ERROR_PIPE_BUSY)
                    {
                        Log.Debug("[SendRequestAndGetResponse] NamedPipe busy. retrying and not count MAX_RETRY");

                    }
                    else
                    {
                        Log.Debug($"[SendRequestAndGetResponse] {LastErrorMessage(lastErr)}");
                        Log.Debug("[SendRequestAndGetResponse] failed to SendRequestAndGetResponse, could be NamedPipe busy. retrying...");
                        // Other failures count: the loop runs while RETRY_NUM <= 5, so the sixth
                        // counted failure ends it and the method returns null.
                        ++RETRY_NUM;
                    }

                    Thread.Sleep(50);
                }
            }

            if (success == false)
            {
                Log.Error("Reached max retry but still failed to SendRequestAndGetResponse.");
            }

            return result;
        }

        //
        //  Server Block until closed
        //
        void RunServer()
        {
            try
            {
                // The outer loop creates a fresh pipe instance per connection, and again after an
                // instance failed. A connected handle is handed to a worker thread, which closes it;
                // one still listening when the server stops is closed here.
                while (bStopFlag == false)
                {
                    // True while this thread still owns handleServerPipe; it turns false once the
                    // handle is given to a worker or closed after an error, which tells the
                    // finally below whether to close it.
                    bool bListening = true;
                    // Declared inside the loop, so each lambda below captures the handle of its
                    // own iteration, not one that a later iteration overwrites.
                    IntPtr handleServerPipe = IntPtr.Zero;

                    try
                    {
                        handleServerPipe 
                                = NamedPipeNative.CreateNamedPipe(
                                    FullPipeName,
                                    NamedPipeNative.PIPE_ACCESS_DUPLEX,
                                    NamedPipeNative.PIPE_READMODE_MESSAGE | NamedPipeNative.PIPE_TYPE_MESSAGE | NamedPipeNative.PIPE_NOWAIT,
                                    DEFAULT_MAX_INSTANCES,
                                    DEFAULT_BUFFER_SIZE,
                                    DEFAULT_BUFFER_SIZE,
                                    0,
                                    IntPtr.Zero);


                        while (bStopFlag == false && bListening)
                        {
                            // With PIPE_NOWAIT the call returns at once, and the outcome is read
                            // from GetLastError.
                            bool fConnected = NamedPipeNative.ConnectNamedPipe(handleServerPipe, null);

                            if( fConnected )
                            {
                                throw new Exception("NamedPipeNative.ConnectNamedPipe Should always return false when in non-blocking mode");
                            }


                            uint lastError = NamedPipeNative.GetLastError();

                            // ERROR_PIPE_CONNECTED means a client is attached and
                            // ERROR_PIPE_LISTENING means none yet. Any other code is logged, the
                            // handle closed and a new instance created.
                            if (lastError == NamedPipeNative.ERROR_PIPE_CONNECTED)
                            {
                                // The worker thread takes over the handle and closes it; this
                                // thread moves on to a new instance so further clients can
                                // connect.
                                NamedPipeUtilClientHandler handlerServeClient 
                                    = new NamedPipeUtilClientHandler( () => { ServeClientInstance(handleServerPipe); } );

                                bListening = false;

                                Thread client = new Thread(handlerServeClient.Invoke);
                                client.Start();

                                break;
                            }
                            else if ( lastError != NamedPipeNative.ERROR_PIPE_LISTENING )
                            {
                                Log.Error("[NamedPipeUtil][RunServer] " + LastErrorMessage(lastError));

                                NamedPipeNative.CloseHandle(handleServerPipe);
                                bListening = false;
                            }

                            // Polls every 5ms; this Sleep is also where an Interrupt from Stop
                            // takes effect.
                            Thread.Sleep(5);
                        }
                    }
                    finally
                    {
                        if (bListening)
                        {
                            NamedPipeNative.CloseHandle(handleServerPipe);
                        }
                    }
                }
            }
            catch(ThreadInterruptedException )
            {
                // Ends the server thread; any pipe instance still listening was closed by the
                // finally above.
                Log.Debug("[NamedPipeUtil] Received ThreadInterruptedException. About to leave thread.");
            }
        }

        void ServeClientInstance(System.IntPtr handle)
        {
            byte[] iBuffer = new byte[DEFAULT_BUFFER_SIZE];
            uint iLength;

            bool bRequestHandled = false;

            string rawRequest = null;

            bool bRead;

            // The pipe does not wait (PIPE_NOWAIT): until the client has written its request,
            // ReadFile fails with ERROR_NO_DATA.
            while ((bRead = NamedPipeNative.ReadFile(handle, iBuffer, (uint)iBuffer.Length, out iLength, 0)) == false
                    && NamedPipeNative.GetLastError() == NamedPipeNative.ERROR_NO_DATA)
            {
                Thread.Sleep(5);
            }
        
            // Only one read is made, with room for 8192 bytes, which matches the client's size
            // limit.
            if (bRead)
            {
                if (iLength > 0)
                {
                    //
                    //  Convert RAW Bytes Array to string, in UTF8
                    //

                    rawRequest = Encoding.UTF8.GetString(iBuffer, 0, (int)iLength);

                    if (rawRequest.Equals(COMMAND_ABORT_PIPE))
                    {
                        // Ends RunServer once its loops next check the flag. The abort request is
                        // not passed to HandleRequestProc and raises no AfterRequestHandled.
                        bStopFlag = true;

                        byte[] oBuffer = Encoding.UTF8.GetBytes(COMMAND_SUCCESS);
                        uint oBufferWritten;

                        if (NamedPipeNative.WriteFile(handle, oBuffer, (uint)oBuffer.Length, out oBufferWritten, 0) == false)
                        {
                            Log.Error(LastErrorMessage(NamedPipeNative.GetLastError()));
                        }
                    }
                    else
                    {
                        string sResp = HandleRequestProc(rawRequest);

                        bRequestHandled = true;

                        byte[] oBuffer = Encoding.UTF8.GetBytes(sResp);
                        uint oBufferWritten;

                        if (NamedPipeNative.WriteFile(handle, oBuffer, (uint)oBuffer.Length, out oBufferWritten, 0) == false)
                        {
                            Log.Error(LastErrorMessage(NamedPipeNative.GetLastError()));
                        }
                    }
                }
                else
                {
                    Log.Error("[NamedPipeUtil] ReadFile success but bytesRead = 0. [STUDY]");
                }
            }
            else
            {
                Log.Error(LastErrorMessage(NamedPipeNative.GetLastError()));
            }


            // The worker owns the handle: the flush lets the client read the reply before the
            // disconnect, and then the instance is disconnected and closed.
            NamedPipeNative.FlushFileBuffers(handle);
            NamedPipeNative.DisconnectNamedPipe(handle);
            NamedPipeNative.CloseHandle(handle);

            // Raised after the handle is closed, so the client already has its reply when this
            // runs.
            if ( bRequestHandled && (AfterRequestHandled != null) )
            {
                /*
                 * this event handler is to allow GUI to refresh, to make unit-test of NamedPipe possible
                 */

                AfterRequestHandled(rawRequest);
            }
        }

        private string LastErrorMessage ( uint errorCode )
        {
            // Known pipe codes map to their constant names and 0 maps to ERROR_SUCCESS; any other
            // code is shown as a number, e.g. 5 gives "GetLastError() = 5".
            if ( errorCode == NamedPipeNative.ERROR_PIPE_NOT_CONNECTED )
            {
                return "NamedPipeNative.ERROR_PIPE_NOT_CONNECTED";
            }

            if ( errorCode == NamedPipeNative.ERROR_CANNOT_CONNECT_TO_PIPE )
            {
                return "NamedPipeNative.ERROR_CANNOT_CONNECT_TO_PIPE";
            }

            if (errorCode == NamedPipeNative.ERROR_MORE_DATA)
            {
                return "NamedPipeNative.ERROR_MORE_DATA";
            }


            if ( errorCode == NamedPipeNative.ERROR_NO_DATA )
            {
                return "NamedPipeNative.ERROR_NO_DATA";
            }

            if ( errorCode == NamedPipeNative.ERROR_PIPE_BUSY)
            {
                return "NamedPipeNative.ERROR_PIPE_BUSY";
            }

            if (errorCode == NamedPipeNative.ERROR_PIPE_CONNECTED)
            {
                return "NamedPipeNative.ERROR_PIPE_CONNECTED";
            }

            if (errorCode == NamedPipeNative.ERROR_PIPE_LISTENING)
            {
                return "NamedPipeNative.ERROR_PIPE_LISTENING";
            }

            if ( errorCode == 0 )
            {
                return "NamedPipeNative.ERROR_SUCCESS";
            }

            return "GetLastError() = " + errorCode;
        }

    }
}
