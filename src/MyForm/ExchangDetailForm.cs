/*
 * Shows every gift exchange record from MyWxDBClass.GetGiftExchange in a grid and lets the user
 * filter, search and mark records as redeemed. The constructor builds the controls, then fills the
 * grid, whose rows also supply the search box's autocomplete words. The filter buttons and the
 * search only switch row visibility and never reload data. The mark action collects the hidden
 * record ids of ticked rows and passes them to MyWxDBClass.EditGiftExchange. On success the form
 * closes, so the grid is never refreshed in place.
 */
using BRARITIA.bll;
using BRARITIA.MyUI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using static BRARITIA.bll.MyInfoClass;

namespace BRARITIA.MyForm
{
	public class ExchangDetailForm : Form
	{
		private CheckBox checkBox1;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn Column10;
		private DataGridViewTextBoxColumn Column2;
		private DataGridViewTextBoxColumn Column3;
		private DataGridViewTextBoxColumn Column4;
		private DataGridViewCheckBoxColumn Column5;
		private DataGridViewTextBoxColumn Column6;
		private DataGridViewTextBoxColumn Column7;
		private DataGridViewTextBoxColumn Column8;
		private DataGridViewTextBoxColumn Column9;
		private IContainer components;
		private DataGridView dataGridView1;
		private int GroupCount;
		private bool ismanage;
		private Label label1;
		private Label label18;
		private Label label2;
		private Label label3;
		private Label label4;
		private Panel panel1;
		private Panel panel2;
		private TextBox textBox6;
		private string GroupNicName = string.Empty;
		private string GroupRoomID = string.Empty;
		private string GroupUserName = string.Empty;

		public ExchangDetailForm()
		{
			// InitializeComponent must run first, because initialization hooks events on the
			// labels and fills dataGridView1 and textBox6, which it creates.
			InitializeComponent();
			initialization();
		}

		/// <summary>
		/// Ticks or unticks column 0 of every row, hidden rows included, so a later mark action
		/// also picks up rows the current filter hides.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBox1.Checked)
			{
				checkBox1.Text = "取消";
				for (int i = 0; i < dataGridView1.Rows.Count; i++)
					dataGridView1.Rows[i].Cells[0].Value = true;
			}
			else
			{
				checkBox1.Text = "全选";
				for (int i = 0; i < dataGridView1.Rows.Count; i++)
					dataGridView1.Rows[i].Cells[0].Value = false;
			}
		}

		private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				int columnIndex = e.ColumnIndex;
			}
		}

		/// <summary>
		/// Clears the grid and adds one row per record in the order returned. For each record it
		/// also appends three words (Uin, emoji-converted nickname, gift title) to templist. With 2
		/// records the list holds 6 words.
		/// </summary>
		private void DisData(out List<string> templist)
		{
			templist = new List<string>();

			List<GiftExchangeInfo> exchanges = new List<GiftExchangeInfo>();
			MyWxDBClass.GetGiftExchange(out exchanges);
			this.dataGridView1.Rows.Clear();
			for (int i = 0; i < exchanges.Count; i++)
			{
				// These words feed the search box's autocomplete and hold the same values that the
				// search compares against.
				templist.Add(exchanges[i].Uin);
				templist.Add(MyConvertClass.GetEmoji(exchanges[i].NicName));
				templist.Add(exchanges[i].GiftTitle);
				
				// The values map by position to the columns: 0 tick (false), 1 running number from
				// 1, 2 hidden Geid, 3 Uin, 4 hidden Uin copy, 5 nickname, 6 exchange time, 7 gift
				// title, 8 points, 9 state text.
				this.dataGridView1.Rows.Add(new object[] { 
					false, i + 1, exchanges[i].Geid, exchanges[i].Uin, exchanges[i].Uin, MyConvertClass.GetEmoji(exchanges[i].NicName), exchanges[i].ExchangeTime ,exchanges[i].GiftTitle
					, exchanges[i].Integral ,gettypestr( exchanges[i].State) });
				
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

		/// <summary>
		/// Maps a state code from 0 to 3 to the text shown in column 9; any other code gives an
		/// empty string. The filter buttons compare against these exact strings, so both places
		/// must change together.
		/// </summary>
		private string gettypestr(int state)
		{
			switch (state)
			{
				case 0:
					return "未知";

				case 1:
					return "已扣积分";

				case 2:
					return "完成兑换";
				case 3:
					return "失效";
			}
			return string.Empty;
		}

		private void initialization()
		{
			base.Icon = global::BRARITIA.Properties.Resources.logo;
			base.Text = "兑换详情";
			BRARITIA.MyUI.MySetFormClass.SetHead(this, this.Text);
			this.label18.MouseEnter += delegate
			{
				this.label18.Image = global::BRARITIA.Properties.Resources.wechat_whitesearchps;
			};
			this.label18.MouseLeave += delegate
			{
				this.label18.Image = global::BRARITIA.Properties.Resources.wechat_whitesearch;
			};
			this.label18.Cursor = Cursors.Hand;
			this.label1.MouseEnter += delegate
			{
				this.label1.Image = global::BRARITIA.Properties.Resources.wechat_whitesearchps;
			};
			this.label1.MouseLeave += delegate
			{
				this.label1.Image = global::BRARITIA.Properties.Resources.wechat_whitesearch;
			};
			this.label1.Cursor = Cursors.Hand;
			this.label3.MouseEnter += delegate
			{
				this.label3.Image = global::BRARITIA.Properties.Resources.wechat_whitedelps;
			};
			this.label3.MouseLeave += delegate
			{
				this.label3.Image = global::BRARITIA.Properties.Resources.wechat_whitedel;
			};
			this.label3.Cursor = Cursors.Hand;
			this.label2.MouseEnter += delegate
			{
				this.label2.Image = global::BRARITIA.Properties.Resources.wechat_whitedelps;
			};
			this.label2.MouseLeave += delegate
			{
				this.label2.Image = global::BRARITIA.Properties.Resources.wechat_whitedel;
			};
			this.label2.Cursor = Cursors.Hand;

			this.label4.MouseEnter += delegate
			{
				this.label4.Image = global::BRARITIA.Properties.Resources.wechat_setexporeps;
			};
			this.label4.MouseLeave += delegate
			{
				this.label4.Image = global::BRARITIA.Properties.Resources.wechat_setexpore;
			};
			this.label4.Cursor = Cursors.Hand;

			// Rows must be loaded before the autocomplete source is set, since the words come from
			// the same data.
			List<string> words = new List<string>();
			this.DisData(out words);
			this.textBox6.AutoCompleteCustomSource.AddRange(words.ToArray());
			this.textBox6.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			this.textBox6.AutoCompleteSource = AutoCompleteSource.CustomSource;
		}

		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			this.panel1 = new Panel();
			this.label4 = new Label();
			this.checkBox1 = new CheckBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.label3 = new Label();
			this.label18 = new Label();
			this.panel2 = new Panel();
			this.textBox6 = new TextBox();
			this.dataGridView1 = new DataGridView();
			this.Column5 = new DataGridViewCheckBoxColumn();
			this.Column1 = new DataGridViewTextBoxColumn();
			this.Column10 = new DataGridViewTextBoxColumn();
			this.Column2 = new DataGridViewTextBoxColumn();
			this.Column3 = new DataGridViewTextBoxColumn();
			this.Column9 = new DataGridViewTextBoxColumn();
			this.Column6 = new DataGridViewTextBoxColumn();
			this.Column4 = new DataGridViewTextBoxColumn();
			this.Column7 = new DataGridViewTextBoxColumn();
			this.Column8 = new DataGridViewTextBoxColumn();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((ISupportInitialize)this.dataGridView1).BeginInit();
			base.SuspendLayout();
			this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel1.BackColor = Color.WhiteSmoke;
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.checkBox1);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label18);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.dataGridView1);
			this.panel1.Location = new Point(0, 50);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(1020, 630);
			this.panel1.TabIndex = 10;
			this.label4.Font = new Font("微软雅黑", 12f);
			this.label4.ForeColor = Color.White;
			this.label4.Image = global::BRARITIA.Properties.Resources.wechat_setexpore;
			this.label4.Location = new Point(29, 588);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(182, 30);
			this.label4.TabIndex = 40;
			this.label4.Text = "标注为已兑换";
			this.label4.TextAlign = ContentAlignment.MiddleCenter;
			this.label4.Click += new EventHandler(this.label4_Click);
			this.checkBox1.AutoSize = true;
			this.checkBox1.FlatStyle = FlatStyle.Flat;
			this.checkBox1.Font = new Font("微软雅黑", 13f);
			this.checkBox1.Location = new Point(22, 63);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(62, 28);
			this.checkBox1.TabIndex = 39;
			this.checkBox1.Text = "全选";
			this.checkBox1.UseVisualStyleBackColor = true;
			this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
			this.label2.Font = new Font("微软雅黑", 12f);
			this.label2.ForeColor = Color.White;
			this.label2.Image = global::BRARITIA.Properties.Resources.wechat_whitedel;
			this.label2.Location = new Point(768, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(118, 30);
			this.label2.TabIndex = 36;
			this.label2.Text = "已兑换";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			this.label2.Click += new EventHandler(this.label2_Click);
			this.label1.Font = new Font("微软雅黑", 12f);
			this.label1.ForeColor = Color.White;
			this.label1.Image = global::BRARITIA.Properties.Resources.wechat_whitesearch;
			this.label1.Location = new Point(537, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(75, 30);
			this.label1.TabIndex = 35;
			this.label1.Text = "全部";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.label1.Click += new EventHandler(this.label1_Click);
			this.label3.Font = new Font("微软雅黑", 12f);
			this.label3.ForeColor = Color.White;
			this.label3.Image = global::BRARITIA.Properties.Resources.wechat_whitedel;
			this.label3.Location = new Point(631, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(118, 30);
			this.label3.TabIndex = 34;
			this.label3.Text = "已扣积分";
			this.label3.TextAlign = ContentAlignment.MiddleCenter;
			this.label3.Click += new EventHandler(this.label3_Click);
			this.label18.Font = new Font("微软雅黑", 12f);
			this.label18.ForeColor = Color.White;
			this.label18.Image = global::BRARITIA.Properties.Resources.wechat_whitesearch;
			this.label18.Location = new Point(443, 20);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(75, 30);
			this.label18.TabIndex = 0x1f;
			this.label18.Text = "搜索";
			this.label18.TextAlign = ContentAlignment.MiddleCenter;
			this.label18.Click += new EventHandler(this.label18_Click);
			this.panel2.BackgroundImage = global::BRARITIA.Properties.Resources.wechat_frame;
			this.panel2.Controls.Add(this.textBox6);
			this.panel2.Location = new Point(22, 21);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(400, 30);
			this.panel2.TabIndex = 4;
			this.textBox6.BorderStyle = BorderStyle.None;
			this.textBox6.Font = new Font("微软雅黑", 11f);
			this.textBox6.ForeColor = Color.FromArgb(108, 108, 108);
			this.textBox6.Location = new Point(11, 5);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(380, 20);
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
			this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { this.Column5, this.Column1, this.Column10, this.Column2, this.Column3, this.Column9, this.Column6, this.Column4, this.Column7, this.Column8 });
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
			dataGridViewCellStyle2.Font = new Font("微软雅黑", 12f);
			dataGridViewCellStyle2.ForeColor = Color.FromArgb(49, 49, 49);
			dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(196, 227, 250);
			dataGridViewCellStyle2.SelectionForeColor = Color.Black;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridView1.EnableHeadersVisualStyles = false;
			this.dataGridView1.Location = new Point(22, 0x39);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.RowHeadersVisible = false;
			dataGridViewCellStyle3.Font = new Font("微软雅黑", 12f);
			this.dataGridView1.RowsDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridView1.RowTemplate.Height = 40;
			this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridView1.Size = new System.Drawing.Size(0x3da, 0x204);
			this.dataGridView1.TabIndex = 0x26;
			this.Column5.FlatStyle = FlatStyle.Flat;
			this.Column5.HeaderText = "";
			this.Column5.Name = "Column5";
			this.Column5.Resizable = DataGridViewTriState.False;
			this.Column5.Width = 60;
			this.Column1.HeaderText = "编号";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Resizable = DataGridViewTriState.True;
			this.Column1.Width = 65;
			this.Column10.HeaderText = "id";
			this.Column10.Name = "Column10";
			this.Column10.Visible = false;
			this.Column2.HeaderText = "微信号";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column3.HeaderText = "微信号";
			this.Column3.Name = "Column3";
			this.Column3.Visible = false;
			this.Column9.HeaderText = "昵称";
			this.Column9.Name = "Column9";
			this.Column9.ReadOnly = true;
			this.Column9.Width = 150;
			this.Column6.FillWeight = 110f;
			this.Column6.HeaderText = "兑换时间";
			this.Column6.Name = "Column6";
			this.Column6.ReadOnly = true;
			this.Column6.Width = 150;
			this.Column4.FillWeight = 120f;
			this.Column4.HeaderText = "礼品";
			this.Column4.Name = "Column4";
			this.Column4.Width = 250;
			this.Column7.HeaderText = "消耗积分";
			this.Column7.Name = "Column7";
			this.Column8.HeaderText = "状态";
			this.Column8.Name = "Column8";
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			base.ClientSize = new System.Drawing.Size(0x3fc, 680);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.Name = "ExchangDetailForm";
			this.Text = "RemoveUserSettingForm";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((ISupportInitialize)this.dataGridView1).EndInit();
			base.ResumeLayout(false);
		}

		/// <summary>
		/// Shows all rows and undoes any filter or search.
		/// </summary>
		private void label1_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
				this.dataGridView1.Rows[i].Visible = true;
		}

		/// <summary>
		/// An empty or whitespace-only box shows all rows. Otherwise each row is shown or hidden by
		/// an ordinal, case-sensitive Contains on the untrimmed text.
		/// </summary>
		private void label18_Click(object sender, EventArgs e)
		{
			if (this.textBox6.Text.Trim() == string.Empty)
			{
				for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
					this.dataGridView1.Rows[i].Visible = true;
			}
			else
			{
				for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
				{
					// Compares against the Uin cell, the nickname cell and the gift title cell; a
					// row with any match stays visible.
					if (((this.dataGridView1.Rows[i].Cells[3].Value != null) && this.dataGridView1.Rows[i].Cells[3].Value.ToString().Contains(this.textBox6.Text)) || (((this.dataGridView1.Rows[i].Cells[4].Value != null) && this.dataGridView1.Rows[i].Cells[5].Value.ToString().Contains(this.textBox6.Text)) || ((this.dataGridView1.Rows[i].Cells[7].Value != null) && this.dataGridView1.Rows[i].Cells[7].Value.ToString().Contains(this.textBox6.Text))))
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

		/// <summary>
		/// Keeps only rows whose state text is the one gettypestr returns for code 2.
		/// </summary>
		private void label2_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
				if (this.dataGridView1.Rows[i].Cells[9].Value.ToString() == "完成兑换")
					this.dataGridView1.Rows[i].Visible = true;
				else
					this.dataGridView1.Rows[i].Visible = false;
		}
		/// <summary>
		/// Keeps only rows whose state text is the one gettypestr returns for code 1.
		/// </summary>
		private void label3_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
				if (this.dataGridView1.Rows[i].Cells[9].Value.ToString() == "已扣积分")
					this.dataGridView1.Rows[i].Visible = true;
				else
					this.dataGridView1.Rows[i].Visible = false;
		}

		private void label4_Click(object sender, EventArgs e)
		{
			// Commits a checkbox edit still in progress, so the last tick the user clicked shows
			// up in Cells[0].Value.
			dataGridView1.EndEdit();
			List<string> templist = new List<string>();
			for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
			{
				// Every row was added with a bool in column 0, so the cast has a value to read.
				if ((bool)this.dataGridView1.Rows[i].Cells[0].Value)
				{
					// Collects the hidden Geid from column 2 as the identifier for each ticked
					// row.
					templist.Add(this.dataGridView1.Rows[i].Cells[2].Value.ToString());
				}

			}
			// With no ticked rows, nothing is sent and no message is shown.
			if (templist.Count >= 1)
			{
				if (MyWxDBClass.EditGiftExchange(templist))
				{
					MessageBox.Show("修改成功!数据已更新!请重新打开本窗口!");
					Close();
				}
				else
				{
					MessageBox.Show("修改失败!");
				}
			}
		}

		/// <summary>
		/// Enter runs the same search as the search button.
		/// </summary>
		private void textBox6_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				this.label18_Click(null, null);
			}
		}
	}
}
