/*
 * Shows a borderless dialog with a multi-line text box filled with content. Clicking the OK label
 * copies the box text to Contentstr, sets Save and closes, so the caller reads both after the
 * dialog returns. If the dialog is closed any other way, Save stays false and Contentstr still
 * holds the original content.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 编辑一段多行文字, 关闭后调用方读 Save 和 Contentstr; tip 显示在文本框下方, readOnly 时只能查看
    /// </summary>
    public class J_PublicForm : Form
    {
        private Label label1;
        private Label label6;
        private Panel panel1;
        private TextBox textBox6;
        /// <summary>
        /// 点确定后为 true
        /// </summary>
        public bool Save;
        public string Contentstr = string.Empty;

        public J_PublicForm(string content, string tip, bool readOnly, string title, int width, int height)
        {
            InitializeComponent(width, height);
            Contentstr = content;
            base.Icon = Properties.Resources.logo;
            base.Text = title;
            MyUI.MySetFormClass.SetHead(this, title);
            this.textBox6.Text = content;
            this.textBox6.ReadOnly = readOnly;
            this.label1.Text = tip;
            this.label6.MouseEnter += (sender, e) => this.label6.Image = Properties.Resources.wechat_whitesearchps;
            this.label6.MouseLeave += (sender, e) => this.label6.Image = Properties.Resources.wechat_whitesearch;
            this.label6.Cursor = Cursors.Hand;
        }

        private void label6_Click(object sender, EventArgs e)
        {
            Save = true;
            this.Contentstr = this.textBox6.Text;
            Close();
        }

        /// <summary>
        /// The layout is derived from width and height. The panel starts at y=50, below the head,
        /// and the text box leaves 70 pixels at the bottom for the tip and the button. For example,
        /// a height of 300 gives a 250-pixel panel and a 180-pixel text box.
        /// </summary>
        private void InitializeComponent(int width, int height)
        {
            this.panel1 = new Panel();
            this.textBox6 = new TextBox();
            this.label1 = new Label();
            this.label6 = new Label();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.textBox6);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(width, height - 50);
            this.textBox6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox6.BorderStyle = BorderStyle.FixedSingle;
            this.textBox6.Font = new Font("微软雅黑", 12f);
            this.textBox6.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox6.Location = new Point(20, 15);
            this.textBox6.Multiline = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.ScrollBars = ScrollBars.Vertical;
            this.textBox6.Size = new Size(width - 40, height - 50 - 70);
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.Font = new Font("微软雅黑", 10f);
            this.label1.ForeColor = Color.FromArgb(108, 108, 108);
            this.label1.Location = new Point(20, height - 50 - 45);
            this.label1.Name = "label1";
            this.label1.Size = new Size(width - 135, 30);
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label6.Font = new Font("微软雅黑", 12f);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Properties.Resources.wechat_whitesearch;
            this.label6.Location = new Point(width - 95, height - 50 - 45);
            this.label6.Name = "label6";
            this.label6.Size = new Size(75, 30);
            this.label6.Text = "确定";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.Click += new EventHandler(this.label6_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(width, height);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "J_PublicForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
