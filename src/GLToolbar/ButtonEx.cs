using System.Windows.Forms;

namespace EvteNex.ButtonEx
{
    /// <summary>
    /// The toolbar's image button: no focus rectangle around its image.
    /// </summary>
    public class ButtonEx : Button
    {
        protected override bool ShowFocusCues
        {
            get { return false; }
        }
    }
}
