/*
 * Provides a text box control that takes a card number either from an OPOS magnetic stripe reader
 * or from keyboard input. Each finished entry is reported through Value_Changed, and reader errors
 * through Error_Changed. CardReaderOPOS opens and claims the reader, picks one track from each
 * swipe and passes it up through SetCardReaderEvent, which the control stores in _CardNumber. A 5
 * ms timer started at Load raises every event. It formats stored reader data with
 * GiftCard.Function.Format. For keyboard input it waits for a 300 ms pause, then uses the gaps
 * recorded by TextChanged to decide whether card-like fast input or typing arrived. The reader is
 * opened when the control or its text box gains focus and closed when the text box loses focus or
 * the control is disposed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Microsoft.PointOfService;
using System.Drawing;
using System.ComponentModel;
using BELVANIA.Business;

namespace BELVANIA.CardReader
{
	//读卡文本框用户控件
    public class TextBox_CardReader : UserControl
    {
        private System.Windows.Forms.TextBox tCardNumber;
        /// <summary>
        /// The visible text colour. TextChanged temporarily swaps the text colour for the
        /// background colour while input arrives fast.
        /// </summary>
        private Color _ForeColor = Color.Black;
        private Color _BackColor = Color.White;
        /// <summary>
        /// A Windows Forms timer, so its Tick runs on the UI thread; every Value_Changed and
        /// Error_Changed this control raises comes from that Tick.
        /// </summary>
        private Timer timer = new Timer();
        private CardReaderOPOS CardReader = new CardReaderOPOS();
        /// <summary>
        /// _CardNumber and _Error hand reader data and errors to timer_Tick, which raises the
        /// events and resets both fields to empty.
        /// </summary>
        private string _CardNumber = string.Empty;
        private string _Error = string.Empty;

        public TextBox_CardReader()
        {
            InitializeComponent();
        }

        public delegate void CardReader_Changed(string CardNumber);

        /// <summary>
        /// Write-only. A keyboard entry longer than this, 8 by default, counts as a card even when
        /// too few gaps were recorded to judge its speed; zero or less turns that length check off.
        /// </summary>
        public int CardNumberLength
        {
            set
            {
                _CardNumberLength = value;
            }
        }
        private int _CardNumberLength = 8;
		
		/// <summary>
		/// True when the last reported value came from the reader or was judged a card; each
		/// keyboard decision first resets it to false.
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
        //将CardNumber数据传递出来，让用户控件改变其已传递数据的剩余逻辑
        //事件
        public event CardReader_Changed Value_Changed;
        //弹出错误信息
        public event CardReader_Changed Error_Changed;
        /// <summary>
        /// 文本的内容
        /// </summary>
        public override string Text
        {
            get
            {
                return tCardNumber.Text.Trim();
            }
            // Setting Text fires TextChanged without updating LastText, so the timer reports the
            // new text through Value_Changed once 300 ms pass. Setting Value changes the text
            // without that report.
            set
            {
                tCardNumber.Text = value;
                tCardNumber.SelectionStart = value.Length;
            }
        }
        //卡数据
        public string Value
        {
            get
            {
                return Text;
            }
            // Stops the timer while updating so no tick runs in between. Value is stored in
            // LastText before the text changes, so the keyboard check sees no difference and
            // raises nothing.
            set
            {
                timer.Stop();
                _IsReadering = true;
                LastText = value;
                Text = value;
                timer.Start();
                
            }
        }
        /// <summary>
        /// 设置文本的字体
        /// </summary>
        public Font TextFont
        {
            set
            {
                tCardNumber.Font = value;
            }
        }
        /// <summary>
        /// 前景颜色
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
        /// 背景颜色
        /// </summary>
        public override Color BackColor
        {
            set
            {
                _BackColor = value;
                tCardNumber.BackColor = _BackColor;
            }
        }
        /// <summary>
        /// 取得 卡信息
        /// </summary>
        /// <param name="CardNumber"></param>
        private void CardNumber_Data(string CardNumber)
        {
            // Ignores empty reads, which the reader passes up when no track held data.
            if (CardNumber == string.Empty)
            {
            }
            else
                _CardNumber = CardNumber;

        }
        /// <summary>
        /// 取得焦点
        /// </summary>
        public bool GetFocused
        {
            get
            {
                bool re = tCardNumber.Focused;
                return re;
            }
        }
        /// <summary>
        /// 取得错误信息
        /// </summary>
        /// <param name="Error"></param>
        private void Error_Data(string Error)
        {
            // Keeps only non-empty messages; the next tick raises each one once.
            if (Error == string.Empty)
            {
            }
            else
                _Error = Error;
        }
        /// <summary>
        /// Tick is attached after Start, and the first tick also attaches the LostFocus handler.
        /// LastChangeTime starts here, so the first keystroke's gap is measured from Load.
        /// </summary>
        private void TextBox_CardReader_Load(object sender, EventArgs e)
        {
            LastChangeTime = DateTime.Now;
            timer.Interval = 5;
            timer.Enabled = true;
            timer.Start();
            timer.Tick += new EventHandler(timer_Tick);
            this.tCardNumber.Enter += new EventHandler(tCardNumber_Enter);
            this.Enter += new EventHandler(tCardNumber_Enter);
        }
        private bool IsOpen = false;
        /// <summary>
        /// IsOpen is set before Open runs, so a failed open is not retried on later Enter events
        /// until LostFocus clears IsOpen.
        /// </summary>
        private void tCardNumber_Enter(object sender, EventArgs e)
        {
            if (IsOpen) return;
            IsOpen = true;
            if (CardReader.Open())
            {
                CardReader.SetCardReaderEvent += new CardReaderOPOS.CardReader(CardNumber_Data);
                CardReader.SetErrorMessage += new CardReaderOPOS.ErrorMessage(Error_Data);
            }
        }
        /// <summary>
        /// Attached to the text box's LostFocus by the first timer tick. It releases the reader and
        /// clears IsOpen so the next Enter reopens it.
        /// </summary>
        private void TextBox_CardReader_Disposed(object sender, EventArgs e)
        {
            CardReader.ClosingCardReader();
            IsOpen = false;
        }
		
		/// <summary>
		/// 数据读入记录
		/// </summary>
		List<double> WrTime = new List<double>();
		
		/// <summary>
		/// 最后改变文本的时间
		/// </summary>
		DateTime LastChangeTime = DateTime.Now;
        /// <summary>
        /// The last value reported or set; the keyboard path acts only when the trimmed text
        /// differs from it.
        /// </summary>
        string LastText = string.Empty;
        /// <summary>
        /// Appends the milliseconds since the previous change to WrTime. A gap under 50 ms hides
        /// the text by painting it in the background colour, and a slower change restores
        /// _ForeColor.
        /// </summary>
        private void tCardNumber_TextChanged(object sender, EventArgs e)
        {
            _IsReadering = true;
            double v = (DateTime.Now - LastChangeTime).TotalMilliseconds;
            WrTime.Add(v);
            if (v < 50)
            {
                tCardNumber.ForeColor = tCardNumber.BackColor;
            }
            else
            {
                tCardNumber.ForeColor = _ForeColor;
            }
            LastChangeTime = DateTime.Now;

        }
		
		/// <summary>
		/// 定时处理读入的卡数据及键盘数据
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
        {
            // _IsSetDisposed makes this attach happen on the first tick only, so LostFocus is
            // subscribed once.
            if (_IsSetDisposed)
            {
                _IsSetDisposed = false;
                tCardNumber.LostFocus += new EventHandler(TextBox_CardReader_Disposed);
            }
            // Reader errors are raised before card data within the same tick.
            if (_Error.Length > 0)
            {
                if (Error_Changed != null)
                {
                    Error_Changed.Invoke(_Error);
                }
                _Error = string.Empty;
            }
			//读入卡数据（通过卡读取器读入的数据，不是通过键盘的数据）
			if (_CardNumber.Length > 0)
            {
                
                // Reader path: the formatted number replaces the text. Value_Changed is raised
                // only when the number differs from LastText, so swiping the same card twice in a
                // row reports once; _IsCard is set only when a handler is attached.
                string cd = BELVANIA.Business.GiftCard.Function.Format(_CardNumber);
				tCardNumber.Text = cd;
                tCardNumber.SelectionStart = cd.Length;
                if (Value_Changed != null)
                {
                    _IsCard = true;
                    if (LastText != cd)
                    {
                        LastText = cd;
                        Value_Changed.Invoke(cd);
                    }
                }
                _CardNumber = string.Empty;
                // Setting LastText to the shown number keeps the keyboard check from reporting it
                // again after the TextChanged this caused has settled.
                LastText = cd;
            }
			//读入键盘数据
            string key = tCardNumber.Text.Trim();
            //字符串的内容是否发生了变化。且未在读入中，超过300毫秒时
            if (LastText != key && !_IsReadering && (DateTime.Now - LastChangeTime).TotalMilliseconds > 300)
            {
                // Reached when three things hold: the trimmed text differs from LastText, no
                // change happened since the previous tick, and more than 300 ms passed since the
                // last change.
                string user = key;
                _IsCard = false;
                //读入卡数据件数大于6件时
                if (WrTime.Count > 6)
                {
                    _IsCard = true;
                    // With more than six gaps recorded, the input counts as a card unless a
                    // checked gap exceeds 50 ms.
                    int i = WrTime.Count,c=0;
                    // Checks indices from the last one down to 5, at most ten of them, so the
                    // first five gaps are never checked. With 8 gaps it checks 7, 6 and 5; with 20
                    // gaps it checks 19 down to 10.
                    while (i-- > 5  && c++<10)
                    {
                        if (WrTime[i] > 50)
                        {
                            _IsCard = false;
                            break;
                        }
                    }
                    //读入卡数据的情況下
                    if (_IsCard)
                    {
                        user = BELVANIA.Business.GiftCard.Function.Format(key);
                        // When the formatted input extends the value already reported, only the
                        // new tail is kept: if the formatted input is "12345678" and LastText is
                        // "1234", user becomes "5678".
                        if (LastText.Length > 0 && LastText != user && user.StartsWith(LastText))
                        {
                            user = user.Substring(LastText.Length);
                        }
                    }
                }
                //讀入件數少于6件时之讀入件數大于卡號位數時
                else if (_CardNumberLength > 0 && key.Length > _CardNumberLength)
                {
                    // Six or fewer gaps but longer than _CardNumberLength: with the default of 8,
                    // a 9-character entry counts as a card.
                    _IsCard = true; 
                    user = BELVANIA.Business.GiftCard.Function.Format(key);
                }
                // The gaps are cleared after each decision, so the next entry is judged only on
                // its own changes.
                WrTime.Clear();
                // Replacing the text fires TextChanged again, but LastText is set to user below,
                // so the next tick sees no difference.
                if (key != user)
                {
                    tCardNumber.Text = user;
                    tCardNumber.SelectionStart = user.Length;
                }
                
                
                // Inside this block the condition holds in every case. For typed input user equals
                // key, which differs from LastText. So each decided entry is reported when a
                // handler is attached.
                if (_IsCard || LastText != user)
                {
                    LastText = user;
                    if (Value_Changed != null)
                    {
                        Value_Changed.Invoke(user);
                        
                    }
                    
                }
                
                LastText = user;
                tCardNumber.ForeColor = _ForeColor;
                
            }
			//如果卡未读入期间
            if(!_IsCard)
                tCardNumber.ForeColor = _ForeColor;
            // _IsReadering marks a change since the last tick. Clearing it here means the keyboard
            // decision needs one full tick without changes.
            _IsReadering = false;
           
        }
		
		/// <summary>
		/// 是否正在读入数据
		/// </summary>
        private bool _IsReadering = false;
		
		
		/// <summary>
		/// 是否读入卡数据
		/// </summary>
		private bool _IsCard = false;
		
		/// <summary>
		/// 是否需要设置失去焦点时关闭读卡器
		/// </summary>
        private bool _IsSetDisposed = true;

        /// <summary>
        /// Resumes polling. While the timer is stopped, reader data and errors wait in their fields
        /// and no events are raised.
        /// </summary>
        public void Start()
        {
            timer.Enabled = true;
            timer.Start();

        }
        public void Stop()
        {
            timer.Stop();
            timer.Enabled = false;
        }
        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Stops polling and releases the reader. ClosingCardReader returns at once when the
            // reader was already closed by LostFocus.
            if (disposing)
            {
                timer.Stop();
                timer.Dispose();
                CardReader.ClosingCardReader();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tCardNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // tCardNumber
            // 
            this.tCardNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tCardNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tCardNumber.Location = new System.Drawing.Point(0, 0);
            this.tCardNumber.Name = "tCardNumber";
            this.tCardNumber.Size = new System.Drawing.Size(19, 31);
            this.tCardNumber.TabIndex = 0;
            this.tCardNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.tCardNumber.TextChanged += new System.EventHandler(this.tCardNumber_TextChanged);
            // 
            // TextBox_CardReader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tCardNumber);
            this.Name = "TextBox_CardReader";
            this.Size = new System.Drawing.Size(19, 31);
            this.Load += new System.EventHandler(this.TextBox_CardReader_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion

        #endregion
    }

    //读入磁卡数据的OPOS
    public class CardReaderOPOS
    {
        /// <summary>
        /// Null until Open succeeds, and null again after ClosingCardReader.
        /// </summary>
        Microsoft.PointOfService.Msr myMSR;
        
        /// <summary>
        /// 打开OPOS磁卡读取器
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {

            // Returns false without touching any device when CardReadEnabled is off.
            // CardTrackNumber, default 2, picks the preferred track.
            bool CardReadEnabled = BELVANIA.Business.AppConfiguration.GetValue("CardReadEnabled", false);
            if (!CardReadEnabled)
            {
                return false;
            }
            string CardDevice = BELVANIA.Business.AppConfiguration.GetValue("CardDeviceName", "");
            CardTrack = Business.AppConfiguration.GetValue("CardTrackNumber", 2);
            try
            {
                PosExplorer explorer = new PosExplorer();
                DeviceInfo DevInf = null;
                // Looks the device up by its logical name first, then falls back to a reader whose
                // service object name equals the configured name.
                DevInf = explorer.GetDevice("Msr", CardDevice);
                //设备的使用检查
                if (DevInf == null)
                {
                    DeviceCollection devCol = explorer.GetDevices("Msr");
                    foreach (DeviceInfo Dev in devCol)
                    {
                        if (Dev.ServiceObjectName.Equals(CardDevice))
                        {
                            DevInf = Dev;
                            break;
                        }
                    }
                    
                }

                if (DevInf == null)
                {
                    Utility.WriteErrorLog("NOT FOUND the device by Name :" + CardDevice, "CardReaderOPOS.GetDevice ");
                    return false;
                }

                myMSR = (Msr)explorer.CreateInstance(DevInf);

                if (myMSR == null)
                {
                    Utility.WriteErrorLog("NOT FOUND the device by Name :" + CardDevice, "CardReaderOPOS.CreateInstance ");
                    return false;
                }
                myMSR.Open();

                // Claim waits up to 10 ms for exclusive access; a failure throws, lands in the
                // catch and makes Open return false.
                myMSR.Claim(10);		// Claims device
                myMSR.DeviceEnabled = true;
                // Data events are delivered only while DataEventEnabled is true; myMSR_DataEvent
                // sets it again after each event.
                myMSR.DataEventEnabled = true;
                myMSR.DecodeData = true; 	// OPOS decodes all data for us

                //Specifies event to call to receive input from device
                myMSR.DataEvent += new DataEventHandler(myMSR_DataEvent);

                //Specifies event to call if error occurs
                myMSR.ErrorEvent += new DeviceErrorEventHandler(myMSR_ErrorEvent);
                Utility.WriteLog("Card reader ready...", "Card device opened ");
                return true;
            }
            catch (Exception e)
            {
                Utility.WriteErrorLog(e.Message, "CardReaderOPOS.Open ");
                return false;
            }

        }
        /// <summary>
        /// 关闭读卡器
        /// </summary>
        public void ClosingCardReader()
        {
            if (myMSR == null) return;
            // Release and Close are tried separately, so a failed release still attempts the
            // close; PosControlException messages are dropped.
            try
            {
                Utility.WriteLog("Releasing....", "ClosingCardReader");
                myMSR.Release();
                Utility.WriteLog("Released .", "ClosingCardReader");
            }
            catch (PosControlException ex)
            {
                string LogMsg = ex.Message;
                
            }
            try
            {
                myMSR.Close();
            }
            catch (PosControlException ex)
            {
                string LogMsg = ex.Message;
            }
            // Clearing the field makes repeated calls return at once.
            myMSR = null;

        }

        public delegate void ErrorMessage(string Errors);
        /// <summary>
        /// 取得错误信息
        /// </summary>
        public event ErrorMessage SetErrorMessage;
        public void SetError(string Errors)
        {
            if (SetErrorMessage != null)
                SetErrorMessage(Errors);
        }
        /// <summary>
        /// 送出读入完成的信息的FUNCTION 
        /// </summary>
        public delegate void CardReader(string ReadData);
        /// <summary>
        /// Card读入完成的事件
        /// </summary>
        public event CardReader SetCardReaderEvent;
        /// <summary>
        /// 处理读入完成的数据
        /// </summary>
        /// <param name="ReadData"></param>
        public void CardReaderData(string ReadData)
        {
            if (SetCardReaderEvent != null)
                SetCardReaderEvent(ReadData);
        }
        /// <summary>
        /// 使用的卡磁道
        /// </summary>
        int CardTrack = 2;
        
        /// <summary>
        /// Card数据读入事件
        /// </summary>
        private void myMSR_DataEvent(object sender, DataEventArgs e)
        {
            // Each track is ASCII-decoded, and non-empty tracks go into TrackData keyed 1 to 3.
            System.Text.ASCIIEncoding encoder = new System.Text.ASCIIEncoding();
            try
            {
                Dictionary<int, string> TrackData = new Dictionary<int, string>();
                string CardNumber = string.Empty;
                CardNumber = encoder.GetString(myMSR.Track1Data);
                if (!string.IsNullOrEmpty(CardNumber) && CardNumber.Length > 0)
                {
                    TrackData.Add(1, CardNumber);
                }
                CardNumber = encoder.GetString(myMSR.Track2Data);
                if (!string.IsNullOrEmpty(CardNumber) && CardNumber.Length > 0)
                {
                    TrackData.Add(2, CardNumber);
                }
                CardNumber = encoder.GetString(myMSR.Track3Data);
                if (!string.IsNullOrEmpty(CardNumber) && CardNumber.Length > 0)
                {
                    TrackData.Add(3, CardNumber);
                }
                if (TrackData.Count > 0)
                {
                    // Prefers CardTrack; otherwise takes the first entry enumerated. For example,
                    // only track 1 present with CardTrack 2 yields track 1.
                    if (TrackData.ContainsKey(CardTrack))
                    {
                        CardNumber = TrackData[CardTrack];
                    }
                    else
                    {
                        foreach (string s in TrackData.Values)
                        {
                            CardNumber = s;
                            break;
                        }
                    }
                    Utility.WriteLog("Card Data read, length " + CardNumber.Length, " CardReader ");

                }
                else
                {
                    CardNumber = string.Empty;
                }
                // An empty string is passed on when no track held data, and the control ignores
                // it.
                CardReaderData(CardNumber);
                
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "CardReaderOPOS.Read ");
            }
            // OPOS clears DataEventEnabled when it delivers a data event, so it is set again here,
            // even after a failure, to receive the next swipe.
            myMSR.DataEventEnabled = true;  //Ready for next event

        }

        /// <summary>
        /// 在读卡器异常时会发生的事件
        /// </summary>
        private void myMSR_ErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            // Every device error is reported with the same fixed text, which reaches Error_Changed
            // through SetError and the control's timer.
            SetError("Card reader error.");
        }

    }

}
