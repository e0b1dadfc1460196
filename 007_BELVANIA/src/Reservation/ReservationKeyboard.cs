using System;
using System.Drawing;
using BELVANIA.Forms.Controls;

namespace BELVANIA.Reservation
{
    /// <summary>The keyboard of the reservation, take-out customer and net-sale screens.</summary>
    public class ReservationKeyboard : ScreenKeyboard
    {
        public ReservationKeyboard()
            : base(new string[] {
                "1 2 3 4 5 6 7 8 9 0 - " + KeyBack,
                "Q W E R T Y U I O P # " + KeyClear,
                "A S D F G H J K L ' " + KeyEnter,
                KeyShift + " Z X C V B N M , . @ /",
                KeySpace })
        {
            this.Size = new Size(736, 226);
        }
    }

    /// <summary>The number keys beside the reservation keyboards (auth, service, preference screens).</summary>
    public class NumberKeyboard : ScreenKeyboard
    {
        public NumberKeyboard()
            : base(new string[] { "7 8 9", "4 5 6", "1 2 3", "0 . " + KeyBack, KeyClear + " " + KeyEnter })
        {
            this.Size = new Size(184, 230);
        }
    }
}
