// Stand-in for the Gaming Suite agent, the Windows service that owns the headsets, which can't be had here.
// It serves the server end of the agent's named pipe and prints each message that it reads; no replies, no device logic.
using System;
using System.IO.Pipes;
using System.Text;

namespace Stubs.Agent
{
    public class Program
    {
        /// <summary>
        /// Serves the pipe named by the one argument until stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            using (var server = new NamedPipeServerStream(args[0], PipeDirection.In))
            {
                var buffer = new byte[4096];
                while (true)
                {
                    server.WaitForConnection();
                    int count;
                    while ((count = server.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        Console.WriteLine(Encoding.ASCII.GetString(buffer, 0, count));
                    }
                    // The client closed; Client reopens the same pipe when restConnection is set.
                    server.Disconnect();
                }
            }
        }
    }
}
