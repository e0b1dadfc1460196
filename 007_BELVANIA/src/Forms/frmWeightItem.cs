/*
 * Shows a dialog that collects a quantity or weight and a unit price for one product, and reads
 * weight live from a serial-port scale. The constructor opens the port from saved port and baud
 * settings when they are usable. The serial callback matches each reading against a regular
 * expression and passes it to the UI thread, which converts it to the product's unit and writes it
 * into the weight box. An on-screen number pad follows whichever of the price, weight and amount
 * boxes has focus, and typing an amount derives the missing weight or price. OK validates both
 * fields into the values exposed by Quantity and Price, and changing the port or baud combo saves
 * the setting and reopens the port.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.Controls;

using static BELVANIA.Business.Terminal;
using System.IO.Ports;
using System.Threading;

namespace BELVANIA.Forms
{
    public partial class frmWeightItem : System.Windows.Forms.Form
    {
        /// <summary>
        /// Product passed by the public constructor; its name, unit and price drive the display,
        /// validation and unit conversion.
        /// </summary>
        private Product newProduct;
        private NumberKeyPad numpad = null;
        /// <summary>
        /// Hold the validated price and quantity, which callers read through Price and Quantity
        /// after the dialog returns OK; tAmount_TextChanged also writes them directly.
        /// </summary>
        private decimal _Price = 0;
        private decimal ItemWeight = 0;

        /// <summary>
        /// Private, so every instance goes through the Product overload. initWeight runs here
        /// before newProduct is set, which is why UpdateTextBox checks for null. The combo handlers
        /// are attached after initWeight has set the combos' text, so that initial selection does
        /// not save settings or reopen the port.
        /// </summary>
        private frmWeightItem()
        {
            this.InitializeComponent();
            Language.Set(this);
            initWeight();
            cmbWeightPort.SelectedIndexChanged += new EventHandler(cmbWeightPort_SelectedIndexChanged);
            cmbBaudRate.SelectedIndexChanged += new EventHandler(cmbBaudRate_SelectedIndexChanged);
        }
        public frmWeightItem(Product product) : this()
        {
            this.newProduct = product;

            this.tbOpenItemName.Text = newProduct.Name;
            this.lblUnit.Text = newProduct.UnitName;

            // The configured default weight is pre-filled unless it is "0", the fallback used when
            // no value is saved.
            string defWeight = AppConfiguration.GetValue("ProductWeightDefaultValue", "0");

            if(defWeight!="0")
            {
                this.tWeight.Text = defWeight;
            }
        }

        private void frmWeightItem_Load(object sender, EventArgs e)
        {
            loadNumPad();

            #region regexcall
            // The pattern in reg can be overridden by a text file in the data directory; when the
            // file is absent, the built-in pattern is written there so it can be edited later.
            string regFile = Cache.GetDataDir("weigthregex.txt");
            if (System.IO.File.Exists(regFile))
            {
                reg = System.IO.File.ReadAllText(regFile);
            }
            else {
                System.IO.File.WriteAllText(regFile, reg);
            }
            #endregion

            _Price = Convert.ToDecimal(newProduct.Price);
            // With a positive price the price box is locked and the pad starts on weight; with a
            // zero or negative price the user enters the price first, and Enter on the pad then
            // moves to weight.
            if (_Price > 0)
            {
                tPrice.Text = Convert.ToDouble(newProduct.Price).ToString();
                tPrice.TabIndex = 10;
                tPrice.ReadOnly = true;
                TextBox txt = tWeight;

                //初始化面板输入
                numpad.IsNew = true;
                numpad.TargetControl = txt;
                numpad.InputType = NumberKeyPad.InputValueType.Decimal;
                numpad.InputLength = 8;
                txt.SelectAll();
                txt.Focus();
            }
            else
            {
                tWeight.TabIndex = 10;
                tPrice.TabIndex = 0;
                TextBox txt = tPrice;

                //初始化面板输入
                numpad.IsNew = true;
                numpad.TargetControl = txt;
                numpad.InputType = NumberKeyPad.InputValueType.Decimal;
                numpad.InputLength = 8;
                txt.SelectAll();
                txt.Focus();
            }

            // Enter handlers for these two boxes are attached only after the initial focus is set;
            // tAmount's handler is wired in the designer.
            tWeight.Enter += new EventHandler(txtBox_Enter);
            tPrice.Enter += new EventHandler(txtBox_Enter);
        }

        private void loadNumPad()
        {
            List<System.Windows.Forms.Control> ctrlsList = new List<Control>();
            ctrlsList.Add(this.tPrice);
            ctrlsList.Add(this.tWeight);
            ctrlsList.Add(this.tAmount);
            // The pad is given the three editable boxes; this single instance is retargeted by
            // txtBox_Enter and numpad_EnterKeyPressed.
            this.numpad = new NumberKeyPad(ctrlsList);
            this.pnlNumberKeyboard.Controls.Add(this.numpad);

            numpad.EnterKeyPressed +=new EventHandler(numpad_EnterKeyPressed);
        }
        /// <summary>
        /// Enter on the price box advances to weight; Enter on any other box acts like OK, which
        /// closes the dialog only if validation passes.
        /// </summary>
        void numpad_EnterKeyPressed(object sender, EventArgs e)
        {
            if (numpad.TargetControl.Name == tPrice.Name)
            {
                TextBox txt = tWeight;
                numpad.IsNew = true;
                numpad.TargetControl = txt;
                numpad.InputType = NumberKeyPad.InputValueType.Decimal;
                numpad.InputLength = 8;
                txt.SelectAll();
                txt.Focus();
            }
            else 
            {
                buttonOK_Click(null, e);
            }
        }
        /// <summary>
        /// Whenever a numeric box gains focus, the pad targets it, starts fresh input, and accepts
        /// decimals with an input length of 8.
        /// </summary>
        void txtBox_Enter(object sender, EventArgs e)
        {
            TextBox txt = (TextBox)sender;
            numpad.IsNew = true;
            numpad.TargetControl = txt;
            numpad.InputType = NumberKeyPad.InputValueType.Decimal;
            numpad.InputLength = 8;
            txt.SelectAll();
            txt.Focus();
        }

        /// <summary>
        /// Parses tWeight into ItemWeight and tPrice into _Price, stopping at the first failure
        /// with focus on the offending box and a message in lblErrMsg.
        /// </summary>
        private bool validateInput()
        {
            lblErrMsg.Text = string.Empty;
            // For weight units an empty weight box passes this block and leaves ItemWeight at
            // whatever value it already held; other units require a positive number.
            if (App.IsWeigthUnit(newProduct.UnitName))
            {
                if (tWeight.Text.Trim().Length > 0)
                {
                    if (!decimal.TryParse(tWeight.Text.Trim(), out ItemWeight))
                    {
                        tWeight.Focus();
                        lblErrMsg.Text = "请填写正确的重量！";
                        return false;
                    }
                    if (ItemWeight <= 0)
                    {
                        tWeight.Focus();
                        lblErrMsg.Text = "重量应该大于0";
                        return false;
                    }
                }
            }
            else 
            {
                if (tWeight.Text.Trim().Length == 0)
                {
                    tWeight.Focus();
                    lblErrMsg.Text = "请输入数量！";
                    return false;
                }
                if (!decimal.TryParse(tWeight.Text.Trim(), out ItemWeight))
                {
                    tWeight.Focus();
                    lblErrMsg.Text = "请填写正确的数量！";
                    return false;
                }
                if (ItemWeight <= 0)
                {
                    tWeight.Focus();
                    lblErrMsg.Text = "数量应该大于0";
                    return false;
                }
            }
            // Both values must stay below 9999999.99; for example, 9999999.98 passes while
            // 9999999.99 fails.
            if (ItemWeight >= Convert.ToDecimal(9999999.99))
            {
                tWeight.Focus();
                lblErrMsg.Text = Language.Get("TheItemPriceIsExtraLarge", BELVANIA.Properties.Resources.TheItemPriceIsExtraLarge);
                return false;
            }

            if (!decimal.TryParse(tPrice.Text.Trim(), out _Price))
            {
                tPrice.Focus();
                lblErrMsg.Text = Language.Get("PleaseInputItemPriceWithLegalFormat", BELVANIA.Properties.Resources.PleaseInputItemPriceWithLegalFormat);
                return false;
            }    

            if (_Price >= Convert.ToDecimal(9999999.99))
            {
                tPrice.Focus();
                lblErrMsg.Text = Language.Get("TheItemPriceIsExtraLarge", BELVANIA.Properties.Resources.TheItemPriceIsExtraLarge);
                return false;
            }           

            return true;
        }

        public decimal Quantity
        {
            get
            {
                return this.ItemWeight;
            }
        }
        public decimal Price
        {
            get 
            {
                return _Price;
            }
        }
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (validateInput())
            {
                this.DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Typing a total amount derives the missing value, rounded to two places. With price 4, an
        /// amount of 10 sets weight to 2.5; with no price but weight 2, an amount of 9 sets price
        /// to 4.5. Non-numeric or non-positive amounts change nothing.
        /// </summary>
        private void tAmount_TextChanged(object sender, EventArgs e)
        {
            if (tAmount.Text.Trim().Length > 0)
            {
                decimal amount = 0;
                if (decimal.TryParse(tAmount.Text.Trim(), out amount))
                {
                    if (amount > 0)
                    {
                        if (_Price > 0)
                        {
                            ItemWeight = Math.Round(amount / _Price, 2);
                            tWeight.Text = ItemWeight.ToString();
                        }
                        else if (ItemWeight > 0)
                        {
                            _Price = Math.Round(amount / ItemWeight, 2);
                            tPrice.Text = _Price.ToString();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens the scale port only when the saved port name starts with COM and the saved baud
        /// rate is one of the combo's entries; otherwise the port object exists but stays closed.
        /// Any exception, such as an unavailable port, is logged and the form continues without a
        /// scale.
        /// </summary>
        private void initWeight()
        {
            try
            {
                serialPort = new SerialPort();
                string portName = AppConfiguration.GetValue("ScalePortName", "COM4");
                if (portName.ToUpper().StartsWith("COM", StringComparison.CurrentCultureIgnoreCase))
                {
                    serialPort.PortName = portName.ToUpper();
                    cmbWeightPort.Text = portName.ToUpper();
                    
                    int baudRate = AppConfiguration.GetValue("ScaleBaudRate", 9600);
                    if (cmbBaudRate.Items.Contains(baudRate.ToString()))
                    {
                        cmbBaudRate.Text = baudRate.ToString();
                        serialPort.BaudRate = baudRate;
                        serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
                        // The delegate is created before Open so it exists before the first
                        // DataReceived callback can use it.
                        updateText = new UpdateTextEventHandler(UpdateTextBox);
                        serialPort.Open();
                        this.FormClosing += new FormClosingEventHandler(frmWeightItem_FormClosing);
                    }
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "frmWeightItem.initWeight");
            }
        }

        /// <summary>
        /// Default pattern: an optional minus sign, one or two digits, a dot, then one to three
        /// digits.
        /// </summary>
        string reg = "\\-{0,1}\\d{1,2}\\.\\d{1,3}";

        /// <summary>
        /// Runs on a serial-port worker thread rather than the UI thread, so the parsed value is
        /// marshalled back with BeginInvoke.
        /// </summary>
        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string data = "";
            try
            {
                //显示数据接收，系统休眠 10 毫秒，确保可以读取到一条完整的信息
                System.Threading.Thread.Sleep(10);

                if (!serialPort.IsOpen)
                {
                    return;
                }

                //读取串口缓冲数据
                data = serialPort.ReadExisting();

                //本地电子称：-00.105kg
                System.Text.RegularExpressions.Match tagDateMatches = System.Text.RegularExpressions.Regex.Match(data, reg);
                // For a frame like "-00.105kg" the match is "-00.105", which the replace turns
                // into "-0.105" and which parses to -0.105.
                if (tagDateMatches.Success)
                {
                    //将结果内容格式化为双浮点数                        
                    string date = tagDateMatches.Value.Replace("00.", "0.");
                    double returnDate;
                    if (double.TryParse(date, out returnDate))
                    {
                        // Only changed readings reach the UI, so a scale repeating the same value
                        // does not keep rewriting the weight box.
                        if (lastvalue != returnDate)
                        {
                            lastvalue = returnDate;
                            this.BeginInvoke(updateText, new object[] { lastvalue.ToString() });
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors are logged together with the raw data and the pattern in use.
                Utility.WriteErrorLog("serialPort_DataReceived", ex.Message+" Data:"+data+" Regex:"+reg);
	            
            }
        }

        /// <summary>
        /// 运用多线程，实时抓取单片机发送数据
        /// </summary>
        /// <param name="s">线程传递参数</param>
        private void UpdateProc(object s)
        {
            try
            {
                string returnDatas = s as string;

                // Invoke blocks this thread until UpdateTextBox has run on the UI thread.
                this.Invoke(updateText, new object[] { returnDatas });
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "frmItemQty.UpdateProc.Invoke");
            }
        }

        public delegate void UpdateTextEventHandler(string text);
        SerialPort serialPort;
        private UpdateTextEventHandler updateText;
        
        /// <summary>
        /// Converts a scale reading to the product's unit before display. It multiplies by 2 or 20
        /// for the matching unit names and by 1000 when the unit is 克 or g, so 0.105 becomes 105
        /// for g. Any other unit shows the reading unchanged.
        /// </summary>
        private void UpdateTextBox(string weight) 
        {
            if (newProduct != null)
            {
                if (newProduct.UnitName.Trim() == "斤" || newProduct.UnitName.Trim() == "市斤")
                {
                    weight = (System.Convert.ToDouble(weight) * 2).ToString();
                }
                else if (newProduct.UnitName.Trim() == "两")
                {
                    weight = (System.Convert.ToDouble(weight) * 20).ToString();
                }
                else if (newProduct.UnitName.Trim() == "克" || newProduct.UnitName.Trim().ToLower() == "g")
                {
                    weight = (System.Convert.ToDouble(weight) * 1000).ToString();
                }
            }
            tWeight.Text = weight;
        }
        
        /// <summary>
        /// Releases the port when the dialog closes; any error from closing is ignored.
        /// </summary>
        void frmWeightItem_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                serialPort.Close();
                serialPort.Dispose();
            }
            catch { }
        }

        string laststring = string.Empty;
        double lastvalue = 0;

        /// <summary>
        /// Saves the new port name, releases the current port, then reruns initWeight, which reads
        /// the saved value back from configuration.
        /// </summary>
        private void cmbWeightPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            new AppConfiguration().Save("ScalePortName", cmbWeightPort.Text);
            try
            {
                serialPort.Close();
                serialPort.Dispose();
            }
            catch { }
            initWeight();
        }

        /// <summary>
        /// Uses the same save, release and reopen sequence as the port combo, this time for the
        /// baud rate.
        /// </summary>
        private void cmbBaudRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            new AppConfiguration().Save("ScaleBaudRate", cmbBaudRate.Text);
            try
            {
                serialPort.Close();
                serialPort.Dispose();
            }
            catch { }
            initWeight();
        }
    }
}
