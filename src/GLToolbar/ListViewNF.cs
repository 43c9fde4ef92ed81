using System.Windows.Forms;

namespace EvteNex.ListViewNF
{
    /// <summary>
    /// A flicker-free ListView: double-buffered, and its background is not erased before painting.
    /// </summary>
    public class ListViewNF : ListView
    {
        private const int WM_ERASEBKGND = 0x0014;

        public ListViewNF()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.EnableNotifyMessage, true);
        }

        protected override void OnNotifyMessage(Message m)
        {
            if (m.Msg != WM_ERASEBKGND)
                base.OnNotifyMessage(m);
        }
    }
}
