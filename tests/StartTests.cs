using BRARITIA.bll;
using BRARITIA.MyForm;
using BRARITIA.Properties;
using BRARITIA.Stubs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BRARITIA.Tests
{
    public class StartTests : IDisposable
    {
        private readonly MakerServer maker = new MakerServer();
        /// <summary>
        /// Field initialisers run before the constructor body, so this holds the configured path
        /// before it is overwritten.
        /// </summary>
        private readonly string serverPath = Settings.Default.ServerPath;
        /// <summary>
        /// Saved because one test changes ver to force the update path.
        /// </summary>
        private readonly string ver = Settings.Default.ver;

        public StartTests()
        {
            maker.Server.Start();
            Settings.Default.ServerPath = maker.Server.Url;
            Settings.Default.IsLogin = false;
        }

        public void Dispose()
        {
            maker.Server.Stop();
            Settings.Default.ServerPath = serverPath;
            Settings.Default.ver = ver;
        }

        [Fact]
        public void SameVersionOpensOnlyTheLicenceLoginAndClosingItEndsTheProgram()
        {
            // With the stored version the same, the licence login is the only form shown, and
            // closing it returns from Main; one request each shows the version and log files are
            // fetched once.
            Assert.Equal(new[] { "LoginFormNew" }, RunMain(form => form.Close()));
            Assert.Single(maker.Server.ReceivedOn("/QUAVIZA/version.txt"));
            Assert.Single(maker.Server.ReceivedOn("/QUAVIZA/log.txt"));
            // unreachable server: only the 网络超时 box, then the program ends
            maker.Server.Stop();
            Assert.Equal(new[] { "MessageBoxForm" }, RunMain(form => form.Close()));
        }

        [Fact]
        public void OtherVersionShowsTheLogAndItsButtonDownloadsTheNewProgram()
        {
            Settings.Default.ver = "20160101_1";
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "maker", "QUAVIZA");
            string newFile = Path.Combine(Application.StartupPath, "new_QUAVIZA.exe");
            string bat = Path.Combine(Application.StartupPath, "update.bat");
            string log = null;
            try
            {
                // under Mono the .bat can't be started: no update, the program goes on to the login
                List<string> seen = RunMain(form =>
                {
                    if (form is UpdateForm)
                    {
                        log = form.Controls["panel1"].Controls["textBox1"].Text;
                        // The private click handler of the download label fetches the new program
                        // next to the executable and writes update.bat.
                        Reach.Call(form, "label2_Click", null, EventArgs.Empty);
                    }
                    else
                        form.Close();
                });
                Assert.Equal(new[] { "UpdateForm", "LoginFormNew" }, seen);
                // Line endings are normalised on both sides, so CRLF against LF does not decide
                // the comparison.
                Assert.Equal(File.ReadAllText(Path.Combine(dir, "log.txt")).Replace("\r\n", "\n"), log.Replace("\r\n", "\n"));
                Assert.Equal(File.ReadAllBytes(Path.Combine(dir, "QUAVIZA.exe")), File.ReadAllBytes(newFile));
                string exe = Path.GetFileName(Application.ExecutablePath);
                // The batch must copy the downloaded file over the running executable, delete the
                // download and start the executable again.
                Assert.Contains("copy new_QUAVIZA.exe " + exe + "\r\ndel new_QUAVIZA.exe\r\nstart " + exe + " \r\n", File.ReadAllText(bat));
            }
            finally
            {
                // Both files are removed even when an assertion fails, so later runs start without
                // them.
                File.Delete(newFile);
                File.Delete(bat);
            }
        }

        [Fact]
        public void ApiNewTakesEveryRefusedOrFailedAnswerAsRefused()
        {
            API_New api = new API_New();
            API_New.UserInfo info;
            // PostByLogin returns true when the server answered, even though the answer refuses
            // the licence; CanUsing stays false and Msg names the user.
            Assert.True(api.PostByLogin("tester", "secret", "mac1", out info));
            Assert.False(info.CanUsing);
            Assert.Contains("tester", info.Msg);
            // The password must not appear in the login request body.
            Assert.DoesNotContain("secret", maker.Server.ReceivedOn("/H/Api/login.aspx")[0].BodyText);
            Assert.Equal(API_New.SafeType.非法请求, api.PostBySafe());
            maker.Server.Routes["/H/Api/safe.aspx"] = r => StubReply.Text("{\"State\":\"在别处使用登录此账号\"}");
            Assert.Equal(API_New.SafeType.在别处使用登录此账号, api.PostBySafe());
            // A State that is a bare number and not one of the names is still taken as 非法请求.
            maker.Server.Routes["/H/Api/safe.aspx"] = r => StubReply.Text("{\"State\":\"7\"}");
            Assert.Equal(API_New.SafeType.非法请求, api.PostBySafe());
            // unreachable server
            maker.Server.Stop();
            // With nothing listening, PostByLogin returns false but still fills info: CanUsing
            // false and a non-empty message.
            Assert.False(api.PostByLogin("tester", "secret", "mac1", out info));
            Assert.False(info.CanUsing);
            Assert.NotEmpty(info.Msg);
            Assert.Equal(API_New.SafeType.非法请求, api.PostBySafe());
        }

        /// <summary>
        /// Runs Program.Main on this thread; a timer inside its modal loops hands each new form once
        /// to onForm (and closes whatever is still open after 30 s). Gives the forms' type names.
        /// </summary>
        private static List<string> RunMain(Action<Form> onForm)
        {
            List<Form> seen = new List<Form>();
            // Deadline after which every open form is closed, so a stuck dialog cannot hang the
            // run.
            DateTime end = DateTime.Now.AddSeconds(30);
            // A WinForms timer ticks on whichever message loop is running, including the
            // ShowDialog loops inside Main.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Copied with ToList because closing a form removes it from OpenForms during the
                // loop.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    if (DateTime.Now > end)
                        form.Close();
                    else if (form.Visible && !seen.Contains(form))
                    {
                        seen.Add(form);
                        onForm(form);
                    }
            };
            timer.Start();
            string cwd = Directory.GetCurrentDirectory();
            try
            {
                // Main is a non-public static method of BRARITIA.Program, found through the
                // assembly that holds Settings.
                typeof(Settings).Assembly.GetType("BRARITIA.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                timer.Dispose();
                // The program may change the working directory, so it is restored for the next
                // test.
                Directory.SetCurrentDirectory(cwd);
            }
            // Type names in the order the forms were first seen.
            return seen.ConvertAll(f => f.GetType().Name);
        }
    }
}
