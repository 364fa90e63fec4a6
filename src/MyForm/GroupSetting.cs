/*
 * Edits one group chat. The constructor fills the name box and an ID and member-count line from
 * its arguments. The two clickable labels queue work on MainForm.wx.ActionList rather than acting
 * directly: a rename item carries the new name, and a pin item carries OP "1". Each item is tagged
 * with the group's user name and logged through ShowLog.Show. GroupNic holds the last name shown
 * or queued, so a second click with unchanged text queues nothing.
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
    /// 群设置: 显示群名和人数, 修改群名(修改群名)和置顶(置顶操作)入操作队列
    /// </summary>
    public class GroupSetting : Form
    {
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label6;
        private Label label7;
        private Panel panel1;
        private TextBox textBox1;
        /// <summary>
        /// Holds the name after MyConvertClass.GetEmoji, and it is compared with the trimmed box
        /// text so an unchanged or repeated rename is skipped.
        /// </summary>
        private string GroupNic = string.Empty;
        private string GroupUserName = string.Empty;

        public GroupSetting(string groupNic, string groupUserName, string chatRoomID, int memberCount)
        {
            InitializeComponent();
            GroupNic = MyConvertClass.GetEmoji(groupNic);
            GroupUserName = groupUserName;
            this.textBox1.Text = GroupNic;
            // chatRoomID is only displayed here, while every queued action identifies the group by
            // groupUserName.
            this.label2.Text = "群ID: " + chatRoomID + "    成员: " + memberCount + " 人";
            initialization();
        }

        private void initialization()
        {
            Icon = Resources.logo;
            this.Text = "群设置";
            MyUI.MySetFormClass.SetHead(this, this.Text);
            // Both labels act as buttons, and the image swap on hover is their only pressed-state
            // feedback.
            foreach (Label label in new Label[] { this.label6, this.label7 })
            {
                label.MouseEnter += (sender, e) => label.Image = Resources.wechat_whitesearchps;
                label.MouseLeave += (sender, e) => label.Image = Resources.wechat_whitesearch;
                label.Cursor = Cursors.Hand;
            }
        }

        //修改群名
        private void label6_Click(object sender, EventArgs e)
        {
            string name = this.textBox1.Text.Trim();
            // For example, a box holding "  Team " trims to "Team"; if GroupNic is already "Team",
            // nothing is queued, and the same happens for blank text.
            if (name == string.Empty || name == GroupNic)
                return;
            MainForm.wx.ActionList.Add(new MyInfoClass.wxActionInfo
            {
                SendType = MyInfoClass.SendType.修改群名,
                ActionData = new MyInfoClass.wxActionInfo_editgroupname { NickName = name, UserName = GroupUserName }
            });
            // Updated right after queuing so the next click compares against the requested name
            // rather than the one the form opened with.
            GroupNic = name;
            ShowLog.Show("修改群名: " + name, Color.Green, GroupUserName);
        }

        //置顶
        private void label7_Click(object sender, EventArgs e)
        {
            MainForm.wx.ActionList.Add(new MyInfoClass.wxActionInfo
            {
                SendType = MyInfoClass.SendType.置顶操作,
                ActionData = new MyInfoClass.wxActionInfo_zd { OP = "1", UserName = GroupUserName }
            });
            ShowLog.Show("置顶群: " + GroupNic, Color.Green, GroupUserName);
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
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 170);
            this.panel1.TabIndex = 10;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12f);
            this.label1.ForeColor = Color.FromArgb(108, 108, 108);
            this.label1.Location = new Point(20, 23);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "群名:";
            this.textBox1.BorderStyle = BorderStyle.FixedSingle;
            this.textBox1.Font = new Font("微软雅黑", 12f);
            this.textBox1.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox1.Location = new Point(75, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(214, 29);
            this.textBox1.TabIndex = 1;
            this.label6.Font = new Font("微软雅黑", 12f);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Resources.wechat_whitesearch;
            this.label6.Location = new Point(300, 20);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x4b, 0x1e);
            this.label6.TabIndex = 2;
            this.label6.Text = "改名";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.Click += new EventHandler(this.label6_Click);
            this.label2.AutoSize = true;
            this.label2.Font = new Font("微软雅黑", 12f);
            this.label2.ForeColor = Color.FromArgb(108, 108, 108);
            this.label2.Location = new Point(20, 70);
            this.label2.Name = "label2";
            this.label2.TabIndex = 3;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 12f);
            this.label3.ForeColor = Color.FromArgb(108, 108, 108);
            this.label3.Location = new Point(20, 118);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "在手机微信中置顶本群:";
            this.label7.Font = new Font("微软雅黑", 12f);
            this.label7.ForeColor = Color.White;
            this.label7.Image = Resources.wechat_whitesearch;
            this.label7.Location = new Point(300, 115);
            this.label7.Name = "label7";
            this.label7.Size = new Size(0x4b, 0x1e);
            this.label7.TabIndex = 5;
            this.label7.Text = "置顶";
            this.label7.TextAlign = ContentAlignment.MiddleCenter;
            this.label7.Click += new EventHandler(this.label7_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(400, 220);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "GroupSetting";
            this.Text = "GroupSetting";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
