namespace Fenlanix.Gs.UI.Services.Model
{
    /// <summary>
    /// Client end of the pipe to the Gaming Suite agent, as Client writes to it.
    /// </summary>
    public interface IPipeFileStream
    {
        /// <summary>
        /// Client writes only through this interface, so SendMessage accepts any implementation.
        /// </summary>
        void Write(byte[] buffer, int offset, int count);
        void Flush();
        void Close();
    }
}
