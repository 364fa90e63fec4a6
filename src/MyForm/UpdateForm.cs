/*
 * Offers an update. The constructor shows the current version and the change log. label2_Click
 * starts an asynchronous download of exeUrl into the start folder under a new_ prefix. Progress
 * and completion are posted to the UI thread with BeginInvoke. Downloaded either allows a retry
 * after an error, or writes update.bat from the Settings.Default.update template and starts it.
 * updatepro tells the caller whether the batch started.
 */
using BRARITIA.Properties;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 新版本提示: 显示更新日志和当前版本; 开始更新时下载新程序, 写出并启动更新批处理后关闭。
    /// 直接关闭则不更新, 程序继续运行。
    /// </summary>
    public class UpdateForm : Form
    {
        public static string ProName = string.Empty;
        /// <summary>
        /// 更新批处理已启动, 程序应当退出
        /// </summary>
        public bool updatepro;
        private string exeUrl = string.Empty;
        /// <summary>
        /// Blocks a second download while one is running; it is cleared only when a download fails.
        /// </summary>
        private bool downloading;

        public UpdateForm(string logText, string exeUrl, string currentVer)
        {
            InitializeComponent();
            this.exeUrl = exeUrl;
            this.label1.Text = "当前版本：" + currentVer;
            // Example: "a\nb\r\nc" becomes "a\nb\nc" and then "a\r\nb\r\nc", so mixed line endings
            // never turn into \r\r\n; a null log shows as empty.
            this.textBox1.Text = (logText ?? string.Empty).Replace("\r\n", "\n").Replace("\n", "\r\n");
            base.Icon = Resources.logo;
            // Must follow the Icon assignment because SetHead copies the icon when called. The
            // title is the Text set in InitializeComponent.
            BRARITIA.MyUI.MySetFormClass.SetHead(this, this.Text);
            this.label2.MouseEnter += delegate
            {
                this.label2.Image = Resources.uodate_startps;
            };
            this.label2.MouseLeave += delegate
            {
                this.label2.Image = Resources.uodate_start;
            };
        }

        private void label2_Click(object sender, EventArgs e)
        {
            if (this.downloading)
                return;
            this.downloading = true;
            this.label2.Text = "正在下载";
            // The file name comes from the URL path: a path ending in /dl/app.exe gives
            // new_app.exe. new Uri throws if exeUrl is malformed.
            string newFile = Path.Combine(Application.StartupPath, "new_" + Path.GetFileName(new Uri(this.exeUrl).LocalPath));
            WebClient client = new WebClient();
            client.DownloadProgressChanged += (s, a) =>
            {
                // BeginInvoke moves the label update onto the UI thread. The IsDisposed check
                // skips it once the form has been closed.
                if (!IsDisposed)
                    BeginInvoke(new Action(() => this.label2.Text = a.ProgressPercentage + "%"));
            };
            client.DownloadFileCompleted += (s, a) =>
            {
                if (!IsDisposed)
                    BeginInvoke(new Action(() => this.Downloaded(a.Error, newFile)));
            };
            client.DownloadFileAsync(new Uri(this.exeUrl), newFile);
        }

        private void Downloaded(Exception error, string newFile)
        {
            if (error != null)
            {
                // Clearing the flag lets the next click start a fresh download to the same target
                // path.
                this.downloading = false;
                this.label1.Text = "下载失败：" + error.Message;
                this.label2.Text = "重新下载";
                return;
            }
            string bat = Path.Combine(Application.StartupPath, "update.bat");
            // The %OldFile%, %NewFile% and %Args% placeholders are replaced with bare file names,
            // so the batch depends on the WorkingDirectory set below being the start folder.
            File.WriteAllText(bat, Settings.Default.update.Replace("%OldFile%", Path.GetFileName(Application.ExecutablePath))
                .Replace("%NewFile%", Path.GetFileName(newFile)).Replace("%Args%", Settings.Default.args), Encoding.Default);
            try
            {
                Process.Start(new ProcessStartInfo(bat)
                {
                    WorkingDirectory = Application.StartupPath,
                    UseShellExecute = false,
                    CreateNoWindow = true
                });
                // Set only when Process.Start returned without throwing.
                this.updatepro = true;
            }
            catch
            {
                // 批处理只能在 Windows 上启动 (Mono 下会失败), 这时不更新, 程序继续运行
            }
            // Runs whether or not the batch started; the caller tells the two cases apart through
            // updatepro.
            Close();
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(460, 290);
            this.panel1.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 10.5f);
            this.label1.ForeColor = Color.FromArgb(108, 108, 108);
            this.label1.Location = new Point(20, 12);
            this.label1.Name = "label1";
            this.label1.TabIndex = 1;
            this.textBox1.BackColor = Color.White;
            this.textBox1.BorderStyle = BorderStyle.FixedSingle;
            this.textBox1.Font = new Font("微软雅黑", 9f);
            this.textBox1.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox1.Location = new Point(20, 42);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            this.textBox1.Size = new Size(420, 180);
            this.textBox1.TabIndex = 2;
            this.textBox1.TabStop = false;
            this.label2.Cursor = Cursors.Hand;
            this.label2.Font = new Font("微软雅黑", 12f);
            this.label2.ForeColor = Color.White;
            this.label2.Image = Resources.uodate_start;
            this.label2.Location = new Point(170, 236);
            this.label2.Name = "label2";
            this.label2.Size = new Size(120, 36);
            this.label2.TabIndex = 3;
            this.label2.Text = "开始更新";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.Click += new EventHandler(this.label2_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(460, 340);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "UpdateForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "发现新版本";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private Label label1;
        private Label label2;
        private Panel panel1;
        private TextBox textBox1;
    }
}
