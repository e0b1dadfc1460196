using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.PrintEnginee;

namespace BELVANIA.ValnoLor.Control_Button
{
    /// <summary>
    /// <b>功能：</b>开班/结班。Opens a terminal's register with its opening cash (a row of
    /// OpenCloseOperation, Terminal.FlagOpening set, which check-out needs) or closes it with the
    /// cash counted: the operation works out sales, pay-outs and the over/short, an over/short
    /// needs a reason, and a summary slip is printed.
    /// </summary>
    public partial class frmDailyProcess : Form
    {
        private Terminal _terminal;
        private OpenCloseOperation _operation = null;
        /// <summary>The operation closed with a difference, waiting for its reason.</summary>
        private OpenCloseOperation _closing = null;

        public frmDailyProcess(Terminal terminal)
        {
            _terminal = terminal;
            InitializeComponent();
            Language.Set(this);
        }

        private void frmDailyProcess_Load(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = tAmount;
            ShowStatus();
            tAmount.Focus();
        }

        private void tBox_Enter(object sender, EventArgs e)
        {
            keyboardCashinOut1.TargetControl = (Control)sender;
        }

        private void ShowStatus()
        {
            lblTerminal.Text = string.Format("{0}: {1}", Language.Get("Terminal", "Terminal"), _terminal);
            lblStatus.Text = string.Format("{0}: {1}", Language.Get("Status", "Status"), _terminal.RegisterStatus);
            lblExplanation.Visible = tExplanation.Visible = _closing != null;
            _operation = _terminal.FlagOpening ? OpenCloseOperation.GetLastestOpening(_terminal.TerminalNumber, _terminal.TerminalNumber) : null;
            btnOpen.Enabled = !_terminal.FlagOpening;
            btnCloseRegister.Enabled = _terminal.FlagOpening;
            if (_operation != null)
            {
                decimal sales = new Settlement().GetSum(_operation.OpenDateTime, DateTime.Now);
                decimal deposit = new Settlement().GetDepositOrWithdrawal(_terminal.TerminalNumber, _operation.OpenDateTime, DateTime.Now);
                lblInfo.Text = string.Format("{0}: {1}\r\n{2}: {3:0.00}\r\n{4}: {5:0.00}\r\n{6}: {7:0.00}\r\n{8}: {9:0.00}",
                    Language.Get("OpenTime", "Open time"), _operation.OpenDateTime.ToString("yyyy-MM-dd HH:mm"),
                    Language.Get("OpenCashBalance", "Opening cash"), _operation.OpenCashBalance,
                    Language.Get("TotalSalesCash", "Cash sales"), sales,
                    Language.Get("DepositOrWithdrawal", "Cash in/out"), deposit,
                    Language.Get("ExpectedCash", "Expected in drawer"), _operation.OpenCashBalance + sales + deposit);
            }
            else
            {
                lblInfo.Text = string.Empty;
            }
        }

        /// <summary>An empty box counts as 0.</summary>
        private bool GetAmount(out decimal amount)
        {
            lblErrMsg.Text = string.Empty;
            string v = tAmount.Text.Trim();
            amount = 0;
            if (v.Length > 0 && (!decimal.TryParse(v, out amount) || amount < 0 || amount > 99999999.99m))
            {
                lblErrMsg.Text = Language.Get("PleaseInputVaildDecimalValue", "Please input a valid decimal value");
                tAmount.Focus();
                return false;
            }
            return true;
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            decimal amount;
            if (!GetAmount(out amount)) return;
            try
            {
                _operation = OpenCloseOperation.Open(_terminal.TerminalNumber, App.CurrentUser.Id, amount, _terminal);
                SetRegisterStatus(true);
            }
            catch (Exception ex)
            {
                App.POSError(ex.Message);
                return;
            }
            List<string> lines = new List<string>();
            lines.Add(Language.Get("OpenRegister", "Open Register"));
            lines.Add(string.Format("{0}: {1}", Language.Get("Terminal", "Terminal"), _terminal.TerminalNumber));
            lines.Add(string.Format("{0}: {1}", Language.Get("OpenTime", "Open time"), _operation.OpenDateTime.ToString("yyyy-MM-dd HH:mm:ss")));
            lines.Add(string.Format("{0}: {1:0.00}", Language.Get("OpenCashBalance", "Opening cash"), amount));
            lines.Add(string.Format("{0}: {1}", Language.Get("User", "User"), App.CurrentUser.FullName));
            Print(lines);
            keyboardCashinOut1.SaveData();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Closes with the counted cash. A balanced drawer is saved by Close itself; a difference
        /// asks for its reason, and the second press saves it with the reason.
        /// </summary>
        private void btnCloseRegister_Click(object sender, EventArgs e)
        {
            try
            {
                if (_closing == null)
                {
                    decimal amount;
                    if (!GetAmount(out amount)) return;
                    if (_operation == null)
                    {
                        // The flag is set but no open operation exists: there is nothing to count.
                        SetRegisterStatus(false);
                        this.DialogResult = DialogResult.OK;
                        return;
                    }
                    _operation.Close(DateTime.Now, _terminal, App.CurrentUser.Id, amount);
                    if (_operation.TotalOverCash != 0)
                    {
                        _closing = _operation;
                        ShowStatus();
                        _operation = _closing;
                        lblErrMsg.Text = string.Format("{0}: {1:0.00}. {2}", Language.Get("CashOverShort", "Cash over/short"), _closing.TotalOverCash,
                            Language.Get("PleaseEnterTheReason", "Please enter the reason."));
                        tExplanation.Focus();
                        return;
                    }
                }
                else
                {
                    if (tExplanation.Text.Trim().Length == 0)
                    {
                        tExplanation.Focus();
                        return;
                    }
                    _closing.SetCashOverExplanation(_terminal, tExplanation.Text.Trim());
                    _closing.SetCashOverExplanation(tExplanation.Text.Trim());
                }
                SetRegisterStatus(false);
            }
            catch (Exception ex)
            {
                App.POSError(ex.Message);
                return;
            }

            List<string> lines = new List<string>();
            lines.Add(Language.Get("CloseRegister", "Close Register"));
            lines.Add(string.Format("{0}: {1}", Language.Get("Terminal", "Terminal"), _terminal.TerminalNumber));
            lines.Add(string.Format("{0}: {1}", Language.Get("OpenTime", "Open time"), _operation.OpenDateTime.ToString("yyyy-MM-dd HH:mm:ss")));
            lines.Add(string.Format("{0}: {1}", Language.Get("CloseTime", "Close time"), _operation.CloseDateTime.ToString("yyyy-MM-dd HH:mm:ss")));
            lines.Add(string.Format("{0}: {1:0.00}", Language.Get("OpenCashBalance", "Opening cash"), _operation.OpenCashBalance));
            lines.Add(string.Format("{0}: {1:0.00}", Language.Get("TotalSalesCash", "Cash sales"), _operation.TotalSalesCash));
            lines.Add(string.Format("{0}: {1:0.00}", Language.Get("DepositOrWithdrawal", "Cash in/out"), _operation.DepositOrWithdrawal));
            lines.Add(string.Format("{0}: {1:0.00}", Language.Get("CloseCashBalance", "Counted cash"), _operation.CloseCashBalance));
            lines.Add(string.Format("{0}: {1:0.00}", Language.Get("CashOverShort", "Cash over/short"), _operation.TotalOverCash));
            if (_operation.TotalOverCash != 0)
                lines.Add(string.Format("{0}: {1}", Language.Get("Reason", "Reason"), _operation.CashOverExplanation));
            lines.Add(string.Format("{0}: {1}", Language.Get("User", "User"), App.CurrentUser.FullName));
            Print(lines);
            keyboardCashinOut1.SaveData();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>Terminal.FlagOpening on this terminal's row, here and on the console.</summary>
        private void SetRegisterStatus(bool isOpening)
        {
            _terminal.FlagOpening = isOpening;
            _terminal.Update();
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable && App.ConsoleTerminal.TerminalNumber != _terminal.TerminalNumber)
                _terminal.Update(App.ConsoleTerminal);
        }

        private void Print(List<string> lines)
        {
            PrinterMapping printer = App.GetCheckOutPrinter();
            if (printer != null)
                App.PrintEnginee.PrintByCashinout(lines, printer);
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            keyboardCashinOut1.SaveData();
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
