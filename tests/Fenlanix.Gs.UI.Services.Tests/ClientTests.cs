/*
 * Tests Client against a NamedPipeServerStream on a fresh pipe name. The helpers wait at most ten
 * seconds for a connection or a read, so a faulty client fails the test instead of hanging it. One
 * test checks the exact JSON sent and that restConnection makes Client close and reopen the pipe.
 * The other checks that a request sent before any server exists does not stop a later request from
 * connecting.
 */
using System;
using System.IO.Pipes;
using System.Text;
using Fenlanix.Gs.UI.Services.Model;
using Xunit;

namespace Fenlanix.Gs.UI.Services.Tests
{
    /// <summary>
    /// Requests sent by Client to the server end of a pipe that stands where the agent's is.
    /// </summary>
    public class ClientTests
    {
        private static string UniquePipeName()
        {
            // The GUID keeps each test's pipe apart from other tests and from a running agent.
            return "GamingSuiteTest" + Guid.NewGuid().ToString("N");
        }

        private static void WaitForClient(NamedPipeServerStream server)
        {
            Assert.True(server.WaitForConnectionAsync().Wait(10000), "no connection");
        }

        private static int ReadWithin(NamedPipeServerStream server, byte[] buffer)
        {
            var read = server.ReadAsync(buffer, 0, buffer.Length);
            Assert.True(read.Wait(10000), "nothing read");
            return read.Result;
        }

        private static string ReadMessage(NamedPipeServerStream server)
        {
            var buffer = new byte[4096];
            var message = string.Empty;
            // Reading stops at "]" because one message is a JSON array and a single pipe read may
            // return only part of it. A zero-byte read means the client closed early, and the test
            // fails.
            while (!message.EndsWith("]"))
            {
                var count = ReadWithin(server, buffer);
                Assert.NotEqual(0, count);
                message += Encoding.ASCII.GetString(buffer, 0, count);
            }
            return message;
        }

        [Fact]
        public void RequestArrivesAsJsonArrayAndResetConnectionReconnects()
        {
            var pipeName = UniquePipeName();
            using var server = new NamedPipeServerStream(pipeName, PipeDirection.In);
            var client = new Client(pipeName);

            client.Connect(new Request { requestType = "SetVolume", changedValue = "42" });
            WaitForClient(server);

            Assert.Equal("[{\"requestType\":\"SetVolume\",\"changedValue\":\"42\",\"VID\":null,\"PID\":null,\"serialNumber\":null}]", ReadMessage(server));

            client.restConnection = true;
            client.Connect(new Request { requestType = "SetMute", changedValue = "1" });

            // With restConnection set, the first connection is closed, so the read returns 0.
            // Disconnect then lets this server accept the new connection that carries SetMute.
            Assert.Equal(0, ReadWithin(server, new byte[1]));
            server.Disconnect();
            WaitForClient(server);
            Assert.Contains("\"requestType\":\"SetMute\"", ReadMessage(server));
        }

        [Fact]
        public void RequestWithNoAgentIsDroppedAndNextRequestConnects()
        {
            var pipeName = UniquePipeName();
            var client = new Client(pipeName);

            client.ConnectThread(new Request { requestType = "SetVolume", changedValue = "42" });

            using var server = new NamedPipeServerStream(pipeName, PipeDirection.In);
            client.Connect(new Request { requestType = "SetMute", changedValue = "1" });
            WaitForClient(server);
            Assert.Contains("\"requestType\":\"SetMute\"", ReadMessage(server));
        }
    }
}
