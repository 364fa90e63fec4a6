/*
 * Builds the main window and wires the static wx object's login and user-info callbacks, and the
 * static sendlog delegate, to this form's controls. Once the window is shown, it starts wx.Run on
 * a background thread. The constructor loads the friend and group reply lists and the black/white
 * lists after the controls exist. Two pages embedded in panel2 are switched by label3 and label4,
 * while label5 and label6 open modal dialogs. Callbacks from other threads are marshalled to the
 * UI thread. Closing sets the Stop flags, closes the settings page and saves Settings.
 */
using BRARITIA.bll;
using BRARITIA.MyUI;
using BRARITIA.Properties;
using BRARITIA.webtool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 主窗体: 左边二维码/头像、登录状态和昵称, 右边群管理与功能设置两页, 下面是日志
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// These fields are static, so the delegate and lists live for the whole process and are
        /// reached through the class, not an instance. sendlog stays null until the constructor has
        /// run initialization.
        /// </summary>
        public static MyDelegateClass.DelegateSendLog sendlog;
        public static wxAction wx = new wxAction();
        public static bool IsMonitoring;
        public static List<string> MonitorList = new List<string>();
        public static List<MyInfoClass.BW_UserInfo> WhiteList = new List<MyInfoClass.BW_UserInfo>();
        public static List<MyInfoClass.BW_UserInfo> BlackList = new List<MyInfoClass.BW_UserInfo>();
        public static List<string> ManageList = new List<string>();
        public static List<MyInfoClass.ReplyContentInfo> ReplyContentFriendsList = new List<MyInfoClass.ReplyContentInfo>();
        public static List<MyInfoClass.ReplyContentInfo> ReplyContentGroupList = new List<MyInfoClass.ReplyContentInfo>();
        public static MyHttpCookie AliCookie = new MyHttpCookie();
        public static bool AliIsLogin;
        public static int AliLoginType;
        public static string AliUserName = string.Empty;
        public static string AliPassWord = string.Empty;
        public static string AliNic = string.Empty;
        public static string tgwid = string.Empty;
        public static string adminpid = string.Empty;

        private System.ComponentModel.IContainer components;
        private GroupForm groupForm;
        private SettingForm settingForm;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Panel panel1;
        private Panel panel2;
        private PictureBox pictureBox1;
        private RichTextBox richTextBox1;

        public MainForm()
        {
            // The controls must exist before initialization attaches images, delegates and
            // embedded pages to them.
            InitializeComponent();
            initialization();
            ReplyContentFriendsList = AutoReplyForm.ReadList(AutoReplyForm.FriendsPath);
            ReplyContentGroupList = AutoReplyForm.ReadList(AutoReplyForm.GroupPath);
            MyWxDBClass.LoadBWInfo();
        }

        private void initialization()
        {
            Icon = Resources.logo;
            Text = Settings.Default.HeadTxt;
            MySetFormClass.SetHead(this, Text);
            // Both callbacks are assigned here in the constructor, before the Shown handler starts
            // wx.Run, so they are already set when the login loop begins.
            sendlog = new MyDelegateClass.DelegateSendLog(SendLog);
            wx.ShowLoginState = new MyDelegateClass.DelegateSendImg_Txt(ShowLoginState);
            wx.ShowUserInfo = new MyDelegateClass.DelegateSendImg_Txt(ShowUserInfo);

            // 两页嵌在 panel2 里, 用 label3/label4 切换
            groupForm = new GroupForm { TopLevel = false, Location = new Point(0, 0) };
            // Both pages sit at (0,0) in panel2 and overlap, so which one is visible depends only
            // on the Hide/Show calls in the tab handlers.
            settingForm = new SettingForm { TopLevel = false, Location = new Point(0, 0) };
            panel2.Controls.Add(groupForm);
            panel2.Controls.Add(settingForm);
            groupForm.Show();
            settingForm.Show();
            // 两页都建好句柄后再切到群管理页, 关闭时设置页才会触发 FormClosing
            Load += label3_Click;

            label5.MouseEnter += delegate { label5.Image = Resources.order_userlistps; };
            label5.MouseLeave += delegate { label5.Image = Resources.order_userlist; };
            label5.Cursor = Cursors.Hand;
            label6.MouseEnter += delegate { label6.Image = Resources.order_integralps; };
            label6.MouseLeave += delegate { label6.Image = Resources.order_integral; };
            label6.Cursor = Cursors.Hand;
            label3.Cursor = Cursors.Hand;
            label4.Cursor = Cursors.Hand;

            // 显示后在后台线程登录微信
            Shown += delegate { new Thread(wx.Run) { IsBackground = true }.Start(); };
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.panel2 = new Panel();
            this.richTextBox1 = new RichTextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();

            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(235, 670);

            this.pictureBox1.Image = Resources.wechat_login;
            this.pictureBox1.Location = new Point(17, 30);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(200, 200);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;

            this.label1.Font = new Font("微软雅黑", 12F);
            this.label1.ForeColor = Color.FromArgb(108, 108, 108);
            this.label1.Location = new Point(0, 240);
            this.label1.Name = "label1";
            this.label1.Size = new Size(235, 30);
            this.label1.Text = "正在获取二维码...";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;

            this.label2.Font = new Font("微软雅黑", 13F);
            this.label2.ForeColor = Color.FromArgb(49, 49, 49);
            this.label2.Location = new Point(0, 275);
            this.label2.Name = "label2";
            this.label2.Size = new Size(235, 30);
            this.label2.TextAlign = ContentAlignment.MiddleCenter;

            this.label5.Font = new Font("微软雅黑", 12F);
            this.label5.ForeColor = Color.White;
            this.label5.Image = Resources.order_userlist;
            this.label5.Location = new Point(58, 360);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x76, 40);
            this.label5.Text = "用户管理";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            this.label5.Click += new EventHandler(this.label5_Click);

            this.label6.Font = new Font("微软雅黑", 12F);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Resources.order_integral;
            this.label6.Location = new Point(58, 420);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x76, 40);
            this.label6.Text = "兑换记录";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.Click += new EventHandler(this.label6_Click);

            this.label3.Font = new Font("微软雅黑", 12F);
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(235, 50);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x76, 40);
            this.label3.Text = "群管理";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.Click += new EventHandler(this.label3_Click);

            this.label4.Font = new Font("微软雅黑", 12F);
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(353, 50);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x76, 40);
            this.label4.Text = "功能设置";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            this.label4.Click += new EventHandler(this.label4_Click);

            this.panel2.BackColor = Color.WhiteSmoke;
            this.panel2.Location = new Point(235, 90);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(865, 450);

            this.richTextBox1.BackColor = Color.White;
            this.richTextBox1.BorderStyle = BorderStyle.None;
            this.richTextBox1.Font = new Font("微软雅黑", 10F);
            this.richTextBox1.ForeColor = Color.FromArgb(49, 49, 49);
            this.richTextBox1.Location = new Point(235, 540);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new Size(865, 180);

            base.AutoScaleDimensions = new SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            base.ClientSize = new Size(1100, 720);
            base.Controls.Add(this.richTextBox1);
            base.Controls.Add(this.panel2);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "MainForm";
            base.StartPosition = FormStartPosition.CenterScreen;
            base.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
            this.panel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void label3_Click(object sender, EventArgs e)
        {
            // Swaps both tab images to mark the group page as selected, then hides the settings
            // page before showing the group page.
            label3.Image = Resources.wechat_chat2;
            label4.Image = Resources.wechat_set1;
            settingForm.Hide();
            groupForm.Show();
        }

        private void label4_Click(object sender, EventArgs e)
        {
            label3.Image = Resources.wechat_chat1;
            label4.Image = Resources.wechat_set2;
            groupForm.Hide();
            settingForm.Show();
        }

        private void label5_Click(object sender, EventArgs e)
        {
            new OrderUserForm { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        private void label6_Click(object sender, EventArgs e)
        {
            new ExchangDetailForm { StartPosition = FormStartPosition.CenterParent }.ShowDialog();
        }

        /// <summary>
        /// 关闭时结束各循环, 关闭设置页(保存 Setting.ini), 保存设置
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The flags are set before the settings page is closed, so wx and both pages see the
            // stop request before that page's own closing runs.
            wx.Stop = true;
            groupForm.Stop = true;
            settingForm.Stop = true;
            settingForm.Close();
            // mono 保存时把仍取默认值的设置写成空值, 下次启动就读到空值: 先逐项赋值一次
            foreach (System.Configuration.SettingsProperty p in Settings.Default.Properties)
                Settings.Default[p.Name] = Settings.Default[p.Name];
            // 授权只在本次运行有效, 不存到下次启动
            Settings.Default.IsLogin = false;
            // Save runs after IsLogin is cleared, so the cleared value is what the next start
            // reads.
            Settings.Default.Save();
        }

        private void ShowLoginState(Image qr, string text)
        {
            // Callbacks can arrive from the wx thread after the window has closed; returning early
            // keeps them from touching disposed controls.
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                // Re-enters this method on the UI thread with the same arguments; Invoke waits
                // until that call has run.
                Invoke(new MyDelegateClass.DelegateSendImg_Txt(ShowLoginState), qr, text);
                return;
            }
            // A null image keeps the current picture and only updates the status text.
            if (qr != null)
                pictureBox1.Image = qr;
            label1.Text = text;
        }

        private void ShowUserInfo(Image head, string nicName)
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                Invoke(new MyDelegateClass.DelegateSendImg_Txt(ShowUserInfo), head, nicName);
                return;
            }
            // A null head shows the default head resource; otherwise the picture is first passed
            // through MyDrawClass.WaySOne.
            pictureBox1.Image = head == null ? Resources.wechat_head : MyDrawClass.WaySOne(head);
            label2.Text = nicName;
        }

        /// <summary>
        /// sendlog: 每条日志一行, 按给定颜色显示
        /// </summary>
        private void SendLog(int typei, string Uin, string nic, string msg, Color c, string groupusername = "", string username = "")
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
            {
                Invoke(new MyDelegateClass.DelegateSendLog(SendLog), typei, Uin, nic, msg, c, groupusername, username);
                return;
            }
            // A nic of "-" drops the bracketed part. At 12:03:05, nic "abc" with msg "joined"
            // gives "12:03:05 [abc]joined", while nic "-" gives "12:03:05 joined".
            string line = DateTime.Now.ToString("HH:mm:ss") + " " + (nic == "-" ? string.Empty : "[" + nic + "]") + msg + "\n";
            // An empty selection at the end of the text makes SelectionColor apply to the text
            // appended next, instead of recolouring existing text.
            richTextBox1.SelectionStart = richTextBox1.TextLength;
            richTextBox1.SelectionLength = 0;
            richTextBox1.SelectionColor = c;
            richTextBox1.AppendText(line);
            // Keeps the newest line in view.
            richTextBox1.ScrollToCaret();
        }
    }
}
