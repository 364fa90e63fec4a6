/*
 * Edits two settings, the flag deluserreply and the text msg8, in a small borderless dialog. Both
 * fields load from Settings.Default when the dialog opens. Clicking the [昵称] label inserts that
 * token at the caret, and the OK label writes both values back to Settings.Default and closes.
 * Closing any other way leaves the settings unchanged.
 */
using BRARITIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 踢人设置: 踢人后是否在群里提示, 提示内容
    /// </summary>
    public class RemoveUserSettingForm : Form
    {
        private CheckBox checkBox1;
        private IContainer components;
        private Label label3;
        private Label label5;
        private Label label6;
        private Panel panel1;
        private Panel panel2;
        private TextBox textBox2;

        public RemoveUserSettingForm()
        {
            InitializeComponent();
            initialization();
        }

        private void initialization()
        {
            Icon = Resources.logo;
            this.Text = "踢人设置";
            MyUI.MySetFormClass.SetHead(this, this.Text);
            this.label3.Cursor = Cursors.Hand;
            this.label6.MouseEnter += (sender, e) => label6.Image = Resources.wechat_whitesearchps;
            this.label6.MouseLeave += (sender, e) => label6.Image = Resources.wechat_whitesearch;
            this.label6.Cursor = Cursors.Hand;
            this.checkBox1.Checked = Settings.Default.deluserreply;
            this.textBox2.Text = Settings.Default.msg8;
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
            this.checkBox1 = new CheckBox();
            this.panel2 = new Panel();
            this.textBox2 = new TextBox();
            this.label5 = new Label();
            this.label3 = new Label();
            this.label6 = new Label();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 290);
            this.panel1.TabIndex = 10;
            this.checkBox1.AutoSize = true;
            this.checkBox1.FlatStyle = FlatStyle.Flat;
            this.checkBox1.Font = new Font("微软雅黑", 11f);
            this.checkBox1.ForeColor = Color.FromArgb(108, 108, 108);
            this.checkBox1.Location = new Point(23, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(175, 24);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "踢人后在群里发送提示";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.panel2.BackColor = Color.White;
            this.panel2.BorderStyle = BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.textBox2);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Location = new Point(23, 50);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(350, 170);
            this.panel2.TabIndex = 0;
            this.label3.AutoSize = true;
            this.label3.Font = new Font("微软雅黑", 10f);
            this.label3.ForeColor = Color.FromArgb(108, 108, 108);
            this.label3.Location = new Point(11, 9);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 20);
            this.label3.TabIndex = 2;
            this.label3.Text = "[昵称]";
            this.label3.Click += new EventHandler(this.label3_Click);
            this.label5.BackColor = Color.FromArgb(210, 210, 210);
            this.label5.Location = new Point(0, 40);
            this.label5.Name = "label5";
            this.label5.Size = new Size(350, 1);
            this.label5.TabIndex = 4;
            this.textBox2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox2.BorderStyle = BorderStyle.None;
            this.textBox2.Font = new Font("微软雅黑", 12f);
            this.textBox2.ForeColor = Color.FromArgb(108, 108, 108);
            this.textBox2.Location = new Point(0, 41);
            this.textBox2.Multiline = true;
            this.textBox2.Name = "textBox2";
            this.textBox2.ScrollBars = ScrollBars.Vertical;
            this.textBox2.Size = new Size(348, 127);
            this.textBox2.TabIndex = 14;
            this.label6.Font = new Font("微软雅黑", 12f);
            this.label6.ForeColor = Color.White;
            this.label6.Image = Resources.wechat_whitesearch;
            this.label6.Location = new Point(298, 238);
            this.label6.Name = "label6";
            this.label6.Size = new Size(75, 30);
            this.label6.TabIndex = 0x21;
            this.label6.Text = "确定";
            this.label6.TextAlign = ContentAlignment.MiddleCenter;
            this.label6.Click += new EventHandler(this.label6_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(400, 340);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "RemoveUserSettingForm";
            this.Text = "RemoveUserSettingForm";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            base.ResumeLayout(false);
        }

        private void label3_Click(object sender, EventArgs e)
        {
            // Paste replaces any selection at the caret. With the caret after "A" and nothing
            // selected, the text becomes "A[昵称]".
            this.textBox2.Paste("[昵称]");
        }

        private void label6_Click(object sender, EventArgs e)
        {
            // Only the in-memory settings change here; the Save call that writes them out is in
            // MainForm's closing handler.
            Settings.Default.deluserreply = this.checkBox1.Checked;
            Settings.Default.msg8 = this.textBox2.Text;
            base.Close();
        }
    }
}
