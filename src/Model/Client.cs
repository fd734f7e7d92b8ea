/*
 * Sends requests to an agent over a named pipe on a background thread. Connect starts a thread
 * running ConnectThread. ConnectThread opens or reopens the pipe stream under a lock shared by
 * every Client, then hands the request to SendMessage. SendMessage wraps the request in a
 * one-element list, serializes it to JSON, writes the ASCII bytes and flushes. The stream stays
 * open and is reused between calls until restConnection is set, and the finalizer closes it under
 * the same lock. Errors in each stage are caught and logged rather than thrown to the caller.
 */
using Newtonsoft.Json;
using Fenlanix.Gs.UI.Services.Logger;
using System;
using System.Collections.Generic;
using System.IO.Pipes;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32.SafeHandles;

namespace Fenlanix.Gs.UI.Services.Model
{
    public class Client : IClient
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern SafeFileHandle CreateFile(string pipeName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplate);

        /// <summary>
        /// The pipe stream is reused across requests; it is only created, replaced or closed inside
        /// a lock on mutex.
        /// </summary>
        private IPipeFileStream iPipeFileStream;

        /// <summary>
        /// Set to true before ConnectThread waits for the lock and set back to false after the
        /// locked section finishes; Connected exposes it.
        /// </summary>
        private bool connected;

        private readonly LoggerService _logger = LoggerService.GetInstance();

        /// <summary>
        /// Static, so a single lock serializes pipe opening and writing across every Client
        /// instance, finalizers included.
        /// </summary>
        public static readonly Object mutex = new Object();

        public Client(string pipeName)
        {
            PipeName = pipeName;
        }

        public bool responseRequired { get; set; }

        /// <summary>
        /// When true, the next ConnectThread closes the current stream, opens a new one, then
        /// clears the flag.
        /// </summary>
        public bool restConnection { get; set; }

        public bool Connected
        {
            get
            {
                return connected;
            }
        }

        public string PipeName { get; set; }
        /// <summary>
        /// To start connection thread 
        /// </summary>
        public void Connect<T>(T agentRequest)
        {
            try
            {
                //start worker thread
                _logger.LogMsg("Invoke ConnectThread Method", "Client.Connect");
                // The thread entry is ConnectThread<object>, so the request travels as object and
                // JSON serialization sees its runtime type; Start returns at once and the caller
                // does not wait for the write.
                var thread = new Thread(ConnectThread<object>);
                thread.Start(agentRequest);
            }
            catch (Exception ex)
            {
                _logger.LogError("Start agent request - " + ex.Message + ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }
        /// <summary>
        /// To handle thread for Connecting with pipe and writing data to pipe. 
        /// </summary>
        /// <param name="agentRequest">Agent Request for write to pipe</param>
        public void ConnectThread<T>(T agentRequest)
        {
            try
            {
                _logger.LogMsg("Start Pipe Connection thread", System.Reflection.MethodBase.GetCurrentMethod().Name);
                connected = true;
                lock (mutex)
                {
                    // Reestablish pipe connection if restart condition occurs.
                    if (restConnection || iPipeFileStream == null)
                    {
                        _logger.LogMsg("Reconnection status - " + restConnection, System.Reflection.MethodBase.GetCurrentMethod().Name);
                        if (iPipeFileStream != null)
                        {
                            _logger.LogMsg("Pipe handle is being closed", System.Reflection.MethodBase.GetCurrentMethod().Name);
                            iPipeFileStream.Close();
                        }
                        iPipeFileStream = PipeFileStream.GetPipeFileHandle(PipeName);
                        restConnection = false;
                    }
                    //once pipeConnection connection is connected then do write process
                    if (iPipeFileStream != null)
                    {
                        SendMessage<T>(agentRequest, iPipeFileStream);
                    }
                    else
                        _logger.LogMsg("Invalid file stream.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                }
                // Done, attach no longer in use.
                connected = false;
            }
            catch (Exception ex)
            {
                _logger.LogError("Pipe Connection thread error - " + ex.Message + ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

        }

        /// <summary>
        /// Handles writing the request messages to pipe streams.
        /// </summary>
        /// <param name="agentRequest">request to Agent</param>
        /// <param name="iFileStream">file stream</param>
        public void SendMessage<T>(T agentRequest, IPipeFileStream iFileStream)
        {
            try
            {
                // Captured before serializing, so the logged time marks when the send began rather
                // than when the write ended.
                DateTime dateTime = DateTime.Now;
                _logger.LogMsg("Send request to agent through Pipe", System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Wrapping in a list makes the payload a JSON array; for example, one request with
                // requestType "X" becomes [{"requestType":"X",...}].
                List<T> requestList = new List<T> { agentRequest };
                string requestString = JsonConvert.SerializeObject(requestList);

                // ASCII encoding writes one byte per character, and characters outside the 7-bit
                // range become '?'.
                Byte[] requestMessage = new System.Text.ASCIIEncoding().GetBytes(requestString);
                _logger.LogMsg("Writing data to pipe ", System.Reflection.MethodBase.GetCurrentMethod().Name);
                iFileStream.Write(requestMessage, 0, requestMessage.Length);

                _logger.LogMsg("Writing data to pipe at the time-- " + dateTime.ToString("dd / MM / yyyy HH: mm:ss.fff") + "--  " + requestString, System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Flushes data to pipe & returns immediately.
                iFileStream.Flush();
                requestList.Clear();
            }
            catch (Exception ex)
            {
                _logger.LogError("Error when request sent to agent through Pipe - " + ex.Message + ex.StackTrace, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Runs on the finalizer thread and takes the same static lock, so it can wait behind a
        /// send in progress on any Client.
        /// </summary>
        ~Client()
        {
            lock (mutex)
            {
                // Final cleanup, close connection if not done already.
                if (iPipeFileStream != null)
                {
                    iPipeFileStream.Close();
                }
            }
        }

    }
}
