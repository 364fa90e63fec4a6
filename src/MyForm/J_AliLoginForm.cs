/*
 * Opens the login page in an embedded WebBrowser and waits for a page on the affiliate host to
 * finish loading. For login type 0, a 500 ms timer polls the page until both credential fields
 * exist, fills them from MainForm and stops. DocumentCompleted then reads that host's cookies
 * through wininet into a MyHttpCookie, publishes it together with the login flag and closes the
 * form.
 */
using BRARITIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// Alimama's login page in a browser. Reaching the affiliate site copies its cookies into
    /// MainForm.AliCookie and sets MainForm.AliIsLogin; closing it any other way leaves
    /// AliIsLogin false.
    /// </summary>
    public class J_AliLoginForm : Form
    {
        /// <summary>
        /// Alimama's login form; after the login it goes on to the affiliate site.
        /// </summary>
        private const string LoginUrl = "https://login.taobao.com/member/login.jhtml?style=mini&newMini2=true&css_style=alimama&from=alimama&redirectURL=https%3A%2F%2Fpub.alimama.com%2F&full_redirect=true&disableQuickLogin=";

        private const string PubHost = "pub.alimama.com";

        /// <summary>
        /// Lets InternetGetCookieEx return the HttpOnly cookies too, which document.cookie leaves
        /// out and the affiliate site's session needs.
        /// </summary>
        private const int INTERNET_COOKIE_HTTPONLY = 0x2000;

        private IContainer components;
        private Timer timer1;
        private WebBrowser webBrowser1;

        public J_AliLoginForm()
        {
            InitializeComponent();
            initialization();
        }

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool InternetGetCookieEx(string url, string cookieName, StringBuilder cookieData, ref int size, int flags, IntPtr reserved);

        private void initialization()
        {
            Icon = Resources.logo;
            MyUI.MySetFormClass.SetHead(this, Text);

            // Cleared before navigating, because the DocumentCompleted handler treats a true flag
            // as already logged in and would skip capturing fresh cookies.
            MainForm.AliIsLogin = false;

            webBrowser1.ScriptErrorsSuppressed = true;
            // Type 0 shows the user/password form, type 1 leaves the page's quick login on.
            webBrowser1.Navigate(LoginUrl + (MainForm.AliLoginType == 0 ? "true" : "false"));

            if (MainForm.AliLoginType == 0)
            {
                // The fields exist only once the page has loaded: try until they are filled.
                timer1.Tick += delegate
                {
                    var document = webBrowser1.Document;
                    var username = document == null ? null : document.GetElementById("TPL_username_1");
                    var password = document == null ? null : document.GetElementById("TPL_password_1");
                    if (username == null || password == null) return;

                    username.SetAttribute("value", MainForm.AliUserName);
                    password.SetAttribute("value", MainForm.AliPassWord);
                    // Stopping after the first fill keeps later ticks from overwriting anything
                    // the user types into the fields.
                    timer1.Stop();
                };
                timer1.Start();
            }
        }

        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Pages on other hosts during the redirect also raise this event, and frames can raise
            // it more than once, so only the first completed page on the affiliate host is
            // handled.
            if (e.Url.Host != PubHost || MainForm.AliIsLogin) return;

            var cookie = new webtool.MyHttpCookie();
            var size = 0;
            var url = "https://" + PubHost + "/";
            // The first call passes no buffer and only reports the needed length in size; the
            // second call fills a buffer of that length.
            InternetGetCookieEx(url, null, null, ref size, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero);
            var cookieData = new StringBuilder(size);
            if (size > 0 && InternetGetCookieEx(url, null, cookieData, ref size, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero))
            {
                // If no cookies come back, an empty MyHttpCookie is still stored and the login
                // still counts as done.
                cookie.UpDate(cookieData.ToString());
            }

            MainForm.AliCookie = cookie;
            MainForm.AliIsLogin = true;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            webBrowser1 = new WebBrowser();
            timer1 = new Timer(components);
            SuspendLayout();
            //
            // webBrowser1
            //
            webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            webBrowser1.Location = new Point(0, 50);
            webBrowser1.MinimumSize = new Size(20, 20);
            webBrowser1.Name = "webBrowser1";
            webBrowser1.Size = new Size(420, 430);
            webBrowser1.TabIndex = 0;
            webBrowser1.DocumentCompleted += webBrowser1_DocumentCompleted;
            //
            // timer1
            //
            timer1.Interval = 500;
            //
            // J_AliLoginForm
            //
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(420, 480);
            Controls.Add(webBrowser1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "J_AliLoginForm";
            Text = "登录阿里妈妈";
            ResumeLayout(false);
        }
    }
}
