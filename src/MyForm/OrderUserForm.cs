/*
 * Shows a management window listing stored order users in a grid, where link cells open per-user
 * dialogs and write edits back through MyWxDBClass. The constructor builds the controls, then
 * initialization loads every user through DisData and feeds their ids and names to the search
 * box's autocomplete. dataGridView1_CellContentClick dispatches on the clicked column's index.
 * Those indexes come from the column order in InitializeComponent and the value order in DisData,
 * so the three must be kept in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BRARITIA.bll;
using BRARITIA.Properties;
using Newtonsoft.Json;
using BRARITIA.MyUI;
namespace BRARITIA.MyForm
{
    public class OrderUserForm : Form
    {
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewLinkColumn Column10;
        private DataGridViewLinkColumn Column11;
        private DataGridViewLinkColumn Column12;
        private DataGridViewLinkColumn Column13;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewLinkColumn Column5;
        private DataGridViewLinkColumn Column6;
        private DataGridViewLinkColumn Column7;
        private DataGridViewLinkColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private System.ComponentModel.IContainer components;
        private DataGridView dataGridView1;
        private int GroupCount = 0;
        /// <summary>
        /// Applied by DisData to the id cell of users whose Uin starts with "et_".
        /// </summary>
        private Font font = new Font("微软雅黑", 12f, FontStyle.Regular);
        private bool ismanage = false;
        private Label label18;
        private Label label3;
        private string GroupNicName = string.Empty;
        private string GroupRoomID = string.Empty;
        private Panel panel1;
        private Panel panel2;
        private TextBox textBox6;

        /// <summary>
        /// InitializeComponent must run first because initialization reads and fills the controls
        /// it creates.
        /// </summary>
        public OrderUserForm()
        {
            this.InitializeComponent();
            this.initialization();
        }

        /// <summary>
        /// Column indexes follow the AddRange order in InitializeComponent, not the ColumnN names:
        /// 4 groups, 5 available points, 6 unconfirmed points, 8 confirmed orders, 9 unconfirmed
        /// orders, 10 last-4 list, 11 all orders, 12 delete. Cell 1 holds the Uin and keys every
        /// lookup; the header row (index -1) is ignored.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                int points;
                List<string> source;
                if (e.ColumnIndex == 4)
                {
                    source = MyFindClass.User_WxhToGroupNicList(dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString());
                    for (int i = 0; i < source.Count; i++)
                    {
                        // Each group name goes through GetEmoji before the names are joined one
                        // per line into the message box.
                        source[i] = MyConvertClass.GetEmoji(source[i]);
                    }
                    MessageBox.Show(string.Join("\r\n", source.ToArray()));
                }
                else if (e.ColumnIndex == 5)
                {
                    var editForm = new J_EditNumForm(dataGridView1.Rows[e.RowIndex].Cells[5].Value.ToString(), "可用积分修改")
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };
                    editForm.ShowDialog();
                    // Save is read after ShowDialog returns, so a cancelled dialog leaves the grid
                    // and store untouched.
                    if (editForm.Save)
                    {
                        points = 0;
                        // Any exception inside this try, from parsing or from the store call, ends
                        // in the same input-error message, and the cell keeps its old value.
                        try
                        {
                            points = Convert.ToInt32(editForm.Contentstr.Trim());
                            var msg = string.Empty;
                            // Passes Uin, the nickname from cell 3, the new value and the code 3
                            // for this column; the cell is updated only when the store call
                            // returns true, otherwise msg is shown.
                            if (MyWxDBClass.EditUserNum(dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString(), points, 3, out msg))
                            {
                                this.dataGridView1.Rows[e.RowIndex].Cells[5].Value = points;
                            }
                            else
                            {
                                MessageBox.Show(msg);
                            }
                        }
                        catch
                        {
                            MessageBox.Show("数字输入有误");
                        }
                    }
                }
                else if (e.ColumnIndex == 6)
                {
                    var pendingEditForm = new J_EditNumForm(dataGridView1.Rows[e.RowIndex].Cells[6].Value.ToString(), "可用积分修改")
                    {
                        StartPosition = FormStartPosition.CenterParent
                    };
                    pendingEditForm.ShowDialog();
                    if (pendingEditForm.Save)
                    {
                        points = 0;
                        try
                        {
                            points = Convert.ToInt32(pendingEditForm.Contentstr.Trim());
                            var msg = string.Empty;
                            // Same flow as column 5, but with code 4 and cell 6.
                            if (MyWxDBClass.EditUserNum(dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString(), dataGridView1.Rows[e.RowIndex].Cells[3].Value.ToString(), points, 4, out msg))
                            {
                                this.dataGridView1.Rows[e.RowIndex].Cells[6].Value = points;
                            }
                            else
                            {
                                MessageBox.Show(msg);
                            }
                        }
                        catch
                        {
                            MessageBox.Show("数字输入有误");
                        }
                    }
                }
                else
                {
                    if (e.ColumnIndex == 8)
                    {
                        // Quotes in the Uin are doubled before they go into the SQL literal, so
                        // O'Neil becomes O''Neil. This column filters wo_state 3 or 14, while
                        // column 9 uses 12 and column 11 has no state filter.
                        var confirmedForm = new OrderDetailForm("(wo_state =3 or wo_state=14) and wo_wu_uin='" + dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString().Replace("'", "''") +
                                                       "'")
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        confirmedForm.ShowDialog();
                        return;
                    }
                    if (e.ColumnIndex == 9)
                    {
                        var unconfirmedForm = new OrderDetailForm("wo_state =12 and wo_wu_uin='" + dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString().Replace("'", "''") +
                                                       "'")
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        unconfirmedForm.ShowDialog();
                        return;
                    }
                    if (e.ColumnIndex == 10)
                    {
                        var orderNum4Text = dataGridView1.Rows[e.RowIndex].Cells[10].Value == null ? string.Empty : dataGridView1.Rows[e.RowIndex].Cells[10].Value.ToString();
                        // The cell stores the list comma-joined, and the dialog shows one entry
                        // per line.
                        var publicForm = new J_PublicForm(orderNum4Text.Replace(",", "\r\n"), string.Empty, false, "订单后4位设置(一行一个)", 400, 600)
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        publicForm.ShowDialog();
                        if (!publicForm.Save)
                        {
                            return;
                        }
                        source = new List<string>();
                        source.AddRange(publicForm.Contentstr.Replace("\r\n", ",").Split(','));
                        // Lines are turned back into commas and split, and blank entries are
                        // removed. For example, "1234\r\n\r\n5678" splits into "1234", "", "5678"
                        // and is saved as "1234,5678".
                        source.RemoveAll(s => s.Trim() == string.Empty);
                        if (MyWxDBClass.EditUserLastOrder4Nums(dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString(), source))
                        {
                            this.dataGridView1.Rows[e.RowIndex].Cells[10].Value = string.Join(",", source.ToArray());
                        }
                        else
                        {
                            MessageBox.Show("设置失败");
                        }
                    }
                    else if (e.ColumnIndex == 11)
                    {
                        var detailForm = new OrderDetailForm("wo_wu_uin='" + dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString().Replace("'", "''") +
                                                       "'")
                        {
                            StartPosition = FormStartPosition.CenterParent
                        };
                        detailForm.ShowDialog();
                    }
                    else if (e.ColumnIndex == 12)
                    {
                        if (MessageBox.Show("确定要删除用户?", "警告!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                        {
                            List<string> src = new List<string>()
                            {
                                 dataGridView1.Rows[e.RowIndex].Cells[1].Value.ToString()
                            };
                            // Only the row is removed from the grid; row numbers in column 0 and
                            // the autocomplete entries are not refreshed.
                            if (MyWxDBClass.DelOrderUsers(src))
                            {
                                dataGridView1.Rows.RemoveAt(e.RowIndex);
                                MessageBox.Show("已删除");
                            }
                            else
                            {
                                MessageBox.Show("删除失败");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reloads every user with an empty filter, clears the grid and adds one row per user
        /// numbered from 1. templist receives three entries per user (Uin, Wxh and the converted
        /// nickname) for the caller's autocomplete.
        /// </summary>
        private void DisData(out List<string> templist)
        {
            templist = new List<string>();
            List<MyInfoClass.OrderUserInfo> list;
            MyWxDBClass.GetOrderUsers(out list, "");
            dataGridView1.Rows.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                templist.Add(list[i].Uin);
                templist.Add(list[i].Wxh);
                templist.Add(MyConvertClass.GetEmoji(list[i].NicName));
                // Value order must match the column order: the number, Uin, hidden Wxh, nickname,
                // link texts and point and order counts, then the comma-joined last-4 list.
                dataGridView1.Rows.Add(new object[] { i + 1, list[i].Uin, list[i].Wxh, MyConvertClass.GetEmoji(list[i].NicName), "查看所属群", list[i].Integral, list[i].WqrIntegral, list[i].YsyIntegral, list[i].YqrOrderNum, list[i].WqrOrderNum, string.Join(",", list[i].OrderNum4List.ToArray()), "订单明细", "删除用户" });
                if (list[i].Uin.StartsWith("et_"))
                {
                    // Rows.Count - 1 addresses the row just added.
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[1].Style.Font = font;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[1].Style.ForeColor = Color.FromArgb(0x19, 0x7e, 0xc8);
                }
            }
        }

        /// <summary>
        /// Standard designer disposal of components, then the base form.
        /// </summary>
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
            this.Icon = Resources.logo;
            this.Text = "用户管理";
            MySetFormClass.SetHead(this, this.Text);
            // Hover handlers swap each label's image between its normal and highlighted resource.
            label18.MouseEnter +=  (sender,e)=>label18.Image = Resources.wechat_whitesearchps;
            label18.MouseLeave += (sender, e) => label18.Image = Resources.wechat_whitesearch;
            label18.Cursor = Cursors.Hand;
            label3.MouseEnter += (sender, e) => label3.Image = Resources.wechat_whitedelps;
            label3.MouseLeave += (sender, e) => label3.Image = Resources.wechat_whitedel;
            label3.Cursor = Cursors.Hand;
            List<string> templist;
            DisData(out templist);
            // The suggestions are filled once when the form opens, so later edits or deletions do
            // not change them.
            textBox6.AutoCompleteCustomSource.AddRange(templist.ToArray());
            textBox6.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            textBox6.AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// The order of the AddRange call sets each column's index. Column3 is the hidden third
        /// column holding Wxh, and the handler addresses columns by these positions.
        /// </summary>
        private void InitializeComponent()
        {
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.label3 = new Label();
            this.label18 = new Label();
            this.panel2 = new Panel();
            this.textBox6 = new TextBox();
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewLinkColumn();
            this.Column7 = new DataGridViewLinkColumn();
            this.Column8 = new DataGridViewLinkColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewLinkColumn();
            this.Column13 = new DataGridViewLinkColumn();
            this.Column10 = new DataGridViewLinkColumn();
            this.Column11 = new DataGridViewLinkColumn();
            this.Column12 = new DataGridViewLinkColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label18);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(0x500, 630);
            this.panel1.TabIndex = 10;
            this.label3.Font = new Font("微软雅黑", 12f);
            this.label3.ForeColor = Color.White;
            this.label3.Image = Resources.wechat_whitedel;
            this.label3.Location = new Point(0x226, 20);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x76, 30);
            this.label3.TabIndex = 0x22;
            this.label3.Text = "删除所有用户";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.Click += new EventHandler(this.label3_Click);
            this.label18.Font = new Font("微软雅黑", 12f);
            this.label18.ForeColor = Color.White;
            this.label18.Image = Resources.wechat_whitesearch;
            this.label18.Location = new Point(0x1bb, 20);
            this.label18.Name = "label18";
            this.label18.Size = new Size(0x4b, 30);
            this.label18.TabIndex = 0x1f;
            this.label18.Text = "搜索";
            this.label18.TextAlign = ContentAlignment.MiddleCenter;
            this.label18.Click += new EventHandler(this.label18_Click);
            this.panel2.BackgroundImage = Resources.wechat_frame;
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
            this.textBox6.KeyDown += new KeyEventHandler(this.textBox6_KeyDown);
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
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
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3, this.Column9, this.Column6, this.Column7, this.Column8, this.Column4, this.Column5, this.Column13, this.Column10, this.Column11, this.Column12 });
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
            this.dataGridView1.Size = new Size(0x4d6, 0x231);
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.Column1.HeaderText = "编号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.True;
            this.Column1.Width = 0x41;
            this.Column2.HeaderText = "微信号";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column3.HeaderText = "微信号";
            this.Column3.Name = "Column3";
            this.Column3.Visible = false;
            this.Column9.HeaderText = "昵称";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.Width = 180;
            this.Column6.HeaderText = "所属群";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.Resizable = DataGridViewTriState.True;
            this.Column6.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column7.HeaderText = "可用";
            this.Column7.Name = "Column7";
            this.Column7.Width = 0x41;
            this.Column8.HeaderText = "未确认";
            this.Column8.Name = "Column8";
            this.Column8.Width = 80;
            this.Column4.HeaderText = "已用积分";
            this.Column4.Name = "Column4";
            this.Column5.HeaderText = "已确认";
            this.Column5.Name = "Column5";
            this.Column5.Width = 80;
            this.Column13.HeaderText = "未确认订单";
            this.Column13.Name = "Column13";
            this.Column13.Width = 0x73;
            this.Column10.HeaderText = "订单后4位";
            this.Column10.Name = "Column10";
            this.Column11.HeaderText = "订单明细";
            this.Column11.Name = "Column11";
            this.Column12.HeaderText = "删除用户";
            this.Column12.Name = "Column12";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(0x500, 680);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "OrderUserForm";
            this.Text = "RemoveUserSettingForm";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Filters rows by showing or hiding them, with no reload. Text that is blank after
        /// trimming shows every row. Otherwise a row stays visible when its Uin, Wxh or nickname
        /// contains the text as typed. Contains is case-sensitive, and leading or trailing spaces
        /// in the text are part of the match.
        /// </summary>
        private void label18_Click(object sender, EventArgs e)
        {
            if (textBox6.Text.Trim() == string.Empty)
            {
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    this.dataGridView1.Rows[i].Visible = true;
                }
            }
            else
            {
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if (((dataGridView1.Rows[i].Cells[1].Value != null) && dataGridView1.Rows[i].Cells[1].Value.ToString().Contains(textBox6.Text)) || ((dataGridView1.Rows[i].Cells[2].Value != null) && dataGridView1.Rows[i].Cells[2].Value.ToString().Contains(textBox6.Text)) || ((dataGridView1.Rows[i].Cells[3].Value != null) && dataGridView1.Rows[i].Cells[3].Value.ToString().Contains(textBox6.Text)))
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

        private void label3_Click(object sender, EventArgs e)
        {
            // After confirmation the whole user table is cleared and the form closes instead of
            // emptying the grid.
            if (MessageBox.Show("确定要清空用户表?", "警告!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {
                MyWxDBClass.DelAllOrderUsers();
                MessageBox.Show("清空完成");
                this.Close();
            }
        }

        private void textBox6_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the same search as clicking the search label; label18_Click ignores its
            // arguments, so nulls are passed.
            if (e.KeyCode == Keys.Return)
            {
                label18_Click(null, null);
            }
        }
    }
}
