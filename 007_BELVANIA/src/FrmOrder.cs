/*
 * Lets a user move two open orders (UsedTable records) to other tables, or merge them, from a
 * dialog. The constructor fills each order's panel from its SalesOrderID, wires the on-screen
 * keypad and starts a timer. The keypad appends digits to whichever entry box last had focus, and
 * each box's TextChanged handler keeps its entry at five characters or fewer. On Change,
 * CheckChange compares both orders against the local and remote UsedTable lists, the entries are
 * checked against App.Tables, Delete saves both orders with status 0, and both are saved again
 * with any new TableID and status 4. Merge passes both orders to MultipleEngine.MergeOrder and
 * writes two audit entries when it succeeds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.AuditLog;
namespace BELVANIA
{
	public class FrmOrder : Form
	{
		private System.Windows.Forms.Label lblTableCode;
		/// <summary>
		/// Holds the twelve keypad labels; the constructor casts every child to Label, so only
		/// Labels may be added here.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBoxPartySize;
		private System.Windows.Forms.Label PartySizeDel;
		private System.Windows.Forms.Label PartySize0;
		private System.Windows.Forms.Label PartySize9;
		private System.Windows.Forms.Label PartySize8;
		private System.Windows.Forms.Label PartySize7;
		private System.Windows.Forms.Label PartySize6;
		private System.Windows.Forms.Label PartySize5;
		private System.Windows.Forms.Label PartySize4;
		private System.Windows.Forms.Label PartySize3;
		private System.Windows.Forms.Label PartySize2;
		private System.Windows.Forms.Label PartySize1;
		private System.Windows.Forms.Label PartySizeClear;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBoxOne;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelTimeOne;
		private System.Windows.Forms.Label labelTerminalOne;
		private System.Windows.Forms.TextBox tOrderOne;
		private System.Windows.Forms.GroupBox groupBoxTwo;
		private System.Windows.Forms.Label labelTimeTwo;
		private System.Windows.Forms.Label labelTerminalTwo;
		private System.Windows.Forms.TextBox tOrderTwo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Started by the constructor with a 3000 ms interval and raises timer_Tick.
		/// </summary>
		private System.Windows.Forms.Timer timer = new Timer();
		/// <summary>
		/// True while keypad input goes to the first order's entry, false for the second; only the
		/// two Enter handlers change it, and the keypad Labels take no focus, so it survives keypad
		/// clicks.
		/// </summary>
		private bool IsOne = true;
		/// <summary>
		/// The two orders shown; both must be set through the two-argument constructor before any
		/// handler runs, since every handler dereferences them.
		/// </summary>
		private UsedTable _OrderOne = null;
		private UsedTable _OrderTwo = null;
		/// <summary>
		/// 要换的台
		/// </summary>
		public string OrderOneTable = "";
		/// <summary>
		/// 换到的台
		/// </summary>
		public string OrderTwoTable = "";
		/// <summary>
		/// buttonOK_Click clears it while it works and sets it back on each of its exits except the
		/// one taken when CheckChange reports a change.
		/// </summary>
		private bool iscolse = true;
		private System.Windows.Forms.Button btnMerge;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Language.Set runs after InitializeComponent so the controls it works on already exist.
        /// </summary>
        public FrmOrder()
        {
            InitializeComponent();
			Language.Set(this);
        }
        /// <summary>
        /// SalesOrderID must be at least 15 characters, and its first 14 must be digits in year,
        /// month, day, hour, minute, second order; otherwise Substring or the DateTime constructor
        /// throws here.
        /// </summary>
        public FrmOrder(UsedTable OrderOne, UsedTable OrderTwo)
            : this()
        {
            _OrderOne = OrderOne;
            _OrderTwo = OrderTwo;
            lblTableCode.Text = OrderOne.TableID.ToString();
            // Seven characters from index 8 form the panel title: the hour, minute and second
            // digits plus one more.
            groupBoxOne.Text = OrderOne.SalesOrderID.Substring(8, 7);
            groupBoxTwo.Text = OrderTwo.SalesOrderID.Substring(8, 7);
            labelTerminalOne.Text = _OrderOne.TerminalNumber;
            labelTerminalTwo.Text = _OrderTwo.TerminalNumber;

            // Year from chars 0-3, month 4-5, day 6-7, hour 8-9, minute 10-11, second 12-13; for
            // example hour digits 18, minute 32 and second 50 display as 6:32PM.
            int y = Convert.ToInt32(_OrderOne.SalesOrderID.Substring(0, 4));
            int m = Convert.ToInt32(_OrderOne.SalesOrderID.Substring(4, 2));
            int d = Convert.ToInt32(_OrderOne.SalesOrderID.Substring(6, 2));
            int h = Convert.ToInt32(_OrderOne.SalesOrderID.Substring(8, 2));
            int mm = Convert.ToInt32(_OrderOne.SalesOrderID.Substring(10, 2));
            int s = Convert.ToInt32(_OrderOne.SalesOrderID.Substring(12, 2));
            labelTimeOne.Text = new DateTime(y, m, d, h, mm, s).ToString("h:mmtt MMM d,yyyy");

            y = Convert.ToInt32(_OrderTwo.SalesOrderID.Substring(0, 4));
            m = Convert.ToInt32(_OrderTwo.SalesOrderID.Substring(4, 2));
            d = Convert.ToInt32(_OrderTwo.SalesOrderID.Substring(6, 2));
            h = Convert.ToInt32(_OrderTwo.SalesOrderID.Substring(8, 2));
            mm = Convert.ToInt32(_OrderTwo.SalesOrderID.Substring(10, 2));
            s = Convert.ToInt32(_OrderTwo.SalesOrderID.Substring(12, 2));
            labelTimeTwo.Text = new DateTime(y, m, d, h, mm, s).ToString("h:mmtt MMM d,yyyy");

            // Keypad clicks are wired here rather than in InitializeComponent, so a form built
            // with the parameterless constructor has a dead keypad.
            foreach (Control uti in groupBoxPartySize.Controls)
            {
                ((Label)uti).Click += new EventHandler(FrmOrder_Click);
            }
            // Focus on a box picks the target of later keypad input.
            tOrderOne.Enter += new EventHandler(tOrderOne_Enter);
            tOrderTwo.Enter += new EventHandler(tOrderTwo_Enter);

            timer.Interval = 3000;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Enabled = true;
        }

        /// <summary>
        /// Builds a space-separated list of the remote terminals that have a UsedTable for this
        /// order's table; for example, matches on terminals 01 and 03 give "01 03 ".
        /// </summary>
        string GetTerminals(UsedTable ut)
        {
            string t = string.Empty;
            foreach (Terminal te in App.RemoteTerminals)
            {
                t += GetTerminal(te, ut);
            }
            return t;
        }
        /// <summary>
        /// Returns the terminal number plus one trailing space when that terminal has a UsedTable
        /// for ut.TableID, else an empty string.
        /// </summary>
        string GetTerminal(Terminal Ter, UsedTable ut)
        {
            UsedTable _ut = App.MonkeyUsedTable.Get(Ter, ut.TableID);
            if (_ut != null)
                return Ter.TerminalNumber + " ";
            else
                return string.Empty;
        }

		/// <summary>
		/// Target of the timer, which ticks every 3 seconds once the constructor has run.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// The button's designer DialogResult is Cancel and is applied when it is clicked, so on a
		/// modal form each early return below still ends the dialog with Cancel unless OK is set.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			
			this.iscolse = false;
			try
			{
            
                // Runs before any validation, so an order already changed elsewhere closes the
                // dialog with OK and nothing is saved.
                bool Ischange = CheckChange();
                if (Ischange)
                {
					MessageBox.Show("Conflit is resolved by other terminal.");
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }

				// Both entries empty means nothing to change.
				if (OrderOneTable.Length<1 && OrderTwoTable.Length<1)
				{
					iscolse = true;
					return;
				}
				
				// Only identical non-empty entries reach this, because both-empty returned above;
				// an empty entry next to a filled one passes.
				if (OrderOneTable==OrderTwoTable)
				{
					App.POSInfo(Language.Get("TableIsTheSame", "Table is the same ! "));//"台号相同 ／ Table is the same ! "
					this.iscolse = true;
					return;
				}

				// 0 stands for no entry, so the matching TableID is left as it is.
				int OneId = 0;
				int TwoId = 0;
				if (OrderOneTable.Length>0)
				{
					// The TextChanged handlers limit entries to five characters, so this cannot
					// exceed the Int32 range; other conversion failures land in the catch below.
					int OneTable = Convert.ToInt32(OrderOneTable);
					if (!App.Tables.Exists(d=>d.Id == OneTable))
					{
						App.POSInfo(Language.Get("ThereIsNotTable", "There is not Table ")+OneTable.ToString());//"不存在的台号: "
						this.iscolse = true;
						return;
					}
					OneId = App.Tables.Find(d=>d.Id == OneTable).Id;
				}
				if (OrderTwoTable.Length>0)
				{
					int TwoTable = Convert.ToInt32(OrderTwoTable);
					if (!App.Tables.Exists(d=>d.Id == TwoTable))
					{
						App.POSInfo(Language.Get("ThereIsNotTable", "There is not Table ")+TwoTable.ToString());//"不存在的台号: "
						this.iscolse = true;
						return;
					}
					TwoId = App.Tables.Find(d=>d.Id == TwoTable).Id;
				}
				//取消原有总帐单
				Delete();
				// Delete runs before the new IDs are assigned, so its status-0 saves carry the old
				// TableID values.
				if (OneId!=0)
				{
					_OrderOne.TableID=OneId;
				}
				if (TwoId!=0)
				{
					_OrderTwo.TableID=TwoId;
				}

				// These saves write the new TableID together with the status 4 that Delete left on
				// the objects.
				App.MultipleEngine.SaveUsedTable(_OrderOne);
                App.MultipleEngine.SaveUsedTable(_OrderTwo);
				
				
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch(Exception  ex)
			{
				// Any failure is shown to the user and the dialog stays with its Cancel result.
				App.POSInfo(ex.Message +" "+ex.InnerException);
			}
			this.iscolse = true;
		}

		/// <summary>
		/// Each order is saved once with TableStausID 0 and then left at 4 in memory only;
		/// buttonOK_Click relies on that 4 being persisted by its own later saves.
		/// </summary>
		private void Delete()
		{
            TableStaus ts = _OrderOne.TableStatus;
            _OrderOne.TableStausID = 0;
            App.MultipleEngine.SaveUsedTable(_OrderOne);

            _OrderOne.TableStausID = 4;
            TableStaus ts1 = _OrderTwo.TableStatus;
            _OrderTwo.TableStausID = 0;
            App.MultipleEngine.SaveUsedTable(_OrderTwo);
            _OrderTwo.TableStausID = 4;
		}

		private void tOrderOne_Enter(object sender, EventArgs e)
		{
			IsOne = true;
		}

		private void tOrderTwo_Enter(object sender, EventArgs e)
		{
			IsOne = false;
		}




		/// <summary>
		/// Shared by all keypad labels and routed by IsOne: text starting with a digit is appended,
		/// "Del" in any case removes the last character, and any other text such as "Clear" empties
		/// the entry.
		/// </summary>
		private void FrmOrder_Click(object sender, EventArgs e)
		{
			string OrderNumber = ((Label)sender).Text;
			if (IsOne)
			{
				if (char.IsNumber(OrderNumber[0]))
				{
					OrderOneTable += OrderNumber;
				}
				else if (OrderNumber.Equals("del", StringComparison.CurrentCultureIgnoreCase))
				{
					int length = OrderOneTable.Length;
					if (length>1)
					{
						OrderOneTable = OrderOneTable.Substring(0,length-1);
					}
					else
					{
						OrderOneTable = "";
					}
				}
				else
				{
					OrderOneTable = "";
				}
				// Assigning the box raises its TextChanged handler, which enforces the
				// five-character limit; for example "12345" plus "6" becomes "123456", the box is
				// cut to "12345" and the handler's second run sets OrderOneTable back to "12345".
				tOrderOne.Text = OrderOneTable;
			}
			else
			{

				if (char.IsNumber(OrderNumber[0]))
				{
					OrderTwoTable += OrderNumber;
				}
				else if (OrderNumber.Equals("del", StringComparison.CurrentCultureIgnoreCase))
				{
					int length = OrderTwoTable.Length;
					if (length>1)
					{
						OrderTwoTable = OrderTwoTable.Substring(0,length-1);
					}
					else
					{
						OrderTwoTable = "";
					}
				}
				else
				{
					OrderTwoTable = "";
				}
				tOrderTwo.Text = OrderTwoTable;
			}
		}

		/// <summary>
		/// When App.CheckNumber returns false, the box takes the value it hands back through ref
		/// and the handler runs again on that text; entries over five characters are cut to five,
		/// and only an accepted entry of at most five characters is copied to OrderOneTable.
		/// </summary>
		private void tOrderOne_TextChanged(object sender, System.EventArgs e)
		{
			string number = tOrderOne.Text.Trim();
			if (!App.CheckNumber(ref number))
			{
				tOrderOne.Text = number;
			}
			else if (number.Length>5)
			{
				tOrderOne.Text = number.Substring(0,5);
			}
			else
				OrderOneTable = number;
		}

		/// <summary>
		/// Same rules as tOrderOne_TextChanged, applied to the second order's box and
		/// OrderTwoTable.
		/// </summary>
		private void tOrderTwo_TextChanged(object sender, System.EventArgs e)
		{
			string number = tOrderTwo.Text.Trim();
			if (!App.CheckNumber(ref number))
			{
				tOrderTwo.Text = number;
			}
			else if (number.Length>5)
			{
				tOrderTwo.Text = number.Substring(0,5);
			}
			else
				OrderTwoTable = number;
		}
        /// <summary>
        /// Closes with OK when both orders are found under the local terminal, or, when the orders
        /// belong to different terminals, when either is no longer found under its own terminal;
        /// otherwise it leaves the form open.
        /// </summary>
        private void CheckIsChange()
        {
            UsedTable ut = App.MonkeyUsedTable.GetBySalesOrderID(_OrderOne.SalesOrderID, App.LocalTerminal.TerminalNumber);
            UsedTable _ut = App.MonkeyUsedTable.GetBySalesOrderID(_OrderTwo.SalesOrderID, App.LocalTerminal.TerminalNumber);
            if (_ut != null && ut != null)
            {
                DialogResult = DialogResult.OK;
                this.Close();
                return;

            }
            else if (_OrderOne.TerminalNumber != _OrderTwo.TerminalNumber)
            {
                UsedTable ut1 = App.MonkeyUsedTable.GetBySalesOrderID(_OrderOne.SalesOrderID,
                    _OrderOne.TerminalNumber);
                if (ut1 == null)//终端有变 原单已被结走
                {
                    DialogResult = DialogResult.OK;
                    this.Close();
                    return;
                }
                else
                {
                    UsedTable ut2 = App.MonkeyUsedTable.GetBySalesOrderID(_OrderTwo.SalesOrderID,
                        _OrderTwo.TerminalNumber);
                    if (ut2 == null)
                    {
                        DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same scan over the local list and then the remote list: for the first two
        /// entries carrying either SalesOrderID, it returns true if their TableIDs differ, and a
        /// single match also returns true. For example, local matches on tables 5 and 7 give true,
        /// while 5 and 5 move on to the remote scan. No matches in either list give false, and
        /// matches past the second are not examined.
        /// </summary>
        private bool CheckChange()
        {
            int count = 0;
            int oldTabID = 0;

            Dictionary<int, UsedTable> uts = App.MonkeyUsedTable.GetAll();
            foreach (UsedTable ut in uts.Values)
            {
                if (ut.SalesOrderID == _OrderOne.SalesOrderID || ut.SalesOrderID == _OrderTwo.SalesOrderID)
                {
                    count += 1;
                    if (count == 2)
                    {
                        if (oldTabID != ut.TableID)
                        {
                            return true;
                        }
                        break;
                    }
                    oldTabID = ut.TableID;
                }
            }

            if (count == 1)
                return true;

            count = 0;
            oldTabID = 0;
            Dictionary<int, UsedTable> utRs = App.MonkeyUsedTable.GetRemoting();
            foreach (UsedTable ut in utRs.Values)
            {
                if (ut.SalesOrderID == _OrderOne.SalesOrderID || ut.SalesOrderID == _OrderTwo.SalesOrderID)
                {
                    count += 1;
                    if (count == 2)
                    {
                        if (oldTabID != ut.TableID)
                        {
                            return true;
                        }
                        break;
                    }
                    oldTabID = ut.TableID;
                }
            }

            if (count == 1)
                return true;

            return false;
        }

        /// <summary>
        /// Builds the layout and attaches the two TextChanged handlers and both button Click
        /// handlers; the Enter and keypad Click handlers are attached in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.lblTableCode = new System.Windows.Forms.Label();
        	this.groupBoxPartySize = new System.Windows.Forms.GroupBox();
        	this.PartySizeClear = new System.Windows.Forms.Label();
        	this.PartySizeDel = new System.Windows.Forms.Label();
        	this.PartySize0 = new System.Windows.Forms.Label();
        	this.PartySize9 = new System.Windows.Forms.Label();
        	this.PartySize8 = new System.Windows.Forms.Label();
        	this.PartySize7 = new System.Windows.Forms.Label();
        	this.PartySize6 = new System.Windows.Forms.Label();
        	this.PartySize5 = new System.Windows.Forms.Label();
        	this.PartySize4 = new System.Windows.Forms.Label();
        	this.PartySize3 = new System.Windows.Forms.Label();
        	this.PartySize2 = new System.Windows.Forms.Label();
        	this.PartySize1 = new System.Windows.Forms.Label();
        	this.buttonOK = new System.Windows.Forms.Button();
        	this.label4 = new System.Windows.Forms.Label();
        	this.groupBoxOne = new System.Windows.Forms.GroupBox();
        	this.labelTimeOne = new System.Windows.Forms.Label();
        	this.labelTerminalOne = new System.Windows.Forms.Label();
        	this.tOrderOne = new System.Windows.Forms.TextBox();
        	this.label6 = new System.Windows.Forms.Label();
        	this.label3 = new System.Windows.Forms.Label();
        	this.label1 = new System.Windows.Forms.Label();
        	this.groupBoxTwo = new System.Windows.Forms.GroupBox();
        	this.labelTimeTwo = new System.Windows.Forms.Label();
        	this.labelTerminalTwo = new System.Windows.Forms.Label();
        	this.tOrderTwo = new System.Windows.Forms.TextBox();
        	this.label2 = new System.Windows.Forms.Label();
        	this.label5 = new System.Windows.Forms.Label();
        	this.label7 = new System.Windows.Forms.Label();
        	this.btnMerge = new System.Windows.Forms.Button();
        	this.groupBoxPartySize.SuspendLayout();
        	this.groupBoxOne.SuspendLayout();
        	this.groupBoxTwo.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// lblTableCode
        	// 
        	this.lblTableCode.AutoSize = true;
        	this.lblTableCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.lblTableCode.Location = new System.Drawing.Point(356, 11);
        	this.lblTableCode.Name = "lblTableCode";
        	this.lblTableCode.Size = new System.Drawing.Size(85, 31);
        	this.lblTableCode.TabIndex = 0;
        	this.lblTableCode.Text = "DT01";
        	// 
        	// groupBoxPartySize
        	// 
        	this.groupBoxPartySize.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.groupBoxPartySize.Controls.Add(this.PartySizeClear);
        	this.groupBoxPartySize.Controls.Add(this.PartySizeDel);
        	this.groupBoxPartySize.Controls.Add(this.PartySize0);
        	this.groupBoxPartySize.Controls.Add(this.PartySize9);
        	this.groupBoxPartySize.Controls.Add(this.PartySize8);
        	this.groupBoxPartySize.Controls.Add(this.PartySize7);
        	this.groupBoxPartySize.Controls.Add(this.PartySize6);
        	this.groupBoxPartySize.Controls.Add(this.PartySize5);
        	this.groupBoxPartySize.Controls.Add(this.PartySize4);
        	this.groupBoxPartySize.Controls.Add(this.PartySize3);
        	this.groupBoxPartySize.Controls.Add(this.PartySize2);
        	this.groupBoxPartySize.Controls.Add(this.PartySize1);
        	this.groupBoxPartySize.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
        	this.groupBoxPartySize.Location = new System.Drawing.Point(151, 289);
        	this.groupBoxPartySize.Name = "groupBoxPartySize";
        	this.groupBoxPartySize.Size = new System.Drawing.Size(395, 144);
        	this.groupBoxPartySize.TabIndex = 78;
        	this.groupBoxPartySize.TabStop = false;
        	// 
        	// PartySizeClear
        	// 
        	this.PartySizeClear.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySizeClear.BackColor = System.Drawing.SystemColors.Info;
        	this.PartySizeClear.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySizeClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.PartySizeClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySizeClear.Location = new System.Drawing.Point(277, 79);
        	this.PartySizeClear.Name = "PartySizeClear";
        	this.PartySizeClear.Size = new System.Drawing.Size(90, 40);
        	this.PartySizeClear.TabIndex = 53;
        	this.PartySizeClear.Text = "Clear";
        	this.PartySizeClear.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySizeDel
        	// 
        	this.PartySizeDel.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySizeDel.BackColor = System.Drawing.SystemColors.Info;
        	this.PartySizeDel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySizeDel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.PartySizeDel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySizeDel.Location = new System.Drawing.Point(277, 25);
        	this.PartySizeDel.Name = "PartySizeDel";
        	this.PartySizeDel.Size = new System.Drawing.Size(90, 40);
        	this.PartySizeDel.TabIndex = 52;
        	this.PartySizeDel.Text = "Del";
        	this.PartySizeDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize0
        	// 
        	this.PartySize0.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize0.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize0.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize0.Location = new System.Drawing.Point(215, 82);
        	this.PartySize0.Name = "PartySize0";
        	this.PartySize0.Size = new System.Drawing.Size(45, 40);
        	this.PartySize0.TabIndex = 51;
        	this.PartySize0.Text = "0";
        	this.PartySize0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize9
        	// 
        	this.PartySize9.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize9.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize9.Location = new System.Drawing.Point(167, 82);
        	this.PartySize9.Name = "PartySize9";
        	this.PartySize9.Size = new System.Drawing.Size(45, 40);
        	this.PartySize9.TabIndex = 50;
        	this.PartySize9.Text = "9";
        	this.PartySize9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize8
        	// 
        	this.PartySize8.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize8.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize8.Location = new System.Drawing.Point(119, 82);
        	this.PartySize8.Name = "PartySize8";
        	this.PartySize8.Size = new System.Drawing.Size(45, 40);
        	this.PartySize8.TabIndex = 49;
        	this.PartySize8.Text = "8";
        	this.PartySize8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize7
        	// 
        	this.PartySize7.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize7.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize7.Location = new System.Drawing.Point(71, 82);
        	this.PartySize7.Name = "PartySize7";
        	this.PartySize7.Size = new System.Drawing.Size(45, 40);
        	this.PartySize7.TabIndex = 48;
        	this.PartySize7.Text = "7";
        	this.PartySize7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize6
        	// 
        	this.PartySize6.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize6.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize6.Location = new System.Drawing.Point(23, 82);
        	this.PartySize6.Name = "PartySize6";
        	this.PartySize6.Size = new System.Drawing.Size(45, 40);
        	this.PartySize6.TabIndex = 47;
        	this.PartySize6.Text = "6";
        	this.PartySize6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize5
        	// 
        	this.PartySize5.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize5.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize5.Location = new System.Drawing.Point(215, 25);
        	this.PartySize5.Name = "PartySize5";
        	this.PartySize5.Size = new System.Drawing.Size(45, 40);
        	this.PartySize5.TabIndex = 46;
        	this.PartySize5.Text = "5";
        	this.PartySize5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize4
        	// 
        	this.PartySize4.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize4.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize4.Location = new System.Drawing.Point(167, 25);
        	this.PartySize4.Name = "PartySize4";
        	this.PartySize4.Size = new System.Drawing.Size(45, 40);
        	this.PartySize4.TabIndex = 45;
        	this.PartySize4.Text = "4";
        	this.PartySize4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize3
        	// 
        	this.PartySize3.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize3.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize3.Location = new System.Drawing.Point(119, 25);
        	this.PartySize3.Name = "PartySize3";
        	this.PartySize3.Size = new System.Drawing.Size(45, 40);
        	this.PartySize3.TabIndex = 44;
        	this.PartySize3.Text = "3";
        	this.PartySize3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize2
        	// 
        	this.PartySize2.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize2.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize2.Location = new System.Drawing.Point(71, 25);
        	this.PartySize2.Name = "PartySize2";
        	this.PartySize2.Size = new System.Drawing.Size(45, 40);
        	this.PartySize2.TabIndex = 43;
        	this.PartySize2.Text = "2";
        	this.PartySize2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// PartySize1
        	// 
        	this.PartySize1.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.PartySize1.BackColor = System.Drawing.SystemColors.HighlightText;
        	this.PartySize1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        	this.PartySize1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
        	this.PartySize1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.PartySize1.Location = new System.Drawing.Point(23, 25);
        	this.PartySize1.Name = "PartySize1";
        	this.PartySize1.Size = new System.Drawing.Size(45, 40);
        	this.PartySize1.TabIndex = 42;
        	this.PartySize1.Text = "1";
        	this.PartySize1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        	// 
        	// buttonOK
        	// 
        	this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.buttonOK.Location = new System.Drawing.Point(225, 470);
        	this.buttonOK.Name = "buttonOK";
        	this.buttonOK.Size = new System.Drawing.Size(113, 46);
        	this.buttonOK.TabIndex = 3;
        	this.buttonOK.Text = "Change";
        	this.buttonOK.UseVisualStyleBackColor = true;
        	this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
        	// 
        	// label4
        	// 
        	this.label4.AutoSize = true;
        	this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label4.Location = new System.Drawing.Point(256, 11);
        	this.label4.Name = "label4";
        	this.label4.Size = new System.Drawing.Size(104, 31);
        	this.label4.TabIndex = 80;
        	this.label4.Text = "Table :";
        	// 
        	// groupBoxOne
        	// 
        	this.groupBoxOne.Controls.Add(this.labelTimeOne);
        	this.groupBoxOne.Controls.Add(this.labelTerminalOne);
        	this.groupBoxOne.Controls.Add(this.tOrderOne);
        	this.groupBoxOne.Controls.Add(this.label6);
        	this.groupBoxOne.Controls.Add(this.label3);
        	this.groupBoxOne.Controls.Add(this.label1);
        	this.groupBoxOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.groupBoxOne.Location = new System.Drawing.Point(31, 57);
        	this.groupBoxOne.Name = "groupBoxOne";
        	this.groupBoxOne.Size = new System.Drawing.Size(315, 224);
        	this.groupBoxOne.TabIndex = 84;
        	this.groupBoxOne.TabStop = false;
        	this.groupBoxOne.Text = "Order:123456789";
        	// 
        	// labelTimeOne
        	// 
        	this.labelTimeOne.AutoSize = true;
        	this.labelTimeOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.labelTimeOne.Location = new System.Drawing.Point(126, 113);
        	this.labelTimeOne.Name = "labelTimeOne";
        	this.labelTimeOne.Size = new System.Drawing.Size(101, 16);
        	this.labelTimeOne.TabIndex = 92;
        	this.labelTimeOne.Text = "05-05  6:32:50";
        	// 
        	// labelTerminalOne
        	// 
        	this.labelTerminalOne.AutoSize = true;
        	this.labelTerminalOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.labelTerminalOne.Location = new System.Drawing.Point(126, 61);
        	this.labelTerminalOne.Name = "labelTerminalOne";
        	this.labelTerminalOne.Size = new System.Drawing.Size(69, 16);
        	this.labelTerminalOne.TabIndex = 91;
        	this.labelTerminalOne.Text = "Terminal";
        	// 
        	// tOrderOne
        	// 
        	this.tOrderOne.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.tOrderOne.Location = new System.Drawing.Point(129, 169);
        	this.tOrderOne.Name = "tOrderOne";
        	this.tOrderOne.Size = new System.Drawing.Size(63, 29);
        	this.tOrderOne.TabIndex = 1;
        	this.tOrderOne.TextChanged += new System.EventHandler(this.tOrderOne_TextChanged);
        	// 
        	// label6
        	// 
        	this.label6.AutoSize = true;
        	this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label6.Location = new System.Drawing.Point(43, 61);
        	this.label6.Name = "label6";
        	this.label6.Size = new System.Drawing.Size(73, 16);
        	this.label6.TabIndex = 88;
        	this.label6.Text = "Terminal:";
        	// 
        	// label3
        	// 
        	this.label3.AutoSize = true;
        	this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label3.Location = new System.Drawing.Point(28, 113);
        	this.label3.Name = "label3";
        	this.label3.Size = new System.Drawing.Size(88, 16);
        	this.label3.TabIndex = 86;
        	this.label3.Text = "Date Time :";
        	// 
        	// label1
        	// 
        	this.label1.AutoSize = true;
        	this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label1.Location = new System.Drawing.Point(2, 169);
        	this.label1.Name = "label1";
        	this.label1.Size = new System.Drawing.Size(114, 16);
        	this.label1.TabIndex = 84;
        	this.label1.Text = "Change Table :";
        	// 
        	// groupBoxTwo
        	// 
        	this.groupBoxTwo.Controls.Add(this.labelTimeTwo);
        	this.groupBoxTwo.Controls.Add(this.labelTerminalTwo);
        	this.groupBoxTwo.Controls.Add(this.tOrderTwo);
        	this.groupBoxTwo.Controls.Add(this.label2);
        	this.groupBoxTwo.Controls.Add(this.label5);
        	this.groupBoxTwo.Controls.Add(this.label7);
        	this.groupBoxTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.groupBoxTwo.Location = new System.Drawing.Point(352, 57);
        	this.groupBoxTwo.Name = "groupBoxTwo";
        	this.groupBoxTwo.Size = new System.Drawing.Size(315, 224);
        	this.groupBoxTwo.TabIndex = 85;
        	this.groupBoxTwo.TabStop = false;
        	this.groupBoxTwo.Text = "Order:123456789";
        	// 
        	// labelTimeTwo
        	// 
        	this.labelTimeTwo.AutoSize = true;
        	this.labelTimeTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.labelTimeTwo.Location = new System.Drawing.Point(124, 117);
        	this.labelTimeTwo.Name = "labelTimeTwo";
        	this.labelTimeTwo.Size = new System.Drawing.Size(101, 16);
        	this.labelTimeTwo.TabIndex = 92;
        	this.labelTimeTwo.Text = "05-05  6:32:50";
        	// 
        	// labelTerminalTwo
        	// 
        	this.labelTerminalTwo.AutoSize = true;
        	this.labelTerminalTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.labelTerminalTwo.Location = new System.Drawing.Point(124, 61);
        	this.labelTerminalTwo.Name = "labelTerminalTwo";
        	this.labelTerminalTwo.Size = new System.Drawing.Size(69, 16);
        	this.labelTerminalTwo.TabIndex = 91;
        	this.labelTerminalTwo.Text = "Terminal";
        	// 
        	// tOrderTwo
        	// 
        	this.tOrderTwo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.tOrderTwo.Location = new System.Drawing.Point(127, 169);
        	this.tOrderTwo.Name = "tOrderTwo";
        	this.tOrderTwo.Size = new System.Drawing.Size(63, 29);
        	this.tOrderTwo.TabIndex = 2;
        	this.tOrderTwo.TextChanged += new System.EventHandler(this.tOrderTwo_TextChanged);
        	// 
        	// label2
        	// 
        	this.label2.AutoSize = true;
        	this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label2.Location = new System.Drawing.Point(43, 61);
        	this.label2.Name = "label2";
        	this.label2.Size = new System.Drawing.Size(73, 16);
        	this.label2.TabIndex = 88;
        	this.label2.Text = "Terminal:";
        	// 
        	// label5
        	// 
        	this.label5.AutoSize = true;
        	this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label5.Location = new System.Drawing.Point(28, 113);
        	this.label5.Name = "label5";
        	this.label5.Size = new System.Drawing.Size(88, 16);
        	this.label5.TabIndex = 86;
        	this.label5.Text = "Date Time :";
        	// 
        	// label7
        	// 
        	this.label7.AutoSize = true;
        	this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.label7.Location = new System.Drawing.Point(2, 169);
        	this.label7.Name = "label7";
        	this.label7.Size = new System.Drawing.Size(114, 16);
        	this.label7.TabIndex = 84;
        	this.label7.Text = "Change Table :";
        	// 
        	// btnMerge
        	// 
        	this.btnMerge.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.btnMerge.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.btnMerge.Location = new System.Drawing.Point(348, 470);
        	this.btnMerge.Name = "btnMerge";
        	this.btnMerge.Size = new System.Drawing.Size(113, 46);
        	this.btnMerge.TabIndex = 86;
        	this.btnMerge.Text = "Merge";
        	this.btnMerge.UseVisualStyleBackColor = true;
        	this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
        	// 
        	// FrmOrder
        	// 
        	this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.ClientSize = new System.Drawing.Size(695, 551);
        	this.ControlBox = false;
        	this.Controls.Add(this.btnMerge);
        	this.Controls.Add(this.groupBoxTwo);
        	this.Controls.Add(this.groupBoxOne);
        	this.Controls.Add(this.label4);
        	this.Controls.Add(this.buttonOK);
        	this.Controls.Add(this.groupBoxPartySize);
        	this.Controls.Add(this.lblTableCode);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "FrmOrder";
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        	this.Text = "Change table";
        	this.groupBoxPartySize.ResumeLayout(false);
        	this.groupBoxOne.ResumeLayout(false);
        	this.groupBoxOne.PerformLayout();
        	this.groupBoxTwo.ResumeLayout(false);
        	this.groupBoxTwo.PerformLayout();
        	this.ResumeLayout(false);
        	this.PerformLayout();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on explicit disposal; the finalizer path goes
            // straight to the base class.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		/// <summary>
		/// MergeOrder decides success; on failure nothing is logged and the button's Cancel result
		/// stands.
		/// </summary>
		private void btnMerge_Click(object sender, System.EventArgs e)
		{
            if (App.MultipleEngine.MergeOrder(_OrderOne, _OrderTwo, App.CurrentUser.Id))
            {
                // Table names are read by the orders' TableIDs after the merge, for use in the
                // audit text.
                Table tableFrom = new Table().Get(_OrderOne.TableID);
                Table tableTo = new Table().Get(_OrderTwo.TableID);

                // Two entries are written: a MoveTable entry under the second order's SalesOrderID
                // describing terminal, table name, table ID and order for both sides, then a
                // MergeTable entry under the first order naming the second order.
                AuditLog.AuditLog aLog = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MoveTable,
                     App.CurrentUser.Id, Language.Get("MergeTable", "Merge Table"), _OrderTwo.SalesOrderID, Guid.Empty, 0);
                aLog.SaveAuditLog(string.Format("移台 {0}.{6}({1}).{2} 到 {3}.{7}({4}).{5} ", _OrderOne.TerminalNumber, _OrderOne.TableID, _OrderOne.SalesOrderID, _OrderTwo.TerminalNumber, _OrderTwo.TableID, _OrderTwo.SalesOrderID, tableFrom.Name, tableTo.Name));
                aLog = new AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MergeTable,
                    App.CurrentUser.Id, Language.Get("MergeTable", "Merge Table"), _OrderOne.SalesOrderID, Guid.Empty, 0);
                aLog.SaveAuditLog(string.Format("移台# {0} ", _OrderTwo.SalesOrderID));

                DialogResult = DialogResult.OK;
            }
        }

    }
}
