// Stand-in for WeChat's web server, not part of the program: one account, its friends and groups
// read from a data file, answering the web protocol's requests on 127.0.0.1.
namespace BRARITIA.Stubs
{
    public partial class WeChatServer
    {
        public readonly StubServer Server = new StubServer();

        public WeChatServer()
        {
            AddSendRoutes();
        }

        /// <summary>
        /// The routes of the sending requests ([wechat-send], WeChatServer.Send.cs).
        /// </summary>
        partial void AddSendRoutes();
    }
}
