/*
 * Shows the phone-command help text and one check box bound to Settings.Default.DisCommand. The
 * constructor builds the controls, then initialization copies the stored value into the box, and
 * each later toggle writes straight back to that setting.
 */
using BRARITIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BRARITIA.MyForm
{
    /// <summary>
    /// 手机指令: 指令说明和总开关
    /// </summary>
    public class CommandSetting : Form
    {
        private CheckBox checkBox1;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Panel panel1;

        public CommandSetting()
        {
            InitializeComponent();
            initialization();
        }

        private void initialization()
        {
            Icon = Resources.logo;
            this.Text = "手机指令";
            MyUI.MySetFormClass.SetHead(this, this.Text);
            // This runs after InitializeComponent has wired CheckedChanged, so loading a true
            // value can fire the handler, which only writes the same value back.
            this.checkBox1.Checked = Settings.Default.DisCommand;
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.panel1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.BackColor = Color.WhiteSmoke;
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(400, 250);
            this.panel1.TabIndex = 10;
            this.checkBox1.AutoSize = true;
            this.checkBox1.FlatStyle = FlatStyle.Flat;
            this.checkBox1.Font = new Font("微软雅黑", 11f);
            this.checkBox1.ForeColor = Color.FromArgb(108, 108, 108);
            this.checkBox1.Location = new Point(23, 16);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new Size(115, 24);
            this.checkBox1.TabIndex = 13;
            this.checkBox1.Text = "开启手机指令";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            this.label1.BackColor = Color.White;
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Font = new Font("微软雅黑", 11f);
            this.label1.ForeColor = Color.FromArgb(108, 108, 108);
            this.label1.Location = new Point(23, 50);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(8);
            this.label1.Size = new Size(354, 110);
            this.label1.TabIndex = 14;
            this.label1.Text = "踢@昵称　　将此人踢出群聊\r\n拉黑@昵称　加入黑名单并踢出群聊\r\n加白@昵称　加入白名单, 不会被踢";
            this.label2.Font = new Font("微软雅黑", 10f);
            this.label2.ForeColor = Color.FromArgb(108, 108, 108);
            this.label2.Location = new Point(23, 170);
            this.label2.Name = "label2";
            this.label2.Size = new Size(354, 60);
            this.label2.TabIndex = 15;
            this.label2.Text = "在监控中的群里发送, 只对主人微信和机器人自己的手机有效;\r\n群主、机器人、主人微信和白名单成员不会被踢。";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = SystemColors.Control;
            base.ClientSize = new Size(400, 300);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "CommandSetting";
            this.Text = "CommandSetting";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            base.ResumeLayout(false);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Default.DisCommand = this.checkBox1.Checked;
        }
    }
}
