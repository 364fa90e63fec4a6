/*
 * Edits the reply text stored in Settings.Default.msg13. initialization loads it into the
 * multiline box. The toolbar labels insert an image through MyActionClass.InputImage or the "[昵称]"
 * placeholder at the caret. "默认" swaps in DefaultContent without saving, and "确定" writes the box
 * back to the setting and closes. Closing the form any other way leaves the stored text unchanged.
 */
using BRARITIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 通过好友验证后发送的内容(Settings.msg13)
    /// </summary>
    public class J_AddFriendVerification : Form
    {
        /// <summary>
        /// Put only into the text box; it reaches the setting only if "确定" is clicked afterwards.
        /// </summary>
        private const string DefaultContent = "@[昵称] 您好，感谢加我！";
        private IContainer components;
        private Label label2;
        private Label label3;
        private Label label5;
        private Label label6;
        private Label label7;
        private Panel panel1;
        private Panel panel2;
        private TextBox textBox2;

        public J_AddFriendVerification()
        {
            InitializeComponent();
            initialization();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void initialization()
        {
            base.Icon = Resources.logo;
            base.Text = "好友验证回复设置";
            MyUI.MySetFormClass.SetHead(this, this.Text);
            this.label2.Cursor = Cursors.Hand;
            this.label3.Cursor = Cursors.Hand;
            this.label6.MouseEnter += (sender, e) => label6.Image = Resources.wechat_whitesearchps;
            this.label6.MouseLeave += (sender, e) => label6.Image = Resources.wechat_whitesearch;
            this.label6.Cursor = Cursors.Hand;
            this.label7.MouseEnter += (sender, e) => label7.Image = Resources.wechat_whitesearchps;
            this.label7.MouseLeave += (sender, e) => label7.Image = Resources.wechat_whitesearch;
            this.label7.Cursor = Cursors.Hand;
            this.textBox2.Text = Settings.Default.msg13;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label6 = new Label();
            this.label7 = new Label();
            this.panel2 = new Panel();
            this.textBox2 = new TextBox();
            this.label5 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 350);
            this.panel1.TabIndex = 10;
            this.label6.Font = new Font("微软雅黑", 12f);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Resources.wechat_whitesearch;
            this.label6.Location = new Point(298, 305);
            this.label6.Name = "label6";
            this.label6.Size = new Size(75, 30);
            this.label6.TabIndex = 33;
            this.label6.Text = "确定";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.Click += new EventHandler(this.label6_Click);
            this.label7.Font = new Font("微软雅黑", 12f);
            this.label7.ForeColor = Color.White;
            this.label7.Image = Resources.wechat_whitesearch;
            this.label7.Location = new Point(204, 305);
            this.label7.Name = "label7";
            this.label7.Size = new Size(75, 30);
            this.label7.TabIndex = 32;
            this.label7.Text = "默认";
            this.label7.TextAlign = ContentAlignment.MiddleCenter;
            this.label7.Click += new EventHandler(this.label7_Click);
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new Point(23, 22);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(350, 270);
            this.panel2.TabIndex = 0;
            this.textBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Font = new Font("微软雅黑", 12f);
            this.textBox2.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox2.Location = new Point(0, 41);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ScrollBars = ScrollBars.Vertical;
            this.textBox2.Size = new Size(348, 227);
            this.textBox2.TabIndex = 14;
            this.label5.BackColor = Color.FromArgb(210, 210, 210);
            this.label5.Location = new Point(0, 40);
            this.label5.Name = "label5";
            this.label5.Size = new Size(350, 1);
            this.label5.TabIndex = 4;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 10f);
            this.label3.ForeColor = Color.FromArgb(108, 108, 108);
            this.label3.Location = new Point(55, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(51, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "@昵称";
            this.label3.Click += new EventHandler(this.label3_Click);
            this.label2.Image = Resources.wechat_img;
            this.label2.Location = new Point(11, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(30, 30);
            this.label2.TabIndex = 1;
            this.label2.Click += new EventHandler(this.label2_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(400, 400);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "J_AddFriendVerification";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
        }

        private void label2_Click(object sender, EventArgs e)
        {
            BRARITIA.bll.MyActionClass.InputImage(this.textBox2);
        }

        private void label3_Click(object sender, EventArgs e)
        {
            // Paste replaces any selected text at the caret instead of appending, so the
            // placeholder lands where the user is typing.
            this.textBox2.Paste("[昵称]");
        }

        private void label6_Click(object sender, EventArgs e)
        {
            // Stores the raw text with its placeholders, and blank text is stored as is.
            Settings.Default.msg13 = this.textBox2.Text;
            base.Close();
        }

        private void label7_Click(object sender, EventArgs e)
        {
            this.textBox2.Text = DefaultContent;
        }
    }
}
