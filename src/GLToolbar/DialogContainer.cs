using System;
using System.Drawing;
using System.Windows.Forms;

namespace HMI
{
    /// <summary>
    /// The toolbar's dialogs: borderless, black, top-most; shown above the screen, then moved down to the top.
    /// </summary>
    public class DialogContainer : Form
    {
        public DialogContainer()
        {
            FormBorderStyle = FormBorderStyle.None;
            BackColor = Color.Black;
            ForeColor = Color.White;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.Manual;
        }

        protected override void OnLoad(EventArgs e)
        {
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, -Height);
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Top = 0;
        }
    }
}
