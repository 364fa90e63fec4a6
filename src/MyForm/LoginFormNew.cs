/*
 * Shows a borderless login window whose whole UI is a server-hosted HTML page in a WebBrowser, and
 * wires that page's elements to native handlers. The constructor prefills the username and
 * password from a local config file once the page's elements exist. The page's submit element or
 * the Enter key runs the login through a delegate that reads the fields, posts them to the API
 * and, on success, stores the credentials in settings and the config file. The window closes only
 * when the login succeeds or the close element is clicked, and dragging the page moves the window.
 */
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Web;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class LoginFormNew : Form
    {
        public LoginFormNew()
        {
            InitializeComponent();
            Icon = BRARITIA.Properties.Resources.logo;
            // Bound here so the login logic can be called through Invoke from any thread.
            this.MyLoginFun_ = new MyLoginFun(this.MyLoginFun__);
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Navigate(BRARITIA.Properties.Settings.Default.ServerPath + "H/Index/login.aspx");
            string tempusername = string.Empty;
            string temppass = string.Empty;
            string L_000d = string.Empty;
            if (File.Exists(Application.StartupPath + @"\Data\config.ini"))
            {
                StreamReader s1 = new StreamReader(Application.StartupPath + @"\Data\config.ini", Encoding.Default);
                L_000d = s1.ReadToEnd();
                s1.Close();
                // The file is only parsed if it has a CRLF; the first part is the username and the
                // second the password. A '|' inside either value would shift the split parts,
                // because CRLF is first turned into '|'.
                if (L_000d.Contains("\r\n"))
                {
                    tempusername = L_000d.Replace("\r\n", "|").Split(new char[] { '|' })[0].Trim();
                    temppass = L_000d.Replace("\r\n", "|").Split(new char[] { '|' })[1].Trim();
                }
            }
            // Polls until the page has loaded. A WinForms Timer defaults to 100 ms, and until the
            // elements exist the lookups throw, so the catch swallows the error and the next tick
            // retries. Stop is reached only once every lookup succeeds.
            System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
            t.Tick += (s, e) =>
            {
                try
                {
                    this.webBrowser1.Document.GetElementById("zhizhang").MouseDown += new HtmlElementEventHandler(this.LoginFormNew_MouseDown);
                    this.webBrowser1.Document.GetElementById("zhizhang2").Click += new HtmlElementEventHandler(this.LoginFormNew_Click);
                    this.webBrowser1.Document.GetElementById("zhizhang3").Click += new HtmlElementEventHandler(this.LoginFormNew_Click2);
                    this.webBrowser1.Document.GetElementById("username").SetAttribute("value", tempusername);
                    this.webBrowser1.Document.GetElementById("password").SetAttribute("value", temppass);
                    this.webBrowser1.Document.GetElementById("password").KeyDown += new HtmlElementEventHandler(this.LoginFormNew_KeyDown);
                    t.Stop();
                }
                catch
                { }
            };
            t.Start();
            
        }

        /// <summary>
        /// Disposes designer-created components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new WebBrowser();
            this.SuspendLayout();
            this.webBrowser1.Dock = DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(500, 400);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 400);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "LoginFormNew";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Handler for the page's close element.
        /// </summary>
        private void LoginFormNew_Click(object sender, HtmlElementEventArgs e)
        {
            this.Close();
        }

        private void LoginFormNew_MouseDown(object sender, HtmlElementEventArgs e)
        {
            // Lets the borderless form be dragged from the page: capture is released and the
            // window gets a system move command. Clicks at X 450 or more in the client area never
            // start a drag.
            if (WindowState==FormWindowState.Normal)
            {
                if (e.ClientMousePosition.X < 450)
                {
                    ReleaseCapture();
                    // 274 is WM_SYSCOMMAND (0x112), and 61458 is SC_MOVE 0xF010 (61456) plus
                    // HTCAPTION 2, as the constants below define.
                    SendMessage(Handle, 274, 61458, 0);
                }
            }
        }
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        [DllImport("user32.dll")]
        public static extern bool SendMessage(IntPtr hwnd, int wMsg, int wParam, int IParam);
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hwnd, int wMsg, int wParam, IntPtr lParam);
        private void LoginFormNew_KeyDown(object sender, HtmlElementEventArgs e)
        {
            // Key code 13 is Enter; the default key action is cancelled and the submit element is
            // clicked, which runs LoginFormNew_Click2.
            if (e.KeyPressedCode == 13)
            {
                e.ReturnValue = false;
                this.webBrowser1.Document.GetElementById("zhizhang3").InvokeMember("click");
            }
        }
        private void LoginFormNew_Click2(object sender, HtmlElementEventArgs e)
        {
            // IsLogin is set true only by a successful LoginFun; otherwise res holds the error
            // text to show.
            this.myres = this.MyLoginFun_();
            BRARITIA.Properties.Settings.Default.res = this.myres;
            if (BRARITIA.Properties.Settings.Default.IsLogin)
            {
                this.Close();
            }
            else
            {
                MessageBox.Show(BRARITIA.Properties.Settings.Default.res);
            }
        }

        /// <summary>
        /// Returns an empty string on success and the API's message on failure.
        /// </summary>
        private string LoginFun()
        {
            string res = string.Empty;
            BRARITIA.bll.API_New.UserInfo Msg = new BRARITIA.bll.API_New.UserInfo();
            bool statu = api.PostByLogin(this.username, this.pass, BRARITIA.Properties.Settings.Default.MacCode, out Msg);
            if (statu && Msg.CanUsing)
            {
                BRARITIA.Properties.Settings.Default.UserName = this.username;
                BRARITIA.Properties.Settings.Default.Pass = this.pass;
                BRARITIA.Properties.Settings.Default.IsLogin = true;
                res = string.Empty;
                // Overwrites the file in the two-line format the constructor reads back.
                StreamWriter s1 = new StreamWriter(Application.StartupPath + @"\Data\config.ini", false, Encoding.UTF8);
                s1.Write(this.username + "\r\n" + this.pass);
                s1.Close();
                api.PostBySafe();
                return res;
            }
            else
            {
                return Msg.Msg;
            }
        }
        bll.API_New api = new bll.API_New();
        public string myres = string.Empty;
        delegate string MyLoginFun();
        /// <summary>
        /// Re-enters itself on the UI thread when called from another thread, because the
        /// WebBrowser document may only be read there. Empty fields are rejected before any API
        /// call.
        /// </summary>
        private string MyLoginFun__()
        {
            if (InvokeRequired)
            {
                return Invoke(MyLoginFun_).ToString();
            }
            if (string.IsNullOrEmpty(this.webBrowser1.Document.GetElementById("username").GetAttribute("value")) || string.IsNullOrEmpty(this.webBrowser1.Document.GetElementById("password").GetAttribute("value")))
            {
                BRARITIA.Properties.Settings.Default.res = "用户名或密码不能为空!";
                return BRARITIA.Properties.Settings.Default.res;
            }
            this.username = this.webBrowser1.Document.GetElementById("username").GetAttribute("value");
            this.pass = this.webBrowser1.Document.GetElementById("password").GetAttribute("value");
            return this.LoginFun();
        }

        /// <summary>
        /// Runs the login and discards its result text.
        /// </summary>
        private void ThreadFun()
        {
            this.MyLoginFun_();
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
        }
        MyLoginFun MyLoginFun_;
        string pass;
        private IContainer components;
        DateTime ExpireDate;
        Thread logint;
        string username;
        private WebBrowser webBrowser1;
        /// <summary>
        /// These values match the raw numbers passed to SendMessage in the drag handler.
        /// </summary>
        public const int HTCAPTION = 2;
        public const int SC_MOVE = 0xF010;
        private const int WM_SETREDRAW = 11;
        public const int WM_SYSCOMMAND = 0x112;
    }

}
