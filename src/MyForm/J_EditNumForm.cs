/*
 * Small dialog that edits one text value. The caller reads Save and Contentstr after it closes.
 * Clicking the confirm label or pressing Enter sets Save, copies the box text into Contentstr and
 * closes. Closing any other way leaves Save false and Contentstr at its initial value.
 */
using BRARITIA.bll;
using BRARITIA.MyUI;
using System;
using System.Drawing;
using System.Windows.Forms;
using static BRARITIA.bll.MyInfoClass;

namespace BRARITIA.MyForm
{
	public class J_EditNumForm : Form
	{
		private string Headtxt = string.Empty;
		public bool Save;
		public string Contentstr = string.Empty;
		/// <summary>
		/// Headtxt and Contentstr are set before initialization, which uses them for the title and
		/// the box text.
		/// </summary>
		public J_EditNumForm(string content, string headtxt= "自定义内容")
		{
			InitializeComponent();
			Headtxt = headtxt;
			Contentstr = content;
			initialization();
		}
		private void initialization()
		{
			base.Icon = global::BRARITIA.Properties.Resources.logo;
			base.Text = Headtxt;
			BRARITIA.MyUI.MySetFormClass.SetHead(this, this.Text);
			// Replaces the "0" that InitializeComponent put in the box.
			this.textBox6.Text = Contentstr;
			this.label6.MouseEnter += delegate
			{
				this.label6.Image = global::BRARITIA.Properties.Resources.wechat_whitesearchps;
			};
			this.label6.MouseLeave += delegate
			{
				this.label6.Image = global::BRARITIA.Properties.Resources.wechat_whitesearch;
			};
			this.label6.Cursor = Cursors.Hand;
			this.label6.Click += delegate
			{
				Save = true;
				this.Contentstr =  this.textBox6.Text;
				Close();
			};
		}

		private void InitializeComponent()
		{
			this.panel1 = new Panel();
			this.label6 = new Label();
			this.textBox6 = new TextBox();
			this.panel1.SuspendLayout();
			base.SuspendLayout();
			this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panel1.BackColor = Color.WhiteSmoke;
			this.panel1.Controls.Add(this.textBox6);
			this.panel1.Controls.Add(this.label6);
			this.panel1.Location = new Point(0, 50);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(400, 131);
			this.panel1.TabIndex = 10;
			this.label6.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.label6.Font = new Font("微软雅黑", 12f);
			this.label6.ForeColor = Color.White;
			this.label6.Image = global::BRARITIA.Properties.Resources.wechat_whitesearch;
			this.label6.Location = new Point(282, 0x2D);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size( 75, 30);
			this.label6.TabIndex = 0x21;
			this.label6.Text = "确定";
			this.label6.TextAlign = ContentAlignment.MiddleCenter;
			this.textBox6.BorderStyle = BorderStyle.FixedSingle;
			this.textBox6.Font = new Font("微软雅黑", 12f);
			this.textBox6.ForeColor = Color.FromArgb(108, 108, 108);
			this.textBox6.Location = new Point(51, 0x2D);
			this.textBox6.Name = "textBox6";
			this.textBox6.Size = new System.Drawing.Size(214, 29);
			this.textBox6.TabIndex = 0x22;
			this.textBox6.Text = "0";
			this.textBox6.KeyDown += new KeyEventHandler(this.textBox6_KeyDown);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.Control;
			base.ClientSize = new System.Drawing.Size(400, 0xB5);
			base.Controls.Add(this.panel1);
			base.FormBorderStyle = FormBorderStyle.None;
			base.KeyPreview = true;
			base.Name = "EditNumForm";
			this.Text = "RemoveUserSettingForm";
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			base.ResumeLayout(false);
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
		/// Does the same as the confirm click.
		/// </summary>
		private void textBox6_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				Save = true;
				this.Contentstr = this.textBox6.Text;
				Close();
			}
		}

		private System.ComponentModel.IContainer components;
		private Label label6;
		private Panel panel1;
		private TextBox textBox6;
	}
}
