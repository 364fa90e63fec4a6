/*
 * Fills a read-only grid, newest first, with rows from wx_order_tb filtered by the condition
 * passed to the constructor. The query runs once during construction. Each row becomes one grid
 * line with a running number, a local time string, a readable state name, and nicknames passed
 * through MyConvertClass.GetEmoji.
 */
using BRARITIA.bll;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 订单明细: sqlWhere 选出的 wx_order_tb 行
    /// </summary>
    public class OrderDetailForm : Form
    {
        private DataGridView dataGridView1;
        private Panel panel1;
        private string SqlWhere = string.Empty;

        public OrderDetailForm(string sqlWhere)
        {
            // This must be stored before initialization, because the query built there inserts the
            // text as the whole where clause; it therefore has to be a complete SQL condition.
            this.SqlWhere = sqlWhere;
            InitializeComponent();
            initialization();
        }

        private void initialization()
        {
            base.Icon = Properties.Resources.logo;
            base.Text = "订单明细";
            MyUI.MySetFormClass.SetHead(this, this.Text);
            DataTable table = MyWxDBClass.SqlDataTable("select wo_createtime,wo_ordernum,wo_title,wo_state,wo_price,wo_yj,wo_integral,wo_wg_nic,wo_wu_nic from wx_order_tb where " + this.SqlWhere + " order by wo_createtime desc");
            if (table == null)
                return;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = table.Rows[i];
                long time;
                // wo_createtime is read as Unix seconds. If it does not parse, time stays 0 and
                // the row shows 1970-01-01 00:00:00 UTC in local time. A value of 86400 shows
                // 1970-01-02 00:00:00 UTC converted to local time.
                long.TryParse(row["wo_createtime"].ToString(), out time);
                this.dataGridView1.Rows.Add(new object[] { i + 1, new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(time).ToLocalTime().ToString("yyyy-MM-dd HH:mm:ss"),
                    row["wo_ordernum"], row["wo_title"], StateText(row["wo_state"].ToString()), row["wo_price"], row["wo_yj"], row["wo_integral"],
                    MyConvertClass.GetEmoji(row["wo_wg_nic"].ToString()), MyConvertClass.GetEmoji(row["wo_wu_nic"].ToString()) });
            }
        }

        /// <summary>
        /// 付款12 结算3 失效13 成功14
        /// </summary>
        private static string StateText(string state)
        {
            switch (state)
            {
                case "12":
                    return "已付款";
                case "3":
                    return "已结算";
                case "13":
                    return "已失效";
                case "14":
                    return "成功";
            }
            // Any other code, such as "5", is shown as its raw value.
            return state;
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.dataGridView1 = new DataGridView();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(1100, 550);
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
            dataGridViewCellStyle1.Font = new Font("微软雅黑", 12f);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeight = 40;
            string[] headers = { "编号", "创建时间", "订单号", "商品标题", "状态", "付款金额", "佣金", "积分", "绑定群", "绑定人" };
            int[] widths = { 60, 170, 170, 250, 80, 90, 70, 60, 150, 150 };
            for (int i = 0; i < headers.Length; i++)
                this.dataGridView1.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = headers[i], Name = "Column" + (i + 1), ReadOnly = true, Width = widths[i] });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.WhiteSmoke;
            dataGridViewCellStyle2.Font = new Font("微软雅黑", 11f);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(0x31, 0x31, 0x31);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(0xc4, 0xe3, 250);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Location = new Point(0x16, 20);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 36;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(1056, 510);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(1100, 600);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "OrderDetailForm";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            base.ResumeLayout(false);
        }
    }
}
