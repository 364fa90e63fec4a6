/*
 * Lists the account's chat groups in a grid and lets the user tick which ones to monitor, open
 * per-group settings and messages, and reach the removal, command, whitelist and blacklist
 * dialogs. The grid is filled by UpDateGroup_, reached through the static UpdateGroup delegate,
 * which copies MainForm.wx.GroupList under a lock, refreshes rows matched by the hidden username
 * column and appends groups not yet shown. The start/stop label checks that every ticked group is
 * synced, then flips MainForm.IsMonitoring and rebuilds MainForm.MonitorList from the ticked rows.
 * A background thread started by the constructor polls the server once a minute and exits the
 * application when PostBySafe reports the 在别处使用登录此账号 result.
 */
using BRARITIA.bll;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    public class GroupForm: Form
    {
        private CheckBox checkBox1;
        private DataGridViewCheckBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewLinkColumn Column6;
        private DataGridViewLinkColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private IContainer components;
        private ContextMenuStrip contextMenuStrip2;
        private DataGridView dataGridView1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private ToolStripMenuItem toolStripMenuItem1;

        /// <summary>
        /// Underlined font shared by every status cell in column 8, set on both the normal and the
        /// needs-sync status.
        /// </summary>
        private Font font = new Font("微软雅黑", 12F, FontStyle.Underline);

        /// <summary>
        /// When true, UpDateGroup_ leaves the grid alone, and a refresh already running returns
        /// before its next row or next new group.
        /// </summary>
        public bool Stop = false;

        public delegate void ShowMessage_(string str);
        /// <summary>
        /// Static, so each constructed GroupForm overwrites it and calls reach the most recent
        /// instance; the watchdog thread calls it from off the UI thread.
        /// </summary>
        public static ShowMessage_ ShowMessage = null;


        /// <summary>
        /// Assigned at the end of initialization; clicks on the status column call it.
        /// </summary>
        private BRARITIA.bll.MyDelegateClass.DelegateSendTxt ShowMsg = null;

        public GroupForm()
        {
            InitializeComponent();
            this.initialization();
            ShowMessage = new ShowMessage_(this.ShowMessage__);



            // Watchdog loop: it waits a minute before each check, so the first check happens a
            // minute after construction. IsBackground lets the process end without stopping this
            // thread.
            new Thread(delegate ()
            {
                var api = new API_New();//检查是否被挤下线
                // Counts down consecutive 非法请求 results. Trace: from 10, eleven failures bring it
                // to -1 and the twelfth logs the network warning and resets to 10, so the warning
                // appears about every twelve minutes while failures continue.
                int count = 10;
                while (true)
                {
                    System.Threading.Thread.Sleep(60 * 1000);
                    // While this setting is true the minute passes with no request and the counter
                    // is left as it was.
                    if (Properties.Settings.Default.ISldtui)
                    {
                        continue;
                    }


                    if (api.PostBySafe() == API_New.SafeType.非法请求)
                    {
                        if (count < 0)
                        {
                            count = 10;
                            bll.ShowLog.Show("网络有问题...连不上服务器...", Color.DarkOrange);
                        }
                        else
                        {
                            count--;
                        }
                    }
                    else
                    {
                        // This branch sends a second PostBySafe request and tests that response,
                        // not the one tested above; any result other than the logout one resets
                        // the failure counter.
                        if (api.PostBySafe() == API_New.SafeType.在别处使用登录此账号)
                        {
                            ShowMessage("您已被挤下线!请务必保管好自己的帐号!");
                            // Application.Exit returns after closing forms, so break is what ends
                            // the loop on this thread.
                            Application.Exit();
                            break;
                        }
                        count = 10;
                    }
                }
            })
            {
                IsBackground = true
            }.Start();
        }

        /// <summary>
        /// Sets the tick cell of every row to the box's state and swaps its caption. It does not
        /// check IsMonitoring; label1_Click disables the box while monitoring instead.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox1.Checked)
            {
                this.checkBox1.Text = "取消";
                for (int index = 0; index < this.dataGridView1.Rows.Count; index++)
                {
                    this.dataGridView1.Rows[index].Cells[0].Value = true;
                }
            }
            else
            {
                this.checkBox1.Text = "全选";
                for (int index = 0; index < this.dataGridView1.Rows.Count; index++)
                {
                    this.dataGridView1.Rows[index].Cells[0].Value = false;
                }
            }
        }

        /// <summary>
        /// Column indexes follow the order set in InitializeComponent: 0 tick box, 2 hidden
        /// username, 6 settings link, 7 join-message link, 8 status. Header clicks (row -1) are
        /// ignored.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (e.ColumnIndex == 0)
                {
                    // MonitorList is built only when monitoring starts, so ticks are locked while
                    // it runs.
                    if (MainForm.IsMonitoring)
                    {
                        MessageBox.Show("请先停止监控再操作...");
                    }
                    else
                    {
                        // Column 0 is read-only, so the grid never toggles the box itself and the
                        // value is flipped here; the cast expects a bool, which rows added by
                        // UpDateGroup_ start with.
                        this.dataGridView1.EndEdit();
                        this.dataGridView1.Rows[e.RowIndex].Cells[0].Value = !(bool)this.dataGridView1.Rows[e.RowIndex].Cells[0].Value;
                        this.dataGridView1.EndEdit();
                    }
                }
                else
                {
                    string userName;
                    string chatRoomId;
                    if (e.ColumnIndex == 6)
                    {
                        bool hasUin = false;
                        // The hidden column 2 holds the username that keys every MyFindClass
                        // lookup.
                        userName = this.dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
                        if (!string.IsNullOrEmpty(userName))
                        {
                            chatRoomId = MyFindClass.Group_UserNameToChatroomID(userName);
                            int memberCount = MyFindClass.Group_UserNameToCount(userName);
                            hasUin = MyFindClass.HaveUin(userName);
                            // Settings need both a chatroom ID and HaveUin to be true; the
                            // join-message editor in column 7 needs only the chatroom ID.
                            if (!string.IsNullOrEmpty(chatRoomId) && hasUin)
                            {
                                new GroupSetting(MyFindClass.Group_UserNameToNicName(userName), userName, chatRoomId, memberCount)
                                {
                                    StartPosition = FormStartPosition.CenterParent
                                }.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show("请先同步后再操作...");
                            }
                        }
                    }
                    else if (e.ColumnIndex == 7)
                    {
                        userName = this.dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
                        if (!string.IsNullOrEmpty(userName))
                        {
                            chatRoomId = MyFindClass.Group_UserNameToChatroomID(userName);
                            if (!string.IsNullOrEmpty(chatRoomId))
                            {
                                new J_EditReplySetting(userName, chatRoomId)
                                {
                                    StartPosition = FormStartPosition.CenterParent
                                }.ShowDialog();
                            }
                            else
                            {
                                MessageBox.Show("请先同步后再操作...");
                            }
                        }
                    }
                    else if (e.ColumnIndex == 8)
                    {
                        // Shows the stored msg20 text in a MsgForm through ShowMsg_.
                        ShowMsg(Properties.Settings.Default.msg20);
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void initialization()
        {
            // Publishes this instance's refresh through the static delegate so other code can
            // trigger a grid update.
            GroupForm.UpdateGroup = this.UpDateGroup_;

            //开启停止监控
            this.label1.MouseEnter += delegate
            {
                this.label1.Image = BRARITIA.Properties.Resources.wechat_greenps;
            };
            this.label1.MouseLeave += delegate
            {
                this.label1.Image = BRARITIA.Properties.Resources.wechat_green;
            };
            this.label1.Cursor = Cursors.Hand;
            //踢人
            this.label2.MouseEnter += delegate
            {
                this.label2.Image = BRARITIA.Properties.Resources.wechat_pinkps;
            };
            this.label2.MouseLeave += delegate
            {
                this.label2.Image = BRARITIA.Properties.Resources.wechat_pink;
            };
            this.label2.Cursor = Cursors.Hand;
            //手机指令
            this.label3.MouseEnter += delegate
            {
                this.label3.Image = BRARITIA.Properties.Resources.wechat_blueps;
            };
            this.label3.MouseLeave += delegate
            {
                this.label3.Image = BRARITIA.Properties.Resources.wechat_blue;
            };
            this.label3.Cursor = Cursors.Hand;
            //查看白名单
            this.label4.MouseEnter += delegate
            {
                this.label4.Image = BRARITIA.Properties.Resources.wechat_whiteps;
            };
            this.label4.MouseLeave += delegate
            {
                this.label4.Image = BRARITIA.Properties.Resources.wechat_white;
            };
            this.label4.Cursor = Cursors.Hand;
            //查看黑名单
            this.label5.MouseEnter += delegate
            {
                this.label5.Image = BRARITIA.Properties.Resources.wechat_blackps;
            };
            this.label5.MouseLeave += delegate
            {
                this.label5.Image = BRARITIA.Properties.Resources.wechat_black;
            };
            this.label5.Cursor = Cursors.Hand;

            //全选
            this.checkBox1.CheckedChanged += delegate
            {
                if (this.checkBox1.Checked)
                {
                    for (int index = 0; index < this.dataGridView1.Rows.Count; index++)
                    {
                        this.dataGridView1.Rows[index].Cells[0].Value = true;
                    }
                    this.checkBox1.Text = "取消";
                }
                else
                {
                    for (int index = 0; index < this.dataGridView1.Rows.Count; index++)
                    {
                        this.dataGridView1.Rows[index].Cells[0].Value = false;
                    }
                    this.checkBox1.Text = "全选";
                }
            };

            //右键菜单
            this.dataGridView1.CellMouseDown += delegate (object sender, DataGridViewCellMouseEventArgs e)
            {
                // Right-click selects the row, opens the menu and remembers the row's username for
                // toolStripMenuItem1_Click.
                if (e.Button == MouseButtons.Right && e.RowIndex >= 0)
                {
                    this.dataGridView1.Rows[e.RowIndex].Selected = true;
                    // Show returns at once, so SelectGroupUserName is stored below before any menu
                    // item can be clicked.
                    this.contextMenuStrip2.Show(Control.MousePosition);
                    this.SelectGroupUserName = this.dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
                }
            };

            //双击发消息
            this.dataGridView1.CellDoubleClick += delegate (object sender, DataGridViewCellEventArgs e)
            {
                // Double-click takes the same path as the context menu: it stores the username,
                // then opens ReplyForm for it.
                if (e.RowIndex >= 0)
                {
                    this.dataGridView1.Rows[e.RowIndex].Selected = true;
                    this.SelectGroupUserName = this.dataGridView1.Rows[e.RowIndex].Cells[2].Value.ToString();
                    string select = this.SelectGroupUserName;
                    if (!string.IsNullOrEmpty(select))
                    {
                        new ReplyForm(select, string.Empty)
                        {
                            StartPosition = FormStartPosition.CenterParent
                        }.ShowDialog();
                    }
                }
            };

            ShowMsg = new bll.MyDelegateClass.DelegateSendTxt(this.ShowMsg_);
        }

        /// <summary>
        /// Columns are added as Column1, Column2, Column9, Column3, Column4, Column5, Column6,
        /// Column7, Column8, giving indexes 0 tick, 1 chatroom ID, 2 username (hidden), 3 name, 4
        /// member count, 5 manager flag (hidden), 6 settings, 7 join message, 8 status; every
        /// Cells[n] index in this class depends on that order.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupForm));
            this.dataGridView1 = new DataGridView();
            this.Column1 = new DataGridViewCheckBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewLinkColumn();
            this.Column7 = new DataGridViewLinkColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.checkBox1 = new CheckBox();
            this.contextMenuStrip2 = new ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.contextMenuStrip2.SuspendLayout();
            base.SuspendLayout();
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            dataGridView1.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            this.dataGridView1.BackgroundColor = Color.WhiteSmoke;
            this.dataGridView1.BorderStyle = BorderStyle.None;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 13F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 40;
            this.dataGridView1.Columns.AddRange(this.Column1, this.Column2, this.Column9, this.Column3, this.Column4, this.Column5, this.Column6, this.Column7, this.Column8);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 12F);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(49, 49, 49);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0xc4, 0xe3, 250);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new Font("微软雅黑", 12F);
            this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView1.RowTemplate.Height = 40;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(865, 400);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellClick += new DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.Column1.FlatStyle = FlatStyle.Flat;
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.True;
            this.Column1.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column1.Width = 60;
            this.Column2.HeaderText = "群ID";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column9.HeaderText = "username";
            this.Column9.Name = "Column9";
            this.Column9.Visible = false;
            this.Column3.HeaderText = "群名";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 300;
            this.Column4.HeaderText = "群人数";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Width = 80;
            this.Column5.HeaderText = "群主";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Visible = false;
            this.Column5.Width = 80;
            this.Column6.HeaderText = "设置";
            this.Column6.LinkColor = Color.FromArgb(49, 49, 49);
            this.Column6.Name = "Column6";
            this.Column6.Resizable = DataGridViewTriState.True;
            this.Column6.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column6.Width = 80;
            this.Column7.HeaderText = "进群发消息";
            this.Column7.LinkColor = Color.FromArgb(49, 49, 49);
            this.Column7.Name = "Column7";
            this.Column7.Resizable = DataGridViewTriState.True;
            this.Column7.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Column7.Width = 120;
            this.Column8.HeaderText = "状态";
            this.Column8.Name = "Column8";
            this.Column8.Resizable = DataGridViewTriState.True;

            this.label1.Font = new Font("微软雅黑", 12F);
            this.label1.ForeColor = Color.White;
            this.label1.Image = BRARITIA.Properties.Resources.wechat_green;
            this.label1.Location = new Point(30, 405);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 40);
            this.label1.TabIndex = 3;
            this.label1.Text = "开始监控";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Click += new EventHandler(this.label1_Click);

            this.label2.Font = new Font("微软雅黑", 12F);
            this.label2.ForeColor = Color.White;
            this.label2.Image = (Image)resources.GetObject("label2.Image");
            this.label2.Location = new Point(0xaf, 0x195);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 40);
            this.label2.TabIndex = 4;
            this.label2.Text = "踢人设置";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label2.Click += new EventHandler(this.label2_Click);

            this.label3.Font = new Font("微软雅黑", 12F);
            this.label3.ForeColor = Color.White;
            this.label3.Image = (Image)resources.GetObject("label3.Image");
            this.label3.Location = new Point(320, 0x195);
            this.label3.Name = "label3";
            label3.Size = new Size(100, 40);
            this.label3.TabIndex = 5;
            this.label3.Text = "手机指令";
            this.label3.TextAlign = ContentAlignment.MiddleCenter;
            this.label3.Click += new EventHandler(this.label3_Click);

            this.label4.Font = new Font("微软雅黑", 12F);
            this.label4.ForeColor = Color.White;
            this.label4.Image = (Image)resources.GetObject("label4.Image");
            this.label4.Location = new Point(0x1d1, 0x195);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x76, 40);
            this.label4.TabIndex = 6;
            this.label4.Text = "查看白名单";
            this.label4.TextAlign = ContentAlignment.MiddleCenter;
            this.label4.Click += new EventHandler(this.label4_Click);

            this.label5.Font = new Font("微软雅黑", 12F);
            this.label5.ForeColor = Color.White;
            this.label5.Image = (Image)resources.GetObject("label5.Image");
            this.label5.Location = new Point(0x274, 0x195);
            this.label5.Name = "label5";
            this.label5.Size = new Size(0x76, 40);
            this.label5.TabIndex = 7;
            this.label5.Text = "查看黑名单";
            this.label5.TextAlign = ContentAlignment.MiddleCenter;
            this.label5.Click += new EventHandler(this.label5_Click);

            this.checkBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.checkBox1.AutoSize = true;
            this.checkBox1.FlatStyle = FlatStyle.Flat;
            this.checkBox1.Font = new Font("微软雅黑", 13F);
            this.checkBox1.Location = new Point(4, 5);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(0x3e, 0x1c);
            this.checkBox1.TabIndex = 8;
            this.checkBox1.Text = "全选";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);

            this.contextMenuStrip2.Font = new Font("微软雅黑", 12F);
            this.contextMenuStrip2.Items.AddRange(new ToolStripItem[] { this.toolStripMenuItem1 });
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new Size(0x99, 0x34);

            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(0x98, 0x1a);
            this.toolStripMenuItem1.Text = "发送消息";
            this.toolStripMenuItem1.Click += new EventHandler(this.toolStripMenuItem1_Click);

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            base.ClientSize = new Size(865, 450);
            base.Controls.Add(this.checkBox1);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.dataGridView1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "GroupForm";
            this.Text = "GroupForm";
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.contextMenuStrip2.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Toggles monitoring. Before starting, every checked group must be synced; the
        /// first one that is not aborts with a message and leaves the state as it was.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            // Commits any pending cell edit so the tick values read below are current.
            this.dataGridView1.EndEdit();
            for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
            {
                // The sync check runs only when starting; stopping skips it because IsMonitoring
                // is already true.
                if (!MainForm.IsMonitoring && (bool)this.dataGridView1.Rows[i].Cells[0].Value)
                {
                    string userName = this.dataGridView1.Rows[i].Cells[2].Value.ToString();
                    if (!MyFindClass.HaveUin(userName))
                    {
                        // Column 3 holds the display name used in the message.
                        MessageBox.Show(this.dataGridView1.Rows[i].Cells[3].Value.ToString() + "--群未同步,不能开启监控!");
                        return;
                    }
                }
            }
            MainForm.IsMonitoring = !MainForm.IsMonitoring;
            // The select-all box is disabled while monitoring and enabled again on stop.
            this.checkBox1.Enabled = !MainForm.IsMonitoring;
            if (MainForm.IsMonitoring)
            {
                label1.Text = "停止监控";
                if (this.dataGridView1.Rows.Count > 0)
                {
                    this.dataGridView1.CurrentCell = this.dataGridView1.Rows[0].Cells[0];
                }
                // Sorting the tick column descending moves ticked rows to the top.
                this.dataGridView1.Sort(this.dataGridView1.Columns[0], ListSortDirection.Descending);
                this.dataGridView1.Columns[0].ReadOnly = true;
                // The list is rebuilt from scratch each start, holding the username of each ticked
                // row.
                MainForm.MonitorList.Clear();
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    if ((bool)this.dataGridView1.Rows[i].Cells[0].Value)
                    {
                        MainForm.MonitorList.Add(this.dataGridView1.Rows[i].Cells[2].Value.ToString());
                        // Logs one entry per monitored group, passing the username as the last
                        // argument.
                        ShowLog.Show(bll.MyConvertClass.GetEmoji(this.dataGridView1.Rows[i].Cells[3].Value.ToString()) + "监控中...", Color.Green, dataGridView1.Rows[i].Cells[2].Value.ToString());
                    }
                }
            }
            else
            {
                // Stopping empties the list; the tick column stays read-only because CellClick
                // handles ticking.
                MainForm.MonitorList.Clear();
                label1.Text = "开始监控";
                this.dataGridView1.Columns[0].ReadOnly = true;
            }
        }
        /// <summary>
        /// Each action label opens its dialog modally, centred on this form.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            new RemoveUserSettingForm()
            {
                StartPosition = FormStartPosition.CenterParent
            }.ShowDialog();
        }
        private void label3_Click(object sender, EventArgs e)
        {
            new CommandSetting()
            {
                StartPosition = FormStartPosition.CenterParent
            }.ShowDialog();
        }
        private void label4_Click(object sender, EventArgs e)
        {
            new WhiteListSetting()
            {
                StartPosition = FormStartPosition.CenterParent
            }.ShowDialog();
        }
        private void label5_Click(object sender, EventArgs e)
        {
            new BlackListSetting()
            {
                StartPosition = FormStartPosition.CenterParent
            }.ShowDialog();
        }
        /// <summary>
        /// Called from the watchdog thread; when off the UI thread it re-enters through the static
        /// ShowMessage delegate on the UI thread, where the message box is shown.
        /// </summary>
        private void ShowMessage__(string str)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(ShowMessage, str);
            }
            else
            {
                MessageBox.Show(str);
            }
        }
        /// <summary>
        /// Same marshaling as ShowMessage__, but shows a 350 by 250 MsgForm dialog instead of a
        /// message box.
        /// </summary>
        private void ShowMsg_(string str)
        {
            if (base.InvokeRequired)
            {
                base.Invoke(ShowMsg, str);
            }
            else
            {
                new MsgForm("提示", str, false, 350, 250)
                {
                    StartPosition = FormStartPosition.CenterParent
                }
                .ShowDialog();
            }
        }

        /// <summary>
        /// Username of the last right-clicked or double-clicked row; empty means no row has been
        /// chosen, and the menu action then does nothing.
        /// </summary>
        private string SelectGroupUserName = string.Empty;

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string select = this.SelectGroupUserName;
            if (!string.IsNullOrEmpty(select))
            {
                new ReplyForm(select, string.Empty)
                {
                    StartPosition = FormStartPosition.CenterParent
                }.ShowDialog();
            }
        }
        /// <summary>
        /// Points at the most recently constructed GroupForm's UpDateGroup_ after its
        /// initialization.
        /// </summary>
        public static MyDelegateClass.DelegateSendNull UpdateGroup;

        /// <summary>
        /// Merges the shared group list into the grid. Example: grid rows A and B, list holds B and
        /// C: B's row is refreshed, C is appended as a new unticked row, and A's row stays as it
        /// was.
        /// </summary>
        private void UpDateGroup_()
        {
            if (!Stop)
            {
                if (this.dataGridView1.InvokeRequired)
                {
                    // Invokes the static delegate, which re-runs this method on the UI thread.
                    base.Invoke(UpdateGroup);
                }
                else
                {
                    // Stop is checked again because it may have been set while the call was being
                    // marshaled.
                    if (!Stop)
                    {
                        List<bll.MyInfoClass.wxGroupInfo> NewGroup = new List<bll.MyInfoClass.wxGroupInfo>();
                        // The list is cloned under its lock so the grid work below runs on a
                        // private copy and does not hold the lock.
                        lock (MainForm.wx.GroupList)
                        {
                            NewGroup = MyConvertClass.Clone(MainForm.wx.GroupList);
                        }

                        bll.MyInfoClass.wxGroupInfo findgroup = new bll.MyInfoClass.wxGroupInfo();
                        bool Is同步 = false;
                        for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                        {
                            if (Stop) return;
                            if (this.dataGridView1.Rows[i].Cells[2].Value != null)
                            {
                                //寻找群
                                findgroup = NewGroup.Find(wxg => wxg.UserName == this.dataGridView1.Rows[i].Cells[2].Value.ToString());
                                if (findgroup != null)
                                {
                                    //更新表格群列表
                                    this.dataGridView1.Rows[i].Cells[1].Value = findgroup.ChatRoomID;
                                    this.dataGridView1.Rows[i].Cells[3].Value = MyConvertClass.ReplaceEmojiBq(findgroup.NickName, 999, 0);
                                    // A group with no member list shows 0 members.
                                    this.dataGridView1.Rows[i].Cells[4].Value = findgroup.MemberList == null ? 0 : findgroup.MemberList.Count;
                                    // Status is normal only when the group is synced and has a
                                    // chatroom ID; otherwise it shows the needs-sync text in red.
                                    if (findgroup.IsSync && !string.IsNullOrEmpty(findgroup.ChatRoomID))
                                    {
                                        this.dataGridView1.Rows[i].Cells[8].Style.Font = font;
                                        this.dataGridView1.Rows[i].Cells[8].Style.ForeColor = Color.FromArgb(49, 49, 49);
                                        this.dataGridView1.Rows[i].Cells[8].Value = "正常";
                                    }
                                    else
                                    {
                                        this.dataGridView1.Rows[i].Cells[8].Style.Font = font;
                                        this.dataGridView1.Rows[i].Cells[8].Style.ForeColor = Color.Red;
                                        this.dataGridView1.Rows[i].Cells[8].Value = "需要同步";
                                    }

                                    //删除找到的群
                                    NewGroup.Remove(findgroup);
                                }
                            }
                        }
                        if (NewGroup.Count > 0)
                        {

                            foreach (var item in NewGroup.ToArray())
                            {
                                if (Stop) return;
                                // Unmatched groups with an empty nickname get no row on this pass.
                                if (!string.IsNullOrEmpty(item.NickName))
                                {
                                    //插入新群
                                    Is同步 = item.IsSync;
                                    // Values follow the column order from InitializeComponent,
                                    // starting with an unticked box.
                                    object[] rowValues = new object[]
                                    {
                                        false,
                                        item.ChatRoomID,
                                        item.UserName,
                                         MyConvertClass.ReplaceEmojiBq(item.NickName, 999, 0),
                                         item.MemberList == null ? 0 : item.MemberList.Count,
                                        item.IsManager ? "是" : "否",
                                        "设置","编辑内容",
                                        Is同步 && !string.IsNullOrEmpty(item.ChatRoomID) ? "正常" : "需要同步"
                                    };
                                    this.dataGridView1.Rows.Add(rowValues);

                                    // A new row's status style is set after Rows.Add, since the
                                    // row only exists once added, and it is the last row.
                                    if (Is同步 && !string.IsNullOrEmpty(item.ChatRoomID))
                                    {
                                        this.dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[8].Style.Font = font;
                                        this.dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[8].Style.ForeColor = Color.FromArgb(49, 49, 49);
                                    }
                                    else
                                    {
                                        this.dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[8].Style.Font = font;
                                        this.dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[8].Style.ForeColor = Color.Red;
                                    }
                                }
                            }
                        }

                        // Empties the copy, including skipped groups without a nickname.
                        NewGroup.Clear();
                    }
                }
            }



        }
    }
}
