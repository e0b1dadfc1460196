/*
 * Shows the checkout confirmation dialog: the change due, an optional tip entry and a toggle for
 * printing at checkout. Each public constructor first runs the private one (keypad wiring, layout,
 * print flag), then prefills the tip from the settlements' change amounts. Keypad labels, the all
 * button and typing all go through textBox_Tips, whose TextChanged handler keeps only digits and
 * dots and mirrors the result into the public Tips field. When the dialog closes with OK or
 * Cancel, the entered tip and the print choice are left in the public Tips and IsPrint fields.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Drawing;
using BELVANIA.Properties;

namespace BELVANIA.Forms
{
    /// <summary>
    /// <b>功能：</b>结账确认，显示实际找零
    /// </summary>
    public partial class frmCheckConfirm : Form
    {
        #region 变量定义
        private decimal changeDue; //应找零金额
        /// <summary>
        /// Read from App.IsRecordTips when the form is created; field initializers run before the
        /// constructor body, so the keypad loop below already sees this value.
        /// </summary>
        public bool IsTips = App.IsRecordTips;
        private string _ChangeName = Language.Get("Change", "Change");
        /// <summary>
        /// Tip amount as text, kept equal to the filtered contents of textBox_Tips by
        /// textBox_tips_TextChanged.
        /// </summary>
        public string Tips = string.Empty;
        /// <summary>
        /// Starts as true and is then replaced by the cached or configured value in the
        /// constructor.
        /// </summary>
        public bool IsPrint = true;
        #endregion

        #region 类构造函数
        /// <summary>
        /// 无参数构造函数，禁止调用
        /// </summary>
        private frmCheckConfirm()
        {
            InitializeComponent();
            Language.Set(this);
            foreach (Control l in panel1.Controls)
            {
                // Matches Tips0 to Tips9, TipsDot and TipsDel; textBox_Tips and label_Tips do not
                // start with "Tips", so they get no keypad handler and keep their visibility here.
                if (l.Name.StartsWith("Tips"))
                {
                    ((Label)l).Click += new EventHandler(ctrl_Click);
                    l.Visible = IsTips;

                }
            }
            textBox_Tips.Focus();
            if (!IsTips)
            {
                // Without the tip area the two buttons get a fixed 100x50 size and positions, and
                // the form shrinks to 520x277.
                this.btnOK.Size = new System.Drawing.Size(100, 50);
                this.btnOK.Location = new System.Drawing.Point(135, 168);
                this.btnCancel.Size = new System.Drawing.Size(100, 50);
                this.btnCancel.Location = new System.Drawing.Point(260, 168);
                this.Size = new System.Drawing.Size(520, 277);
                textBox_Tips.Visible = IsTips;
                label_Tips.Visible = IsTips;
                btnAllTips.Visible = IsTips;
            }

            // Lookup order for the print flag: the cached value under "CheckOutPrint.0" when that
            // key exists and is non-null, otherwise the CheckOutPrint setting, otherwise the
            // default true; a cached null leaves the default.
            string key = string.Format("CheckOutPrint.{0}", 0);
            object value = Cache.Get(key);
            if (Cache.ContainsKey(key))
            {
                if (value != null)
                {
                    IsPrint = Convert.ToBoolean(value);
                }
            }
            else
            {
                IsPrint = AppConfiguration.GetValue("CheckOutPrint", IsPrint);
            }
           
            // Shows the matching printer image and writes the flag back to the cache.
            SetPrint();

        }
        /// <summary>
        /// 检查对话框构造函数
        /// </summary>
        /// <param name="changeDue">应找零金额</param>
        public frmCheckConfirm(decimal changeDue,List<Settlement> Settlements)
            : this()
        {
            this.changeDue = changeDue;
            decimal i = 0;
            // The tip is prefilled only when the last settlement's SettlementTypeID is not 1, and
            // the list must be non-empty for this index to work. Example: change amounts 1.5 and 2
            // sum to 3.50.
            if (Settlements[Settlements.Count - 1].SettlementTypeID != 1)
            {
                foreach (Settlement item in Settlements)
                {
                    i = i + item.ChangeAmount;
                }
                // Assigning Text fires textBox_tips_TextChanged, which already sets Tips; the next
                // line sets the same value.
                textBox_Tips.Text = i.ToString("0.00", CultureInfo.InvariantCulture);
                Tips = i.ToString("0.00", CultureInfo.InvariantCulture);
            }
        }
   
            public frmCheckConfirm(decimal changeDue,List<Settlement> Settlements,string ChangeName)
            : this()
        {
            this.changeDue = changeDue;
            decimal i = 0;
            if (Settlements[Settlements.Count - 1].SettlementTypeID != 1)
            {
                foreach (Settlement item in Settlements)
                {
                    i = i + item.ChangeAmount;
                }
                textBox_Tips.Text = i.ToString("0.00", CultureInfo.InvariantCulture);
                Tips = i.ToString("0.00", CultureInfo.InvariantCulture);
            }
            // Replaces the localized "Change" caption that frmCheckConfirm_Load puts in front of
            // the amount.
            _ChangeName = ChangeName;
        }
        #endregion

        #region 事件响应，包括"确定"按钮和"取消"按钮的事件响应
        /// <summary>
        /// 管理窗体加载时显示应找零金额信息，然后自动右移150像素
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmCheckConfirm_Load(object sender, EventArgs e)
        {
            // The {1:c} format uses the current culture's currency symbol and decimals.
            lblChange.Text = string.Format("{0}: {1:c}", _ChangeName, changeDue);
            this.Left += 150;
        }

        private void ctrl_Click(object sender, EventArgs e)
        {
            Label l = (Label)sender;

            // Any other label text is appended; "←" removes the last character, and an empty Tips
            // stays empty.
            if (l.Text != "←")
            {
                Tips += l.Text;

            }
            else
            {
                int length = Tips.Length;
                if (length > 1)
                {
                    Tips = Tips.Substring(0, Tips.Length - 1);
                }
                else
                {
                    Tips = string.Empty;
                }
            }
            // Setting Text runs the TextChanged filter, so appended characters other than digits
            // and dots are dropped from Tips; the caret is then moved to the end.
            textBox_Tips.Text = Tips;
            textBox_Tips.SelectionStart = Tips.Length;
        }

        /// <summary>
        /// 点击确定按钮之后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 点击取消按钮之后触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void textBox_tips_TextChanged(object sender, EventArgs e)
        {
            string text = textBox_Tips.Text;
            string number = StringToNumber(text);
            // Text is rewritten only when it differs, because the rewrite fires TextChanged again;
            // the second pass sees already-filtered text and stops.
            if (text != number)
            {
                textBox_Tips.Text = number;
            }
            Tips = number;
        }

        /// <summary>
        /// Keeps digits and '.' characters in their order and drops everything else, so "1,2a.5"
        /// becomes "12.5".
        /// </summary>
        private string StringToNumber(string value)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value.Length; i++)
            {
                if (char.IsNumber(value[i]) || value[i] == '.')
                {
                    sb.Append(value[i]);
                }
            }
            return sb.ToString();
        }

        private void btnAll_Click(object sender, EventArgs e)
        {
            // Puts the full change due into the box, and TextChanged then copies it into Tips.
            textBox_Tips.Text = changeDue.ToString("0.00");
        }

        private void label2_Click(object sender, EventArgs e)
        {
            // Toggles the flag and saves it twice: once as a general setting and once for this
            // terminal's number.
            IsPrint = !IsPrint;
               
            new BELVANIA.Business.Configuration().SaveConfig("CheckOutPrint", IsPrint.ToString(), ConfigValueType.String);
            new BELVANIA.Business.Configuration().SaveConfig("CheckOutPrint", IsPrint.ToString(), ConfigValueType.String, App.ConsoleTerminal.TerminalNumber, 1);
            SetPrint();

        }

        private void SetPrint()
        {
            if (IsPrint)
            {
                label2.Image = Resources.printer1;
            }
            else
            {
                label2.Image = Resources.printer2;
            }
            // This is the same key the constructor reads, so the next dialog starts from this
            // choice.
            string key = string.Format("CheckOutPrint.{0}", 0);
            Cache.Set(key, IsPrint);
        }
        #endregion
    }
}
