/*
 * Combines a text box with an OPOS card reader and decides whether input came from a card or from
 * typing. Reader callbacks only store the card number or error text in fields. A 5 ms timer picks
 * these up and raises Value_Changed or Error_Changed. Each text change is timed, and once input
 * has been quiet for 300 ms the tick classifies it by typing speed or length, formats card input
 * and raises Value_Changed. The reader is opened on Enter and closed on LostFocus or in Dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA.CardReader
{
    /// <summary>
    /// 自定义的刷卡器输入框，继承于UserControl，读卡或输入完成时触发Value_Changed
    /// </summary>
    public partial class TextBox_CardReader : UserControl
    {
        /// <summary>
        /// Value_Changed handlers receive the formatted card number or the typed text;
        /// Error_Changed handlers receive the reader's error text.
        /// </summary>
        public delegate void CardReader_Changed(string Value);
        public event CardReader_Changed Value_Changed;
        public event CardReader_Changed Error_Changed;

        /// <summary>
        /// Used only when ten or fewer text changes were timed, as with a paste: text longer than
        /// this counts as a card. Zero or less turns this test off. The default is 10.
        /// </summary>
        public int CardNumberLength
        { 
            set
            {
                _CardNumberLength = value;
            }
        }
        /// <summary>
        /// True after a reader number is raised or typed input is classified as a card; reset to
        /// false each time typed text is classified.
        /// </summary>
        public bool IsCard
        {
            get
            {
                return _IsCard;
            }
        }
        public bool IsPassWord
        {
            set
            {
                tCardNumber.UseSystemPasswordChar = value;
            }
        }
        public char PassWordChar
        {
            set
            {
                tCardNumber.PasswordChar = value;
            }
        }
        public override string Text
        {
            get
            {
                return tCardNumber.Text.Trim();
            }
            set
            {
                // value must not be null, because its length moves the caret to the end; unlike
                // the getter, this does not trim.
                tCardNumber.Text = value;
                tCardNumber.SelectionStart = value.Length;
            }
        }
        public string Value
        {
            get { return Text; }
            // Storing the value as LastText means the next tick finds nothing new and raises no
            // Value_Changed for it; _IsReadering also makes that tick skip classification.
            set
            {
                timer.Stop();
                _IsReadering = true;
                LastText = value;
                Text = value;
                timer.Start();
            }
        }

        public Font TextFont
        {
            set
            {
                tCardNumber.Font = value;
            }
        }
        private Color _ForeColor = Color.Black;
        /// <summary>
        /// Kept so the tick can restore the colour after TextChanged has hidden fast input by
        /// painting it in the background colour.
        /// </summary>
        public override Color ForeColor
        {
            set
            {
                _ForeColor = value;
                tCardNumber.ForeColor = _ForeColor;
            }
        }

        /// <summary>
        /// Ticks every 5 ms once Load runs; Value_Changed and Error_Changed are raised only from
        /// its handler.
        /// </summary>
        Timer timer = new Timer();
        CardReaderOPOS CardReader = new CardReaderOPOS();

        private string _CardNumber = string.Empty;
        private int _CardNumberLength = 10;
        private string _Error = string.Empty;
        private bool IsOpen = false;
        public TextBox_CardReader()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stops polling only; the reader device is closed on focus loss or in Dispose.
        /// </summary>
        public void CloseCardReader()
        {
            timer.Stop();
            timer.Enabled = false;
        }
        /// <summary>
        /// WrTime holds the milliseconds between successive text changes since the last
        /// classification.
        /// </summary>
        List<double> WrTime = new List<double>();
        DateTime LastChangeTime = DateTime.Now;
        /// <summary>
        /// Empty values are ignored so they don't clear a number that the tick has not yet picked
        /// up.
        /// </summary>
        private void CardNumber_Data(string CardNumber)
        {
            if (CardNumber == string.Empty) return;
            _CardNumber = CardNumber;
        }
        private void Error_Data(string Error)
        {
            if (Error == string.Empty) return;
            _Error = Error;
        }

        private void TextBox_CardReader_Load(object sender, EventArgs e)
        {
            LastChangeTime = DateTime.Now;
            timer.Interval = 5;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
            timer.Start();
            // Both the inner box and the control itself open the reader when entered.
            tCardNumber.Enter += new EventHandler(tCardNumber_Enter);
            this.Enter += new EventHandler(tCardNumber_Enter);
        }

        private void tCardNumber_Enter(object sender, EventArgs e)
        {
            if (IsOpen) return;
            // Set before Open, so a failed open is not retried until the text box loses focus.
            IsOpen = true;
            if (CardReader.Open())
            {
                CardReader.SetCardReaderEvent += new CardReaderOPOS.CardReader(this.CardNumber_Data);
                CardReader.SetErrorMessage += new CardReaderOPOS.ErrorMessage(this.Error_Data);
            }
        }

        private void TextBox_CardReader_Disposed(object sender, EventArgs e)
        {
            CardReader.SetCardReaderEvent -= new CardReaderOPOS.CardReader(this.CardNumber_Data);
            CardReader.SetErrorMessage -= new CardReaderOPOS.ErrorMessage(this.Error_Data);
            CardReader.ClosingCardReader();
            IsOpen = false;
        }

        /// <summary>
        /// A change less than 50 ms after the previous one is treated as scanner speed and hidden.
        /// For example, 12 characters arriving 8 ms apart stay invisible until the tick restores
        /// the colour.
        /// </summary>
        private void tCardNumber_TextChanged(object sender, EventArgs e)
        {
            _IsReadering = true;
            double dr = (DateTime.Now - LastChangeTime).TotalMilliseconds;
            WrTime.Add(dr);
            if (dr < 50)
            {
                tCardNumber.ForeColor = tCardNumber.BackColor;
            }
            else
            {
                tCardNumber.ForeColor = _ForeColor;
            }
            LastChangeTime = DateTime.Now;
        }

        string LastText = string.Empty;
        private bool _IsCard = false;
        private bool _IsReadering = false;
        private bool _IsSetDisposed = true;
        private void timer_Tick(object sender, EventArgs e)
        {
            // Hooks LostFocus once, on the first tick. Losing focus closes the reader and clears
            // IsOpen, so the next Enter reopens it.
            if (_IsSetDisposed)
            {
                _IsSetDisposed = false;
                tCardNumber.LostFocus += new EventHandler(TextBox_CardReader_Disposed);
            }
            if (_Error.Length > 0)
            {
                if (Error_Changed != null)
                {
                    Error_Changed(_Error);
                }
                _Error = string.Empty;
            }
            string uTxt;
            // A reader number skips the timing test. LastText is set first so the comparison later
            // in this tick does not raise it a second time.
            if (_CardNumber.Length > 0)
            {
                uTxt = Business.GiftCard.Function.Format(_CardNumber);
                LastText = uTxt;
                tCardNumber.Text = uTxt;
                tCardNumber.SelectionStart = uTxt.Length;
                if (Value_Changed != null)
                {
                    _IsCard = true;
                    Value_Changed(uTxt);
                }
                _CardNumber = string.Empty;
            }
            string s = tCardNumber.Text.Trim();
            // Classifies only when the text differs from the last raised value, no change arrived
            // since the previous tick, and input has been quiet for over 300 ms.
            if (LastText != s && !_IsReadering && (DateTime.Now - LastChangeTime).TotalMilliseconds > 300)
            {
                uTxt = s;
                _IsCard = false;
                // The first three intervals are skipped because the first one runs from the
                // previous pause. For example, 14 changes with gaps of 900, 30, 20 and then 10 ms
                // each count as a card; one later gap of 120 ms makes it typing.
                if (WrTime.Count > 10)//只有卡号可能超过10及以上
                {
                    _IsCard = true;
                    for (int i = 3; i < WrTime.Count; i++)
                    {
                        if (WrTime[i] > 50)
                        {
                            _IsCard = false;
                            break;
                        }
                    }
                }
                else if (_CardNumberLength > 0 && s.Length > _CardNumberLength)
                {
                    _IsCard = true;
                }
                WrTime.Clear();
                if (_IsCard)
                {
                    uTxt = Business.GiftCard.Function.Format(s);
                    // If the formatted text starts with the previous value, only the new part is
                    // kept, e.g. previous 'A1' and formatted 'A1B2' give 'B2'.
                    if (LastText.Length > 0 && LastText != uTxt && uTxt.StartsWith(LastText))
                    {
                        uTxt = uTxt.Substring(LastText.Length);
                    }
                }
                if (s != uTxt)
                {
                    tCardNumber.Text = uTxt;
                    tCardNumber.SelectionStart = uTxt.Length;
                }
                if (LastText != uTxt)
                {
                    if (Value_Changed != null)
                    {
                        Value_Changed(uTxt);
                    }
                }
                // Rewriting the box above fires TextChanged, but with LastText equal to the new
                // text, later ticks find nothing to reclassify.
                LastText = uTxt;
                tCardNumber.ForeColor = _ForeColor;
            }
            if (!_IsCard) tCardNumber.ForeColor = _ForeColor;
            // Cleared at the end of every tick, so a text change blocks classification for only
            // one tick.
            _IsReadering = false;
        }
    }
}
