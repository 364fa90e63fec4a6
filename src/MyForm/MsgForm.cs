/*
 * Shows read-only text in a borderless dialog whose only action is an OK label that closes it. The
 * text box fills the panel, minus 70 pixels at the bottom reserved for that label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 显示一段提示文字; topMost 为 true 时总在最前
    /// </summary>
    public class MsgForm : Form
    {
        private Label label6;
        private Panel panel1;
        private TextBox textBox1;

        public MsgForm(string title, string text, bool topMost, int width, int height)
        {
            InitializeComponent(width, height);
            base.Icon = Properties.Resources.logo;
            base.Text = title;
            base.TopMost = topMost;
            MyUI.MySetFormClass.SetHead(this, title);
            this.textBox1.Text = text;
            // Puts the caret at the start with nothing selected, so the text does not open
            // highlighted.
            this.textBox1.Select(0, 0);
            this.label6.MouseEnter += (sender, e) => this.label6.Image = Properties.Resources.wechat_whitesearchps;
            this.label6.MouseLeave += (sender, e) => this.label6.Image = Properties.Resources.wechat_whitesearch;
            this.label6.Cursor = Cursors.Hand;
            this.label6.Click += (sender, e) => Close();
        }

        private void InitializeComponent(int width, int height)
        {
            this.panel1 = new Panel();
            this.textBox1 = new TextBox();
            this.label6 = new Label();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.textBox1);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(width, height - 50);
            this.textBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox1.BackColor = Color.WhiteSmoke;
            this.textBox1.BorderStyle = BorderStyle.None;
            this.textBox1.Font = new Font("微软雅黑", 12f);
            this.textBox1.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox1.Location = new Point(20, 15);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = ScrollBars.Vertical;
            this.textBox1.Size = new Size(width - 40, height - 50 - 70);
            this.label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.label6.Font = new Font("微软雅黑", 12f);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Properties.Resources.wechat_whitesearch;
            this.label6.Location = new Point(width - 95, height - 50 - 45);
            this.label6.Name = "label6";
            this.label6.Size = new Size(75, 30);
            this.label6.Text = "确定";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(width, height);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "MsgForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
