/*
 * Edits the join-reply settings of one group. initialization loads them with
 * MyWxDBClass.GetReplyGroupInfo by room ID, fills the text, enable box, count box and
 * count-trigger box, then clears start. The toolbar inserts images or the invitee and inviter
 * placeholders. "确定" validates the count and saves through UpDateReplyGroupInfo, keyed by the
 * group user name, and closes only when that call reports success. replygroupinfo keeps the loaded
 * record so that unticking the count option can restore its text.
 */
using BRARITIA.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace BRARITIA.MyForm
{
    public class J_EditReplySetting : Form
    {
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private string GroupRoomID = string.Empty;
        private string GroupUserName = string.Empty;
        private Panel panel1;
        private Panel panel2;
        /// <summary>
        /// Holds the record as loaded; edits never change it, so checkBox1_CheckedChanged uses it
        /// as the text to bring back.
        /// </summary>
        private BRARITIA.bll.MyInfoClass.replyGroupInfo replygroupinfo;
        /// <summary>
        /// True while initialization fills the controls, so setting checkBox1 from the stored
        /// record neither blanks nor replaces the loaded text.
        /// </summary>
        private bool start = true;
        private TextBox textBox2;
        private TextBox textBox6;

        public J_EditReplySetting(string groupUserName, string groupRoomID)
        {
            InitializeComponent();
            this.GroupUserName = groupUserName;
            this.GroupRoomID = groupRoomID;
            initialization();
        }

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!this.start)
            {
                // Ticking the count option clears the text and hides the two placeholder labels,
                // since a reply for several members cannot name one person; unticking restores the
                // loaded content, not what was typed.
                if (this.checkBox1.Checked)
                {
                    this.label3.Visible = false;
                    this.label4.Visible = false;
                    this.textBox2.Text = string.Empty;
                }
                else
                {
                    this.label3.Visible = true;
                    this.label4.Visible = true;
                    this.textBox2.Text = this.replygroupinfo.Content;
                }
            }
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
            Icon = Resources.logo;
            this.Text = "编辑回复内容";
            MyUI.MySetFormClass.SetHead(this, "编辑回复内容");
            this.label1.Cursor = Cursors.Hand;
            this.label2.Cursor = Cursors.Hand;
            this.label3.Cursor = Cursors.Hand;
            this.label4.Cursor = Cursors.Hand;
            this.label6.MouseEnter += (sender, e) => label6.Image = Resources.wechat_whitesearchps;
            this.label6.MouseLeave += (sender, e) => label6.Image = Resources.wechat_whitesearch;
            this.label6.Cursor = Cursors.Hand;
            this.label7.MouseEnter += (sender, e) => label7.Image = Resources.wechat_whitesearchps;
            this.label7.MouseLeave += (sender, e) => label7.Image = Resources.wechat_whitesearch;
            this.label7.Cursor = Cursors.Hand;
            this.replygroupinfo = BRARITIA.bll.MyWxDBClass.GetReplyGroupInfo(this.GroupRoomID);
            this.textBox2.Text = this.replygroupinfo.Content;
            this.checkBox2.Checked = this.replygroupinfo.Open;
            this.textBox6.Text = this.replygroupinfo.InNum.ToString();
            this.checkBox1.Checked = this.replygroupinfo.DsrAuto;
            this.start = false;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label8 = new Label();
            this.textBox6 = new TextBox();
            this.checkBox1 = new CheckBox();
            this.label6 = new Label();
            this.label7 = new Label();
            this.checkBox2 = new CheckBox();
            this.panel2 = new Panel();
            this.textBox2 = new TextBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.textBox6);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.checkBox2);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 550);
            this.panel1.TabIndex = 10;
            this.label6.Font = new Font("微软雅黑", 12f);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Resources.wechat_whitesearch;
            this.label6.Location = new Point(0x12a, 0x1ff);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x4b, 0x1e);
            this.label6.TabIndex = 0x21;
            this.label6.Text = "确定";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.Click += new System.EventHandler(this.label6_Click);
            this.label7.Font = new Font("微软雅黑", 12f);
            this.label7.ForeColor = Color.White;
            this.label7.Image = Resources.wechat_whitesearch;
            this.label7.Location = new Point(0xcc, 0x1ff);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x4b, 0x1e);
            this.label7.TabIndex = 0x20;
            this.label7.Text = "默认";
            this.label7.TextAlign = ContentAlignment.MiddleCenter;
            this.label7.Click += new System.EventHandler(this.label7_Click);
            this.checkBox2.AutoSize = true;
            this.checkBox2.FlatStyle = FlatStyle.Flat;
            this.checkBox2.Font = new Font("微软雅黑", 11f);
            this.checkBox2.ForeColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
            this.checkBox2.Location = new Point(0x18, 0x1c4);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new Size(0xaf, 0x18);
            this.checkBox2.TabIndex = 13;
            this.checkBox2.Text = "是否开启进群回复设置";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Location = new Point(0x17, 0x16);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(350, 0x1a7);
            this.panel2.TabIndex = 0;
            this.textBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Font = new Font("微软雅黑", 12f);
            this.textBox2.ForeColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
            this.textBox2.Location = new Point(0, 0x29);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ScrollBars = ScrollBars.Vertical;
            this.textBox2.Size = new Size(0x16c, 0x17e);
            this.textBox2.TabIndex = 14;
            this.textBox2.Text = "欢迎新人@[被邀请人] 加入本群！\r\n----感谢@[邀请人] 的邀请";
            this.label5.BackColor = Color.FromArgb(210, 210, 210);
            this.label5.Location = new Point(0, 40);
            this.label5.Name = "label5";
            this.label5.Size = new Size(350, 1);
            this.label5.TabIndex = 4;
            this.label4.AutoSize = true;
            this.label4.Font = new Font("微软雅黑", 10f);
            this.label4.ForeColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
            this.label4.Location = new Point(0xc1, 9);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x41, 20);
            this.label4.TabIndex = 3;
            this.label4.Text = "@邀请人";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 10f);
            this.label3.ForeColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
            this.label3.Location = new Point(0x6b, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x4f, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "@被邀请人";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            this.label2.Image = Resources.wechat_img;
            this.label2.Location = new Point(0x37, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(30, 30);
            this.label2.TabIndex = 1;
            this.label2.Click += new System.EventHandler(this.label2_Click);
            this.label1.Image = Resources.wechat_qqimg;
            this.label1.Location = new Point(11, 4);
            this.label1.Name = "label1";
            this.label1.Size = new Size(30, 30);
            this.label1.TabIndex = 0;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            this.checkBox1.AutoSize = true;
            this.checkBox1.FlatStyle = FlatStyle.Flat;
            this.checkBox1.Font = new Font("微软雅黑", 11f);
            this.checkBox1.ForeColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
            this.checkBox1.Location = new Point(0x17, 0x1e2);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(40, 0x18);
            this.checkBox1.TabIndex = 0x22;
            this.checkBox1.Text = "进";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            this.textBox6.BorderStyle = BorderStyle.FixedSingle;
            this.textBox6.Font = new Font("微软雅黑", 12f);
            this.textBox6.ForeColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
            this.textBox6.Location = new Point(0x3e, 0x1e1);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(0x35, 0x1d);
            this.textBox6.TabIndex = 0x23;
            this.textBox6.Text = "5";
            this.label8.AutoSize = true;
            this.label8.Font = new Font("微软雅黑", 11f);
            this.label8.ForeColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
            this.label8.Location = new Point(0x77, 0x1e5);
            this.label8.Name = "label8";
            this.label8.Size = new Size(0x72, 20);
            this.label8.TabIndex = 0x24;
            this.label8.Text = "人自动发送消息";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(400, 600);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "J_EditReplySetting";
            this.Text = "RemoveUserSettingForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
        }

        private void label1_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("开发中,请先手动使用代码");
        }

        private void label2_Click(object sender, System.EventArgs e)
        {
            BRARITIA.bll.MyActionClass.InputImage(this.textBox2);
        }

        private void label3_Click(object sender, System.EventArgs e)
        {
            this.textBox2.Paste("[被邀请人]");
        }

        private void label4_Click(object sender, System.EventArgs e)
        {
            this.textBox2.Paste("[邀请人]");
        }

        private void label6_Click(object sender, System.EventArgs e)
        {
            int InNum = 5;
            // Convert.ToInt32 throws on blank, non-numeric or out-of-range text, so each of those
            // shows an error and returns before anything is saved.
            try
            {
                InNum = System.Convert.ToInt32(this.textBox6.Text.Trim());
            }
            catch
            {
                MessageBox.Show("输入的数字有误!");
                return;
            }
            // For example, with the count option ticked, 3 in the box and "[邀请人]" in the text,
            // saving is refused; with 1, or with the option unticked, the placeholders are
            // allowed.
            if (this.checkBox1.Checked && (InNum > 1) && (this.textBox2.Text.Contains("[被邀请人]") || this.textBox2.Text.Contains("[邀请人]")))
            {
                MessageBox.Show("2人以上进群发消息无法携带变量\r\n请删除\r\n[被邀请人]\r\n和\r\n[邀请人]!");
            }
            else if (BRARITIA.bll.MyWxDBClass.UpDateReplyGroupInfo(this.GroupUserName, this.textBox2.Text, this.checkBox2.Checked, InNum, this.checkBox1.Checked))
            {
                // The form closes only on success; a false return keeps it open with the edits
                // intact.
                base.Close();
            }
            else
            {
                MessageBox.Show("保存失败");
            }
        }

        private void label7_Click(object sender, System.EventArgs e)
        {
            // Resets only the text to the same default the designer sets, and leaves the check
            // boxes and the count unchanged.
            this.textBox2.Text = "欢迎新人@[被邀请人] 加入本群！\r\n----感谢@[邀请人] 的邀请";
        }
    }
}
