/*
 * Shows each group of MainForm.wx once by name with a check box, pre-checks the names saved in the
 * JSON file, and writes the checked names back when the user confirms. groupNames and
 * checkedListBox1 are filled in step, so item index i maps to groupNames[i]. ReadGroups is public
 * and static, so it can be called without opening the form.
 */
using BRARITIA.bll;
using BRARITIA.Properties;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 通过好友验证后自动邀请进的群, 按群名保存在 Data\SelectGroup.json
    /// </summary>
    public class SelectGroup : Form
    {
        private CheckedListBox checkedListBox1;
        private IContainer components;
        private Label label1;
        private Label label6;
        private Panel panel1;
        /// <summary>
        /// 与 checkedListBox1 各项对应的群名
        /// </summary>
        private List<string> groupNames = new List<string>();

        public SelectGroup()
        {
            InitializeComponent();
            initialization();
        }

        /// <summary>
        /// label6_Click creates the Data folder if it is missing before it writes this file.
        /// </summary>
        public static string GroupsPath { get { return Application.StartupPath + "\\Data\\SelectGroup.json"; } }

        public static List<string> ReadGroups()
        {
            try
            {
                // A missing file, a read or parse exception, or JSON null all give an empty
                // selection.
                if (File.Exists(GroupsPath))
                    return JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(GroupsPath)) ?? new List<string>();
            }
            catch
            {
            }
            return new List<string>();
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
            base.Text = "选择邀请的群";
            MyUI.MySetFormClass.SetHead(this, this.Text);
            this.label6.MouseEnter += (sender, e) => label6.Image = Resources.wechat_whitesearchps;
            this.label6.MouseLeave += (sender, e) => label6.Image = Resources.wechat_whitesearch;
            this.label6.Cursor = Cursors.Hand;
            List<string> picks = ReadGroups();
            // Groups that share a NickName appear only once. The display text goes through
            // MyConvertClass.GetEmoji, but the raw NickName is what is matched and stored.
            foreach (MyInfoClass.wxGroupInfo group in MainForm.wx.GroupList.ToArray())
            {
                if (groupNames.Contains(group.NickName))
                    continue;
                groupNames.Add(group.NickName);
                // Example: saved ["A"], with groups A and B, gives item A checked and item B
                // unchecked.
                this.checkedListBox1.Items.Add(MyConvertClass.GetEmoji(group.NickName), picks.Contains(group.NickName));
            }
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.checkedListBox1 = new CheckedListBox();
            this.label6 = new Label();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.checkedListBox1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 450);
            this.panel1.TabIndex = 10;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 11f);
            this.label1.ForeColor = Color.FromArgb(108, 108, 108);
            this.label1.Location = new Point(23, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(200, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "通过好友验证后自动邀请进以下群:";
            this.checkedListBox1.BorderStyle = BorderStyle.FixedSingle;
            this.checkedListBox1.CheckOnClick = true;
            this.checkedListBox1.Font = new Font("微软雅黑", 12f);
            this.checkedListBox1.ForeColor = Color.FromArgb(108, 108, 108);
            this.checkedListBox1.FormattingEnabled = true;
            this.checkedListBox1.Location = new Point(23, 40);
            this.checkedListBox1.Name = "checkedListBox1";
            this.checkedListBox1.Size = new Size(354, 340);
            this.checkedListBox1.TabIndex = 1;
            this.label6.Font = new Font("微软雅黑", 12f);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Resources.wechat_whitesearch;
            this.label6.Location = new Point(302, 400);
            this.label6.Name = "label6";
            this.label6.Size = new Size(75, 30);
            this.label6.TabIndex = 2;
            this.label6.Text = "确定";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.Click += new EventHandler(this.label6_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(400, 500);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "SelectGroup";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        private void label6_Click(object sender, EventArgs e)
        {
            // 不在当前群列表里的群(未登录或未同步)保留原选择
            List<string> picks = ReadGroups().FindAll(n => !groupNames.Contains(n));
            // Example: saved ["X","A"] where X is not listed, with A and B listed and only B
            // checked, gives ["X","B"]. X is kept and A is dropped.
            foreach (int i in this.checkedListBox1.CheckedIndices)
                picks.Add(groupNames[i]);
            if (!Directory.Exists(Application.StartupPath + "\\Data"))
                Directory.CreateDirectory(Application.StartupPath + "\\Data");
            // The whole file is overwritten with the kept names first, then the checked names in
            // list order.
            File.WriteAllText(GroupsPath, JsonConvert.SerializeObject(picks));
            base.Close();
        }
    }
}
