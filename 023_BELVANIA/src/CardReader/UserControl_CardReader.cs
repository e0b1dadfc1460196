/*
 * Gathers a card number either from an OPOS card reader event or from fast typing into the text
 * box, then shows it reformatted by GiftCard.Function.Format. The reader callback only stores the
 * number in a field, and a 5 ms timer writes it to the text box. The same timer waits until typed
 * text stops changing before formatting it. TextChanged measures typing speed so that a fast burst
 * counts as a card swipe. The reader opens when the text box gets focus and closes on dispose or
 * when the text box loses focus.
 */
using System;
using System.Windows.Forms;

namespace BELVANIA.CardReader
{
    public partial class UserControl_CardReader : UserControl
    {
        Timer timer = new Timer();
        private string _CardNumber = String.Empty;
        private string _ForeText = String.Empty;
        /// <summary>
        /// Last trimmed text the timer processed; the timer skips the box while it still matches.
        /// </summary>
        private string _TextChanged = String.Empty;
        private DateTime starttime = DateTime.Now;
        private DateTime endtime = DateTime.Now;
        /// <summary>
        /// Last edit time seen by the timer; it differs from endtime while typing continues.
        /// </summary>
        private DateTime nexttime = DateTime.Now;
        private int Speek = 0;
        private bool IsCard = false;
        private int CheckCount = 0;
        private bool IsSet = false;

        public CardReaderOPOS CardReader = new CardReaderOPOS();

        public UserControl_CardReader()
        {
            InitializeComponent();
            this.Disposed += new EventHandler(UserControl_CardReader_Disposed);
            this.Disposed += (s, e) => { timer.Stop(); timer.Dispose(); };
        }

        public char PassWordChar
        {
            set { tCardNumber.PasswordChar = value; }
        }

        public bool IsPassWord
        {
            set { tCardNumber.UseSystemPasswordChar = value; }
        }

        /// <summary>
        /// Empty values are ignored, so they never replace a number the timer has not yet consumed.
        /// </summary>
        private void CardNumber_Data(string CardNumber)
        {
            if (CardNumber == String.Empty)
            {
                return;
            }

            _CardNumber = CardNumber;
        }

        private void UserControl_CardReader_Load(object sender, EventArgs e)
        {
            starttime = DateTime.Now;
            endtime = starttime;
            nexttime = starttime;
            timer.Interval = 5;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
            timer.Start();

            tCardNumber.Enter += new EventHandler(tCardNumber_Enter);


        }

        private void tCardNumber_Enter(object sender, EventArgs e)
        {
            if (this.CardReader.Open())
            {
                CardReader.SetCardReaderEvent += new CardReaderOPOS.CardReader(CardNumber_Data);
            }
        }

        private void UserControl_CardReader_Disposed(object sender, EventArgs e)
        {
            this.CardReader.ClosingCardReader();
        }

        private void tCardNumber_TextChanged(object sender, EventArgs e)
        {
            // The first edit of a run stamps starttime. Speek++ > 5 compares before incrementing,
            // so the seventh edit triggers the check. Seven edits within one second set IsCard.
            if (Speek == 0)
            {
                starttime = DateTime.Now;
                Speek++;
            }
            else if (Speek++ > 5)
            {
                if ((DateTime.Now - starttime).TotalMilliseconds < 1000)
                    IsCard = true;
                else
                    IsCard = false;

                Speek = 0;
            }

            endtime = DateTime.Now;
        }

        public void ReSet()
        {

        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (!IsSet)
            {
                // Hooked once, on the first tick, so losing focus closes the reader.
                tCardNumber.LostFocus += new EventHandler(UserControl_CardReader_Disposed);

                IsSet = true;
            }

            String stmp, converttext;
            // A pending reader number takes priority over anything typed.
            if (_CardNumber.Length > 0)
            {
                String CardNumberTemp = BELVANIA.Business.GiftCard.Function.Format(_CardNumber);
                tCardNumber.Text = CardNumberTemp;
                tCardNumber.SelectionStart = CardNumberTemp.Length;
                _CardNumber = String.Empty;
            }
            else
            {
                if (_TextChanged == tCardNumber.Text.Trim())
                    return;

                if (tCardNumber.Text.Length < 1)
                    return;

                // Text is still changing, so wait for a tick with no new edit.
                if (endtime != nexttime)
                {
                    nexttime = endtime;

                    return;
                }

                // CheckCount runs 0 to 3 on returning ticks, so the fifth quiet tick proceeds.
                if (CheckCount++ < 4)
                    return;


                CheckCount = 0;


                _TextChanged = tCardNumber.Text.Trim();
                stmp = _TextChanged;

                if (IsCard)
                {
                    // A swipe added onto earlier formatted text keeps only the new part. For
                    // example, fore text "1234" and box "12345678" leave "5678".
                    if (_ForeText.Length > 0 &&
                        _TextChanged.Length > _ForeText.Length &&
                        _TextChanged.StartsWith(_ForeText))
                    {
                        _TextChanged = _TextChanged.Substring(_ForeText.Length);
                    }

                    IsCard = false;

                }

                converttext = BELVANIA.Business.GiftCard.Function.Format(_TextChanged);
                // The box is rewritten only when formatting changed the text, and the caret moves
                // to the end.
                if (converttext != stmp)
                {
                    tCardNumber.Text = converttext;
                    tCardNumber.SelectionStart = converttext.Length;
                }
                // Kept as the prefix to strip from the next swipe.
                _ForeText = converttext;
            }
        }
    }
}
