/*
 * Builds a title bar for borderless forms. SetHead creates a colored 50-pixel panel holding the
 * form's icon, a title and a close label, wires left-button dragging that moves the form, and adds
 * the panel on top. Callers set Icon first, because the bitmap is copied at call time. The forms
 * shown place their own content from y = 50.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BRARITIA.MyUI
{
    public class MySetFormClass
    {
        /// <summary>
        /// 无边框窗体的 50 像素标题栏: 图标、标题、关闭按钮, 按住可拖动窗体
        /// </summary>
        public static void SetHead(Form form, string title)
        {
            Panel panelHead = new Panel
            {
                BackColor = Color.FromArgb(0x19, 0x7e, 0xc8),
                Location = new Point(0, 0),
                Size = new Size(form.ClientSize.Width, 50),
                Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                Name = "panelHead"
            };
            Label labelIcon = new Label
            {
                Image = form.Icon == null ? null : form.Icon.ToBitmap(),
                Location = new Point(10, 9),
                Size = new Size(32, 32)
            };
            Label labelTitle = new Label
            {
                AutoSize = true,
                Font = new Font("微软雅黑", 13F),
                ForeColor = Color.White,
                Location = new Point(48, 13),
                Text = title
            };
            Label labelClose = new Label
            {
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Cursor = Cursors.Hand,
                Image = BRARITIA.Properties.Resources.login_close,
                Location = new Point(form.ClientSize.Width - 40, 10),
                Size = new Size(30, 30),
                Name = "labelClose"
            };
            labelClose.Click += (s, e) => form.Close();
            // Shared by both handlers; it holds the press point in the pressed control's
            // coordinates.
            Point down = Point.Empty;
            MouseEventHandler mouseDown = (s, e) => { if (e.Button == MouseButtons.Left) down = e.Location; };
            MouseEventHandler mouseMove = (s, e) =>
            {
                if (e.Button == MouseButtons.Left)
                    form.Location = new Point(form.Left + e.X - down.X, form.Top + e.Y - down.Y);
            };
            // labelClose gets no drag handlers, so pressing on it only closes the form.
            foreach (Control c in new Control[] { panelHead, labelIcon, labelTitle })
            {
                c.MouseDown += mouseDown;
                c.MouseMove += mouseMove;
            }
            panelHead.Controls.Add(labelIcon);
            panelHead.Controls.Add(labelTitle);
            panelHead.Controls.Add(labelClose);
            form.Controls.Add(panelHead);
            // Keeps the bar above any controls the form already placed at the top.
            panelHead.BringToFront();
        }
    }
}
