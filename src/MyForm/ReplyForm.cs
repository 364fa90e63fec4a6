/*
 * Lets the user edit a prefilled text and send it to one recipient id. The constructor stores the
 * id and text, and initialization adds the shared title bar and the hover images. Clicking label6,
 * or pressing Enter when Settings.Default.EnterSend is on, runs Send, which hands the text to
 * MyActionClass.SendWxMsg and closes the form. label1 passes the same text box to
 * MyActionClass.InputImage.
 */
using BRARITIA.bll;
using BRARITIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 给一个群或好友发消息: 文字和[图片,文件名], 经 MyActionClass.SendWxMsg 入队后关闭
    /// </summary>
    public class ReplyForm : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label6;
        private Panel panel1;
        private Panel panel2;
        private TextBox textBox1;
        private string ToUserName = string.Empty;

        public ReplyForm(string toUserName, string content)
        {
            // InitializeComponent must run first, because the next lines and initialization write
            // into textBox1 and the labels it creates.
            InitializeComponent();
            ToUserName = toUserName;
            this.textBox1.Text = content;
            initialization();
        }

        private void initialization()
        {
            // Icon is set before SetHead because SetHead copies form.Icon into its title bar at
            // the moment it is called.
            Icon = Resources.logo;
            this.Text = "发送消息";
            MyUI.MySetFormClass.SetHead(this, this.Text);
            this.label1.Cursor = Cursors.Hand;
            this.label6.MouseEnter += (sender, e) => label6.Image = Resources.wechat_whitesearchps;
            this.label6.MouseLeave += (sender, e) => label6.Image = Resources.wechat_whitesearch;
            this.label6.Cursor = Cursors.Hand;
            // The key hint is shown only when Enter sends; otherwise label3 stays empty and Enter
            // inserts a line break through AcceptsReturn.
            this.label3.Text = Settings.Default.EnterSend ? "Enter 发送, Ctrl+Enter 换行" : string.Empty;
        }

        private void Send()
        {
            // 空白消息不发送
            if (this.textBox1.Text.Trim() == string.Empty)
                return;
            // The untrimmed text is sent, so leading and trailing spaces and line breaks are kept.
            MyActionClass.SendWxMsg(this.textBox1.Text, ToUserName);
            Close();
        }

        private void label1_Click(object sender, EventArgs e)
        {
            MyActionClass.InputImage(this.textBox1);
        }

        private void label6_Click(object sender, EventArgs e)
        {
            Send();
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Return is handled here only with EnterSend on; otherwise the multiline box inserts
            // the line break itself.
            if (e.KeyCode != Keys.Return || !Settings.Default.EnterSend)
                return;
            // Suppressing the key press stops the box from adding its own line break, so
            // Ctrl+Enter or Shift+Enter inserts exactly one \r\n at the caret, replacing any
            // selection.
            e.SuppressKeyPress = true;
            if (e.Control || e.Shift)
                this.textBox1.SelectedText = "\r\n";
            else
                Send();
        }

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
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(500, 300);
            this.panel1.TabIndex = 10;
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.textBox1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new Point(0x17, 0x10);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(454, 220);
            this.panel2.TabIndex = 0;
            this.label1.Image = Resources.wechat_img;
            this.label1.Location = new Point(10, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(30, 30);
            this.label1.TabIndex = 1;
            this.label1.Click += new EventHandler(this.label1_Click);
            this.label2.BackColor = Color.FromArgb(210, 210, 210);
            this.label2.Location = new Point(0, 40);
            this.label2.Name = "label2";
            this.label2.Size = new Size(454, 1);
            this.label2.TabIndex = 2;
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font("微软雅黑", 12f);
            this.textBox1.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox1.Location = new Point(0, 0x29);
            this.textBox1.Multiline = true;
            this.textBox1.AcceptsReturn = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            this.textBox1.Size = new Size(452, 177);
            this.textBox1.TabIndex = 3;
            this.textBox1.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 10f);
            this.label3.ForeColor = Color.FromArgb(108, 108, 108);
            this.label3.Location = new Point(0x17, 0xfd);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label6.Font = new Font("微软雅黑", 12f);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Resources.wechat_whitesearch;
            this.label6.Location = new Point(0x180, 0xf8);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x4b, 0x1e);
            this.label6.TabIndex = 5;
            this.label6.Text = "发送";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.Click += new EventHandler(this.label6_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(500, 350);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "ReplyForm";
            this.Text = "ReplyForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
