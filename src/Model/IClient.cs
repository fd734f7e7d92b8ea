namespace Fenlanix.Gs.UI.Services.Model
{
    /// <summary>
    /// Sends requests to the Gaming Suite agent over its pipe.
    /// </summary>
    public interface IClient
    {
        bool responseRequired { get; set; }
        /// <summary>
        /// When true, the next Connect drops the open pipe and connects again before sending, as
        /// ClientTests shows.
        /// </summary>
        bool restConnection { get; set; }
        bool Connected { get; }
        string PipeName { get; set; }
        void Connect<T>(T agentRequest);
        void ConnectThread<T>(T agentRequest);
        void SendMessage<T>(T agentRequest, IPipeFileStream iFileStream);
    }
}
