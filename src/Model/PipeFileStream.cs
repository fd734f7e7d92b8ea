using System;
using System.IO.Pipes;

namespace Fenlanix.Gs.UI.Services.Model
{
    /// <summary>
    /// Client end of the named pipe that the Gaming Suite agent serves.
    /// </summary>
    public class PipeFileStream : IPipeFileStream
    {
        private readonly NamedPipeClientStream pipeStream;

        /// <summary>
        /// Private, so an instance exists only after GetPipeFileHandle has connected.
        /// </summary>
        private PipeFileStream(NamedPipeClientStream pipeStream)
        {
            this.pipeStream = pipeStream;
        }

        /// <summary>
        /// Opens the pipe, waiting a second for the agent; null when none answers.
        /// </summary>
        /// <param name="pipeName">name of the agent's pipe</param>
        public static IPipeFileStream GetPipeFileHandle(string pipeName)
        {
            // "." is the local machine; the direction is Out only, so nothing can be read back on
            // this stream.
            var pipeStream = new NamedPipeClientStream(".", pipeName, PipeDirection.Out);
            try
            {
                // Waits 1000 ms. Only TimeoutException gives null; any other failure propagates to
                // the caller.
                pipeStream.Connect(1000);
                return new PipeFileStream(pipeStream);
            }
            catch (TimeoutException)
            {
                // Frees the unconnected stream before returning null.
                pipeStream.Dispose();
                return null;
            }
        }

        public void Write(byte[] buffer, int offset, int count)
        {
            pipeStream.Write(buffer, offset, count);
        }

        public void Flush()
        {
            pipeStream.Flush();
        }

        public void Close()
        {
            pipeStream.Close();
        }
    }
}
