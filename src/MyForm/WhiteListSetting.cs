/*
 * A borderless window lists the entries of MainForm.WhiteList in a grid and lets the user remove
 * one, move one with the false flag, clear all, add by lookup, or filter rows. Every change goes
 * through bll.MyWxDBClass and is followed by DisData, which rebuilds the grid from
 * MainForm.WhiteList. The search box gets autocomplete entries built once at construction from the
 * list and from the members of groups that pass bll.MyFindClass.HaveUin. Add and search both
 * accept either a typed value or a picked suggestion.
 */
namespace BRARITIA.MyForm
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class WhiteListSetting : Form
    {
        /// <summary>
        /// Grid cell indexes used in the handlers: 0 row number, 1 Uin, 2 raw NicName in the hidden
        /// Column5, 3 GetEmoji(NicName), 4 and 5 the two link cells.
        /// </summary>
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewLinkColumn Column3;
        private DataGridViewLinkColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column9;
        private IContainer components;
        private DataGridView dataGridView1;
        private Label label1;
        private Label label18;
        private Label label2;
        private Label label3;
        private Panel panel1;
        private Panel panel2;
        private TextBox textBox6;

        public WhiteListSetting()
        {
            // initialization must run after InitializeComponent, because it wires events on, and
            // fills, controls that InitializeComponent creates.
            this.InitializeComponent();
            this.initialization();
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (e.ColumnIndex >= 0))
            {
                // Negative indexes come from header clicks, so the check above skips them. Only
                // the link columns 4 and 5 act; clicks on other cells do nothing.
                if (e.ColumnIndex == 4)
                {
                    try
                    {
                        // Cell 1 holds the Uin. Any exception is swallowed, and the grid is
                        // reloaded either way.
                        bll.MyWxDBClass.DelBWInfoForUin(this.dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString(), true);
                    }
                    catch
                    {
                    }
                    this.DisData();
                }
                else if (e.ColumnIndex == 5)
                {
                    try
                    {
                        // This is the same call the add button makes with true. Here it passes the
                        // raw nickname from hidden cell 2 and false.
                        bll.MyWxDBClass.AddBWInfoForUin(this.dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString(), this.dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString(), false);
                    }
                    catch
                    {
                    }
                    this.DisData();
                }
            }
        }

        private void DisData()
        {
            // Rows are cleared first so repeated reloads never duplicate entries. Numbering
            // restarts at 1 on every reload.
            this.dataGridView1.Rows.Clear();
            for (int i = 0; i < MainForm.WhiteList.Count; i++)
            {
                this.dataGridView1.Rows.Add(new object[] { i + 1, MainForm.WhiteList[i].Uin, MainForm.WhiteList[i].NicName, bll.MyConvertClass.GetEmoji(MainForm.WhiteList[i].NicName), "移出白名单", "移至黑名单" });
            }
        }

        /// <summary>
        /// Same rebuild as DisData(), but it also appends two autocomplete strings per entry, the
        /// Uin and then the nickname, both passed through GetEmoji.
        /// </summary>
        private void DisData(ref List<string> templist)
        {
            this.dataGridView1.Rows.Clear();
            for (int i = 0; i < MainForm.WhiteList.Count; i++)
            {
                this.dataGridView1.Rows.Add(new object[] { i + 1, MainForm.WhiteList[i].Uin, MainForm.WhiteList[i].NicName, bll.MyConvertClass.GetEmoji(MainForm.WhiteList[i].NicName), "移出白名单", "移至黑名单" });
                templist.Add(bll.MyConvertClass.GetEmoji(MainForm.WhiteList[i].Uin));
                templist.Add(bll.MyConvertClass.GetEmoji(MainForm.WhiteList[i].NicName));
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
            base.Icon = Properties.Resources.logo;
            base.Text = "白名单管理";
            MyUI.MySetFormClass.SetHead(this, this.Text);
            // Each of the four button labels swaps to its alternate image while hovered and back
            // on leave.
            this.label18.MouseEnter += delegate
            {
                this.label18.Image = Properties.Resources.wechat_whitesearchps;
            };
            this.label18.MouseLeave += delegate
            {
                this.label18.Image = Properties.Resources.wechat_whitesearch;
            };
            this.label18.Cursor = Cursors.Hand;
            this.label1.MouseEnter += delegate
            {
                this.label1.Image = Properties.Resources.wechat_joinwhiteps;
            };
            this.label1.MouseLeave += delegate
            {
                this.label1.Image = Properties.Resources.wechat_joinwhite;
            };
            this.label1.Cursor = Cursors.Hand;
            this.label2.MouseEnter += delegate
            {
                this.label2.Image = Properties.Resources.wechat_lookallps;
            };
            this.label2.MouseLeave += delegate
            {
                this.label2.Image = Properties.Resources.wechat_lookall;
            };
            this.label2.Cursor = Cursors.Hand;
            this.label3.MouseEnter += delegate
            {
                this.label3.Image = Properties.Resources.wechat_whitedelps;
            };
            this.label3.MouseLeave += delegate
            {
                this.label3.Image = Properties.Resources.wechat_whitedel;
            };
            this.label3.Cursor = Cursors.Hand;
            List<string> emojiAdCList = new List<string>();
            // Autocomplete starts with the whitelist's Uins and nicknames; group members are added
            // after them.
            this.DisData(ref emojiAdCList);
            List<bll.MyInfoClass.wxGroupInfo> gList = new List<bll.MyInfoClass.wxGroupInfo>();
            lock (MainForm.wx.GroupList)
            {
                // The group list is cloned inside the lock, so the loop below iterates the copy
                // without holding MainForm.wx.GroupList.
                gList = bll.MyConvertClass.Clone<List<bll.MyInfoClass.wxGroupInfo>>(MainForm.wx.GroupList);
            }
            foreach (bll.MyInfoClass.wxGroupInfo group in gList.ToArray())
            {
                if (bll.MyFindClass.HaveUin(group.UserName))
                {
                    foreach (bll.MyInfoClass.wxUserInfo member in group.MemberList.ToArray())
                    {
                        // Suggestion format is "nick|--微信号:uin|--群:groupnick". label1_Click and
                        // label18_Click detect a picked suggestion by the "|--微信号:" marker.
                        emojiAdCList.Add(bll.MyConvertClass.GetEmoji(member.NickName) + "|--微信号:" + member.Uin + "|--群:" + bll.MyConvertClass.GetEmoji(group.NickName));
                    }
                }
            }
            gList.Clear();
            // The suggestions are built once. Entries added or removed later do not refresh this
            // source.
            this.textBox6.AutoCompleteCustomSource.AddRange(emojiAdCList.ToArray());
            this.textBox6.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            this.textBox6.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.label3 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.label18 = new Label();
            this.panel2 = new Panel();
            this.textBox6 = new TextBox();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewLinkColumn();
            this.Column4 = new DataGridViewLinkColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize) this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x3fc, 630);
            this.panel1.TabIndex = 10;
            this.label3.Font = new Font("微软雅黑", 12f);
            this.label3.ForeColor = Color.White;
            this.label3.Image = Properties.Resources.wechat_whitedel;
            this.label3.Location = new Point(0x335, 20);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x76, 30);
            this.label3.TabIndex = 0x22;
            this.label3.Text = "全部移除";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.Click += new EventHandler(this.label3_Click);
            this.label2.Font = new Font("微软雅黑", 12f);
            this.label2.ForeColor = Color.White;
            this.label2.Image = Properties.Resources.wechat_lookall;
            this.label2.Location = new Point(0x299, 20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(150, 30);
            this.label2.TabIndex = 0x21;
            this.label2.Text = "显示所有用户";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.Click += new EventHandler(this.label2_Click);
            this.label1.Font = new Font("微软雅黑", 12f);
            this.label1.ForeColor = Color.White;
            this.label1.Image = Properties.Resources.wechat_joinwhite;
            this.label1.Location = new Point(0x20c, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x87, 30);
            this.label1.TabIndex = 0x20;
            this.label1.Text = "加入白名单";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Click += new EventHandler(this.label1_Click);
            this.label18.Font = new Font("微软雅黑", 12f);
            this.label18.ForeColor = Color.White;
            this.label18.Image = Properties.Resources.wechat_whitesearch;
            this.label18.Location = new Point(0x1bb, 20);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0x4b, 30);
            this.label18.TabIndex = 0x1f;
            this.label18.Text = "搜索";
            this.label18.TextAlign = ContentAlignment.MiddleCenter;
            this.label18.Click += new EventHandler(this.label18_Click);
            this.panel2.BackgroundImage = Properties.Resources.wechat_frame;
            this.panel2.Controls.Add(this.textBox6);
            this.panel2.Location = new Point(0x16, 0x15);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(400, 30);
            this.panel2.TabIndex = 4;
            this.textBox6.BorderStyle = BorderStyle.None;
            this.textBox6.Font = new Font("微软雅黑", 11f);
            this.textBox6.ForeColor = Color.FromArgb(0x6c, 0x6c, 0x6c);
            this.textBox6.Location = new Point(11, 5);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Size(380, 20);
            this.textBox6.TabIndex = 0x1d;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
            this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 13f);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 40;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column5, this.Column9, this.Column3, this.Column4 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 12f);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(0x31, 0x31, 0x31);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0xc4, 0xe3, 250);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new Point(0x16, 0x39);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 12f);
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.Height = 40;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(0x3da, 0x231);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.Column1.HeaderText = "编号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.True;
            this.Column2.HeaderText = "微信号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 150;
            this.Column5.HeaderText = "username";
            this.Column5.Name = "Column5";
            this.Column5.Visible = false;
            this.Column9.HeaderText = "昵称";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 400;
            this.Column3.HeaderText = "移出白名单";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = DataGridViewTriState.True;
            this.Column3.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column3.Width = 150;
            this.Column4.HeaderText = "移至黑名单";
            this.Column4.Name = "Column4";
            this.Column4.Resizable = DataGridViewTriState.True;
            this.Column4.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column4.Width = 150;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(0x3fc, 680);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "WhiteListSetting";
            this.Text = "RemoveUserSettingForm";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize) this.dataGridView1).EndInit();
            base.ResumeLayout(false);
        }

        private void label1_Click(object sender, EventArgs e)
        {
            // A picked suggestion is parsed for its Uin; any other text is trimmed and used
            // directly as a Uin. Both paths need User_UinToNicName to return a nickname before
            // adding.
            if (this.textBox6.Text.Contains("|--微信号:"))
            {
                // Takes the text between the two markers, e.g. "A|--微信号:x1|--群:G" gives "x1".
                string uin = bll.MyConvertClass.SubString(this.textBox6.Text, "|--微信号:", "|--群:");
                if (string.IsNullOrEmpty(uin))
                {
                    MessageBox.Show("未找到此人,添加失败");
                }
                else
                {
                    string nicName = bll.MyFindClass.User_UinToNicName(uin, "");
                    if (string.IsNullOrEmpty(nicName))
                    {
                        MessageBox.Show("未找到此人,添加失败");
                    }
                    else
                    {
                        // The lookup's nickname is stored with the Uin, then the grid is reloaded.
                        bll.MyWxDBClass.AddBWInfoForUin(uin, nicName, true);
                        this.DisData();
                    }
                }
            }
            else
            {
                string wxNum = this.textBox6.Text.Trim();
                string nicName = bll.MyFindClass.User_UinToNicName(wxNum, "");
                if (string.IsNullOrEmpty(nicName))
                {
                    MessageBox.Show("未找到此人,添加失败");
                }
                else
                {
                    bll.MyWxDBClass.AddBWInfoForUin(wxNum, nicName, true);
                    this.DisData();
                }
            }
        }

        private void label18_Click(object sender, EventArgs e)
        {
            // For a picked suggestion, a row stays visible when the suggestion text contains its
            // Uin or display nickname. Otherwise a row stays visible when its Uin or display
            // nickname contains the typed text.
            if (this.textBox6.Text.Contains("|--微信号:"))
            {
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    // Cells 1 and 3 are null-checked because Value can be null. Only Uin and the
                    // emoji-converted nickname are compared; hidden cell 2 is not.
                    if (((this.dataGridView1.Rows[i].Cells[1].Value != null) && this.textBox6.Text.Contains(this.dataGridView1.Rows[i].Cells[1].Value.ToString())) || ((this.dataGridView1.Rows[i].Cells[3].Value != null) && this.textBox6.Text.Contains(this.dataGridView1.Rows[i].Cells[3].Value.ToString())))
                    {
                        this.dataGridView1.Rows[i].Visible = true;
                    }
                    else
                    {
                        this.dataGridView1.Rows[i].Visible = false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    // An empty box matches every row, since any string contains "". Unlike
                    // label1_Click, the typed text is not trimmed.
                    if (((this.dataGridView1.Rows[i].Cells[1].Value != null) && this.dataGridView1.Rows[i].Cells[1].Value.ToString().Contains(this.textBox6.Text)) || ((this.dataGridView1.Rows[i].Cells[3].Value != null) && this.dataGridView1.Rows[i].Cells[3].Value.ToString().Contains(this.textBox6.Text)))
                    {
                        this.dataGridView1.Rows[i].Visible = true;
                    }
                    else
                    {
                        this.dataGridView1.Rows[i].Visible = false;
                    }
                }
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {
            // Undoes the search filter by showing every row; the data itself is not reloaded.
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                this.dataGridView1.Rows[i].Visible = true;
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {
            // Clears everything through the store with the true flag, then reloads the grid from
            // MainForm.WhiteList.
            bll.MyWxDBClass.DelAllBWInfo(true);
            this.DisData();
        }
    }
}
