// Start for trying the program here: points it at the stand-ins through Settings.Default in this
// process, then runs Program.Main unchanged.
using System;
using System.Reflection;

namespace BRARITIA.Stubs
{
    public static class Start
    {
        [STAThread]
        public static void Main(string[] args)
        {
            BRARITIA.Properties.Settings.Default.wxLoginUrl = new WeChatServer().Start();
            typeof(BRARITIA.Properties.Settings).Assembly.GetType("BRARITIA.Program")
                .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { args });
        }
    }
}
