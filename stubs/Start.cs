// Start for trying the program here: starts the stand-ins, points the program at them through
// Settings.Default in this process, then runs Program.Main unchanged.
using BRARITIA.Properties;
using System;
using System.Reflection;

namespace BRARITIA.Stubs
{
    public static class Start
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Settings.Default.ServerPath = Serve(new MakerServer().Server);
            Settings.Default.wxLoginUrl = new WeChatServer().Start();
            typeof(Settings).Assembly.GetType("BRARITIA.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { args });
        }

        /// <summary>
        /// Starts a stand-in and gives its address (http://127.0.0.1:port/).
        /// </summary>
        public static string Serve(StubServer server)
        {
            server.Start();
            return server.Url;
        }
    }
}
