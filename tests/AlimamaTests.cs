/*
 * Checks the affiliate session upkeep and the affiliate login window through MainForm's static
 * state. The first test swaps MainForm.sendlog for a handler that records each log line, signals a
 * semaphore and then blocks, so the loop started by MyAliClass.StartUpdate stays held inside its
 * log call while the test calls StartUpdate again. It expects one logged line per run, Settings
 * msg26 in Red, and AliIsLogin cleared after each run. The second test opens J_AliLoginForm,
 * clicks its close label and expects the form hidden and AliIsLogin false.
 */
using BRARITIA.bll;
using BRARITIA.MyForm;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BRARITIA.Tests
{
    public class AlimamaTests
    {
        // The affiliate host can't be reached here, so every session check fails at once.
        [Fact]
        public void UpkeepEndsOnALostSessionAndRunsOnlyOncePerLogin()
        {
            var logs = new List<string>();
            var logged = new SemaphoreSlim(0);
            var release = new ManualResetEventSlim(false);
            var old = MainForm.sendlog;
            MainForm.sendlog = (t, uin, nic, msg, c, g, u) =>
            {
                lock (logs) logs.Add(msg + "|" + c.Name);
                logged.Release();
                // Blocking here keeps the upkeep loop from finishing, which is what lets the
                // second StartUpdate call find it still running; the five-second cap keeps the
                // loop from hanging if the event is never set.
                release.Wait(5000);
            };
            try
            {
                MainForm.AliIsLogin = true;
                MyAliClass.StartUpdate();
                Assert.True(logged.Wait(30000));
                Assert.False(MainForm.AliIsLogin);

                // The loop is still running (held in its log line): a second call starts nothing.
                MainForm.AliIsLogin = true;
                MyAliClass.StartUpdate();
                Assert.False(logged.Wait(1000));
                Assert.True(MainForm.AliIsLogin);
                release.Set();

                // Once the loop has ended, the next login starts it again.
                Thread.Sleep(500);
                MyAliClass.StartUpdate();
                Assert.True(logged.Wait(30000));
                Assert.False(MainForm.AliIsLogin);
                Assert.Equal(new[] { Properties.Settings.Default.msg26 + "|Red" }, logs.Distinct());
                // Two lines in all: one from the first run, none from the refused call, one from
                // the rerun.
                Assert.Equal(2, logs.Count);
            }
            finally
            {
                release.Set();
                MainForm.sendlog = old;
            }
        }

        [Fact]
        public void LoginWindowClosedWithoutReachingTheSiteLeavesNoLogin()
        {
            MainForm.AliIsLogin = true;
            using (var form = new J_AliLoginForm())
            {
                form.Show();
                var browser = form.Controls.OfType<WebBrowser>().Single();
                Assert.True(browser.Top >= 50);
                var close = form.Controls["panelHead"].Controls["labelClose"];
                // OnClick is protected, so reflection is used to raise the label's Click as a
                // user's click would.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(close, new object[] { System.EventArgs.Empty });
                Assert.False(form.Visible);
            }
            Assert.False(MainForm.AliIsLogin);
        }
    }
}
