/*
 * Edits one keyword-reply list, for groups or for friends, in a grid with a keyword box and a
 * multi-line reply box. The list object is shared with the caller, so add, modify and delete
 * change it directly. SaveList then writes that list to its JSON file and redraws the grid, which
 * also clears the selection. A row click copies the entry into the two boxes and records its
 * position in index, which modify and delete both need. ReadList is the static loader for the same
 * files.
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
    /// 关键词回复: 好友与群各一份, 保存在 Data\ 下
    /// </summary>
    public class AutoReplyForm : Form
    {
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private IContainer components;
        private DataGridView dataGridView1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label8;
        private Panel panel1;
        private Panel panel2;
        private TextBox textBox1;
        private TextBox textBox2;
        /// <summary>
        /// MainForm 的列表本身, 修改即时生效
        /// </summary>
        private List<MyInfoClass.ReplyContentInfo> list;
        /// <summary>
        /// The JSON file that SaveList overwrites on every change; it is chosen once, in the
        /// constructor.
        /// </summary>
        private string path;
        /// <summary>
        /// Position in list of the last clicked entry, with -1 meaning none. DisData resets it, so
        /// after any save the user must click a row again before modify or delete will act.
        /// </summary>
        private int index = -1;

        public AutoReplyForm(ref List<MyInfoClass.ReplyContentInfo> list)
        {
            InitializeComponent();
            this.list = list;
            // The file is chosen by object identity, not by contents. Only the very object held in
            // MainForm.ReplyContentGroupList maps to the group file; any other list, even an equal
            // one, is saved to the friends file.
            bool group = ReferenceEquals(list, MainForm.ReplyContentGroupList);
            this.path = group ? GroupPath : FriendsPath;
            initialization(group ? "群关键词回复" : "好友关键词回复");
        }

        public static string FriendsPath { get { return Application.StartupPath + "\\Data\\ReplyContentFriends.json"; } }

        public static string GroupPath { get { return Application.StartupPath + "\\Data\\ReplyContentGroup.json"; } }

        /// <summary>
        /// Returns an empty list when the file is missing, can't be read or parsed, or holds JSON
        /// null, so a caller never gets null.
        /// </summary>
        public static List<MyInfoClass.ReplyContentInfo> ReadList(string path)
        {
            try
            {
                if (File.Exists(path))
                    return JsonConvert.DeserializeObject<List<MyInfoClass.ReplyContentInfo>>(File.ReadAllText(path)) ?? new List<MyInfoClass.ReplyContentInfo>();
            }
            catch
            {
            }
            return new List<MyInfoClass.ReplyContentInfo>();
        }

        private void SaveList()
        {
            // Creating the Data folder first keeps WriteAllText from throwing
            // DirectoryNotFoundException when the folder is absent.
            if (!Directory.Exists(Application.StartupPath + "\\Data"))
                Directory.CreateDirectory(Application.StartupPath + "\\Data");
            File.WriteAllText(this.path, JsonConvert.SerializeObject(this.list, Formatting.Indented));
            DisData();
        }

        private void DisData()
        {
            this.index = -1;
            this.dataGridView1.Rows.Clear();
            for (int i = 0; i < this.list.Count; i++)
            {
                // The number column is 1-based, so grid row i matches list[i]. Line breaks in a
                // reply are shown as spaces: "hi\r\nthere" appears as "hi there".
                this.dataGridView1.Rows.Add(new object[] { i + 1, this.list[i].Key, this.list[i].ReplyContent.Replace("\r\n", " ") });
            }
            this.dataGridView1.ClearSelection();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void initialization(string title)
        {
            base.Icon = Resources.logo;
            base.Text = title;
            MyUI.MySetFormClass.SetHead(this, this.Text);
            this.label2.Cursor = Cursors.Hand;
            // These three labels act as buttons. A foreach variable is fresh on each pass, so each
            // lambda swaps the image of its own label.
            foreach (Label label in new Label[] { this.label3, this.label4, this.label5 })
            {
                label.MouseEnter += (sender, e) => label.Image = Resources.wechat_whitesearchps;
                label.MouseLeave += (sender, e) => label.Image = Resources.wechat_whitesearch;
                label.Cursor = Cursors.Hand;
            }
            DisData();
        }

        /// <summary>
        /// The columns (number, keyword, reply) match the cells DisData adds. The grid is read-only
        /// with single full-row selection, so a click picks exactly one entry.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.textBox1 = new TextBox();
            this.panel2 = new Panel();
            this.label2 = new Label();
            this.label8 = new Label();
            this.textBox2 = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(700, 510);
            this.panel1.TabIndex = 10;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 12f);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 36;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3 });
            dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 11f);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(0x31, 0x31, 0x31);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0xc4, 0xe3, 250);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new Point(22, 15);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 32;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(656, 230);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.Column1.HeaderText = "编号";
            this.Column1.Name = "Column1";
            this.Column1.Width = 60;
            this.Column2.HeaderText = "关键词";
            this.Column2.Name = "Column2";
            this.Column2.Width = 180;
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column3.HeaderText = "回复内容";
            this.Column3.Name = "Column3";
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑", 12f);
            this.label1.ForeColor = Color.FromArgb(108, 108, 108);
            this.label1.Location = new Point(20, 258);
            this.label1.Name = "label1";
            this.label1.Size = new Size(74, 21);
            this.label1.TabIndex = 1;
            this.label1.Text = "关键词：";
            this.textBox1.BorderStyle = BorderStyle.FixedSingle;
            this.textBox1.Font = new Font("微软雅黑", 12f);
            this.textBox1.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox1.Location = new Point(100, 255);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(300, 29);
            this.textBox1.TabIndex = 2;
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Location = new Point(22, 295);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(656, 160);
            this.panel2.TabIndex = 3;
            this.label2.Image = Resources.wechat_img;
            this.label2.Location = new Point(11, 4);
            this.label2.Name = "label2";
            this.label2.Size = new Size(30, 30);
            this.label2.TabIndex = 0;
            this.label2.Click += new EventHandler(this.label2_Click);
            this.label8.BackColor = Color.FromArgb(210, 210, 210);
            this.label8.Location = new Point(0, 40);
            this.label8.Name = "label8";
            this.label8.Size = new Size(656, 1);
            this.label8.TabIndex = 1;
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Font = new Font("微软雅黑", 12f);
            this.textBox2.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox2.Location = new Point(0, 41);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ScrollBars = ScrollBars.Vertical;
            this.textBox2.Size = new Size(654, 117);
            this.textBox2.TabIndex = 2;
            this.label3.Font = new Font("微软雅黑", 12f);
            this.label3.ForeColor = Color.White;
            this.label3.Image = Resources.wechat_whitesearch;
            this.label3.Location = new Point(413, 468);
            this.label3.Name = "label3";
            this.label3.Size = new Size(75, 30);
            this.label3.TabIndex = 4;
            this.label3.Text = "添加";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.Click += new EventHandler(this.label3_Click);
            this.label4.Font = new Font("微软雅黑", 12f);
            this.label4.ForeColor = Color.White;
            this.label4.Image = Resources.wechat_whitesearch;
            this.label4.Location = new Point(508, 468);
            this.label4.Name = "label4";
            this.label4.Size = new Size(75, 30);
            this.label4.TabIndex = 5;
            this.label4.Text = "修改";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            this.label4.Click += new EventHandler(this.label4_Click);
            this.label5.Font = new Font("微软雅黑", 12f);
            this.label5.ForeColor = Color.White;
            this.label5.Image = Resources.wechat_whitesearch;
            this.label5.Location = new Point(603, 468);
            this.label5.Name = "label5";
            this.label5.Size = new Size(75, 30);
            this.label5.TabIndex = 6;
            this.label5.Text = "删除";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            this.label5.Click += new EventHandler(this.label5_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(700, 560);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "AutoReplyForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)this.dataGridView1).EndInit();
            base.ResumeLayout(false);
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored. The upper bound guards
            // against a grid that is out of step with the list.
            if (e.RowIndex >= 0 && e.RowIndex < this.list.Count)
            {
                this.index = e.RowIndex;
                this.textBox1.Text = this.list[e.RowIndex].Key;
                this.textBox2.Text = this.list[e.RowIndex].ReplyContent;
            }
        }

        private bool CheckInput()
        {
            // A keyword or reply made only of whitespace counts as empty and is refused before the
            // list is touched.
            if (this.textBox1.Text.Trim() == string.Empty)
            {
                MessageBox.Show("请输入关键词!");
                return false;
            }
            if (this.textBox2.Text.Trim() == string.Empty)
            {
                MessageBox.Show("请输入回复内容!");
                return false;
            }
            return true;
        }

        private void label2_Click(object sender, EventArgs e)
        {
            MyActionClass.InputImage(this.textBox2);
        }

        private void label3_Click(object sender, EventArgs e)
        {
            if (!CheckInput())
                return;
            // Only the keyword is trimmed; the reply keeps its own spacing and line breaks.
            this.list.Add(new MyInfoClass.ReplyContentInfo { Key = this.textBox1.Text.Trim(), ReplyContent = this.textBox2.Text });
            SaveList();
        }

        private void label4_Click(object sender, EventArgs e)
        {
            if (this.index < 0 || this.index >= this.list.Count)
            {
                MessageBox.Show("请先选择要修改的关键词!");
                return;
            }
            if (!CheckInput())
                return;
            this.list[this.index].Key = this.textBox1.Text.Trim();
            this.list[this.index].ReplyContent = this.textBox2.Text;
            SaveList();
        }

        private void label5_Click(object sender, EventArgs e)
        {
            if (this.index < 0 || this.index >= this.list.Count)
            {
                MessageBox.Show("请先选择要删除的关键词!");
                return;
            }
            // The boxes are cleared because the entry they showed is gone; SaveList then sets
            // index back to -1.
            this.list.RemoveAt(this.index);
            this.textBox1.Text = string.Empty;
            this.textBox2.Text = string.Empty;
            SaveList();
        }
    }
}
