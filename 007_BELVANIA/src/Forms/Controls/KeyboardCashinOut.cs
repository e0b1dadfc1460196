using System.Drawing;
using BELVANIA.Forms.Controls;

namespace BELVANIA
{
    /// <summary>The amount keypad of the cash-in/out, gift-card and reservation-deposit screens.</summary>
    public class KeyboardCashinOut : ScreenKeyboard
    {
        public KeyboardCashinOut()
            : base(new string[] { "7 8 9 " + KeyBack, "4 5 6 " + KeyClear, "1 2 3 " + KeyEnter, "0 00 ." })
        {
            this.Size = new Size(300, 240);
            // The keys are laid out to the pad's size; the form's font scaling must not enlarge them again.
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
    }
}
