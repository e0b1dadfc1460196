/*
 * Shows a dialog for two orders that are open on the same table, the local order and the remote
 * one, and lets the user move the local order, merge the two, or cancel. The three-argument
 * constructor stores both orders and the owning screen, then fills the labels and the two text
 * boxes from the stored orders. After the form loads, a timer checks every three seconds whether
 * the orders have changed and closes the dialog when they have. Move and Cancel send their choice
 * back through flags on the owning screen's intelliObject, while Merge calls the merge engine
 * directly and writes audit entries.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA
{
    public class ChangeTable : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btnMergeOrder;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// Owning screen. Move, merge and cancel all write their flags to its intelliObject, and
        /// ShowMsg reads the table's button text from it, so it must not be null when those run.
        /// </summary>
        private ValnoLor.frmValnoLor Obj = null;
        private System.Windows.Forms.Label labelOrderRemote;
        private System.Windows.Forms.Label labelOrderLocal;
        private System.Windows.Forms.Label labelMoveTableok;
        private System.Windows.Forms.Label labelMoveTable;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Created here rather than in components, so Dispose frees it separately.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Label lblTable;

        /// <summary>
        /// Order one is the local order and order two the remote one. Both are set only by the
        /// three-argument constructor, and every handler reads them without a null check.
        /// </summary>
        private UsedTable _OrderOne = null;
        private UsedTable _OrderTwo = null;
        private System.Windows.Forms.TextBox txtOrderRemote;
        private System.Windows.Forms.TextBox txtOrderLocal;
        private System.Windows.Forms.Button btnMoveOrder;
        private System.Windows.Forms.Label label2;
        public string OrderOneTable = "";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public ChangeTable()
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent so that the language pass sees the designer text,
            // including the "{0}" placeholders that ShowMsg fills in later.
            BELVANIA.Language.Set(this);
        }

        public ChangeTable(ValnoLor.frmValnoLor obj, UsedTable OrderOne, UsedTable OrderTwo)
            : this()
        {
            this.Obj = obj;
            _OrderOne = OrderOne;
            _OrderTwo = OrderTwo;
            // Needs the fields set just above, because ShowMsg formats the labels from both
            // orders.
            ShowMsg();
        }

        private void ChangeTable_Load(object sender, EventArgs e)
        {
            timer.Interval = 3000;
            timer.Enabled = true;
            // The handler is attached on each Load, so polling starts only once the form is shown.
            timer.Tick += new EventHandler(timer_Tick);
        }
        /// <summary>
        /// 獲取终端號
        /// </summary>
        /// <param name="ut"></param>
        /// <param name="Count"></param>
        /// <returns></returns>
        private string GetTerminals(UsedTable ut, ref int Count)
        {
            // Terminal numbers are joined with a trailing space each. For example, matches on
            // terminals 2 and 5 give "2 5 " and add 2 to Count.
            string temp = string.Empty;
            foreach (BELVANIA.Business.Terminal item in App.RemoteTerminals)
            {
                if (CheckInTerminal(item, ut))
                {
                    temp += item.TerminalNumber + " ";
                    Count++;
                }
            }            
            return temp;
        }
        /// <summary>
        /// 檢測終端號上是否有訂單
        /// </summary>
        /// <param name="Ter"></param>
        /// <param name="ut"></param>
        /// <returns></returns>
        private bool CheckInTerminal(BELVANIA.Business.Terminal Ter, UsedTable ut) {
            // A terminal counts when the order's SalesOrderID can be found under that terminal's
            // number.
            UsedTable Order = App.MonkeyUsedTable.GetBySalesOrderID(ut.SalesOrderID, Ter.TerminalNumber);
            if (Order != null) 
                return true;
            return false;
        }
        /// <summary>
        /// 定時檢測遠端訂單是否已回
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer_Tick(object sender, EventArgs e)
        {
            UsedTable OrderOne = App.MonkeyUsedTable.GetBySalesOrderID(_OrderOne.SalesOrderID);
            UsedTable OrderTwo = App.MonkeyUsedTable.GetBySalesOrderID(_OrderTwo.SalesOrderID);
            // Both orders found by ID without a terminal: the dialog is closed with OK.
            if (OrderOne != null && OrderTwo != null)
            {
                this.DialogResult = DialogResult.OK;
                this.Dispose();
            }
            else
            {
                // Otherwise each order is looked up again under its own terminal. If either one is
                // gone, the dialog is likewise closed with OK.
                OrderOne = App.MonkeyUsedTable.GetBySalesOrderID(_OrderOne.SalesOrderID, _OrderOne.TerminalNumber);
                OrderTwo = App.MonkeyUsedTable.GetBySalesOrderID(_OrderTwo.SalesOrderID, _OrderTwo.TerminalNumber);
                if (OrderOne == null || OrderTwo == null)
                {
                    this.DialogResult = DialogResult.OK;
                    this.Dispose();
                }
            }
        }
        /// <summary>
        /// 移台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveOrder_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("Move Order action is confirmed...", "MoveOrder");
			// Selects the table button whose ID matches the local order's table. If no button
			// matches, Find returns null.
			this.Obj.intelliObject.CurrentSelectTable =
				this.Obj.intelliObject.IntelliButtonTable.Find(delegate(ValnoLor.IntelliButton d) { return d.ID == _OrderOne.TableID; });
			this.Obj.intelliObject.IsMoveTable = true;
			// The button's designer DialogResult is Cancel, but this handler runs after the button
			// applies it, so the form closes with OK.
			this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 合台
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMergeOrder_Click(object sender, EventArgs e)
        {
            //禁用移台按键
            btnMoveOrder.Enabled = false;

            Business.Utility.WriteLog("Merge Order action is confirmed...", "MergeOrder");
			this.Obj.intelliObject.IsMergeTable = true;
            UsedTable FromTable, ToTable;
            // The order created earlier becomes the target. For example, if order one was created
            // first, order two is merged into order one. The label3 text in ShowMsg uses the same
            // choice.
            if (_OrderOne.CreatedDate < _OrderTwo.CreatedDate)
            {
                FromTable = _OrderTwo;
                ToTable = _OrderOne;
            }
            else
            {
                FromTable = _OrderOne;
                ToTable = _OrderTwo;
            }
            // No DialogResult is set in this handler, so the form keeps the Cancel value set by
            // the button.
            bool Success = App.MultipleEngine.MergeOrder(FromTable, ToTable, App.CurrentUser.Id);
            if (Success)
            {
                Table fromTable = new Table().Get(FromTable.TableID);
                Table toTable = new Table().Get(ToTable.TableID);
                // The first audit entry is keyed to the target order. Its message uses indexes 6
                // and 7 for the table names loaded just above.
                BELVANIA.AuditLog.AuditLog audit = new BELVANIA.AuditLog.AuditLog(BELVANIA.AuditLog.AuditLogType.MergeTable, App.CurrentUser.Id, Language.Get("MergeTable", "Merge Table"), ToTable.SalesOrderID, Guid.Empty, 0);
                audit.SaveAuditLog(string.Format("移台 {0}.{6}({1}).{2} 到 {3}.{7}({4}).{5} ", FromTable.TerminalNumber, FromTable.TableID, FromTable.SalesOrderID, ToTable.TerminalNumber, ToTable.TableID, ToTable.SalesOrderID, fromTable.Name,toTable.Name));
                // The second entry uses the numeric type 2 and is keyed to the source order.
                audit = new BELVANIA.AuditLog.AuditLog(2, App.CurrentUser.Id, Language.Get("MergeTable", "Merge Table"), FromTable.SalesOrderID, Guid.Empty, 0);
                audit.SaveAuditLog(string.Format("移台# {0} ", ToTable.SalesOrderID));
            }
            else
            {
                App.POSError(string.Format("{0}# {1} & {2} {3}.", Language.Get("MergeOrder", "Merge Order"), _OrderTwo.SalesOrderID, _OrderOne.SalesOrderID, Language.Get("Fail", "fail")));
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Business.Utility.WriteLog("Change Table action is cancelled, the remote order is not saved and will be lost forever.", "ChangeTable.btnCancel_Click");
			this.Obj.intelliObject.IsMoveTable = false;
			// Resets IsMoveTable and returns OK, the same result a successful move returns. The
			// flag is what tells the two outcomes apart.
			this.DialogResult = DialogResult.OK;
        }
       
        private void ShowMsg()
        {            
            string lblTableText = Language.Get("TableNumberName", "Table#:");
            int Count = 0;
            // Lists every remote terminal that holds order two. Count is filled in but not read
            // afterwards.
            string Order2 = GetTerminals(_OrderTwo, ref Count);
            labelOrderRemote.Text = string.Format(this.labelOrderRemote.Text, Order2);
            labelOrderLocal.Text = string.Format(labelOrderLocal.Text, _OrderOne.TerminalNumber);
            // Substring(8, 7) shows a shortened order number. Any SalesOrderID shorter than 15
            // characters throws here.
            label2.Text = string.Format(this.label2.Text, _OrderOne.SalesOrderID.Substring(8, 7));
            if (_OrderOne.CreatedDate < _OrderTwo.CreatedDate)
            {
                label3.Text = string.Format(this.label3.Text, _OrderTwo.SalesOrderID.Substring(8, 7), _OrderOne.SalesOrderID.Substring(8, 7));
            }
            else
            {
                label3.Text = string.Format(this.label3.Text, _OrderOne.SalesOrderID.Substring(8, 7), _OrderTwo.SalesOrderID.Substring(8, 7));
            }
			// Throws if no table button has the local order's TableID, because Text is read on the
			// Find result.
			string tableName = this.Obj.intelliObject.IntelliButtonTable.Find(delegate(ValnoLor.IntelliButton d) { return d.ID == _OrderOne.TableID; }).Text;
            labelMoveTable.Text = string.Format(this.labelMoveTable.Text, _OrderOne.SalesOrderID.Substring(8, 7));
            this.Text = Language.Get("Change Table", "Change Table ") + tableName;
            lblTable.Text = lblTableText + tableName;

            ShowOrder(_OrderTwo, txtOrderRemote);
            ShowOrder(_OrderOne, txtOrderLocal);
        }
        /// <summary>
        /// 顯示訂單信息在文本框內
        /// </summary>
        /// <param name="u"></param>
        /// <param name="t"></param>
        private void ShowOrder(UsedTable u, TextBox t)
        {
            // Each order is loaded from the terminal recorded on it. The terminal fields are then
            // set on the loaded object, and only its properties are read below.
            BELVANIA.Business.Terminal t1 = BELVANIA.Business.Terminal.Get(u.TerminalNumber);
            SalesOrder listorder = new SalesOrder().GetSalesOrderAndDetailsByID(t1.TerminalNumber, u.SalesOrderID);
            listorder.DataTerminal = t1.TerminalNumber;
            listorder.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
            listorder.TerminalNumber = App.LocalTerminal.TerminalNumber;
            System.Text.StringBuilder money = new System.Text.StringBuilder();
            money.AppendLine(Language.Get("Order", "Order#") + ": " + listorder.ShortID);
            if (listorder.Cashier != null)
                money.AppendLine(Language.Get("Server", "Server") + ": " + listorder.Cashier.FullName);
            money.AppendLine(Language.Get("StartTime", "StartTime") + ": " + listorder.OrderStartDateTime.ToLongTimeString());
            money.AppendLine(Language.Get("EndTime", "EndTime") + ": " + listorder.OrderEndDateTime.ToLongTimeString());
            money.AppendLine(Language.Get("Total", "Total") + ": " + listorder.TotalAmount.ToString("0.00"));
            money.AppendLine();

            // One line is written per item, with the quantity padded to three characters. For
            // example, "2" becomes "2  " before the product name.
            for (int i = 0; i < listorder.Items.Count; i++)
            {
                money.AppendLine(listorder.Items[i].QuantityForShow.PadRight(3)
                        + listorder.Items[i].ProductName);
            }
            t.Text = money.ToString();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is disposed separately because it is not in components.
                timer.Dispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnMergeOrder = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labelOrderRemote = new System.Windows.Forms.Label();
            this.labelOrderLocal = new System.Windows.Forms.Label();
            this.labelMoveTableok = new System.Windows.Forms.Label();
            this.labelMoveTable = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTable = new System.Windows.Forms.Label();
            this.txtOrderRemote = new System.Windows.Forms.TextBox();
            this.txtOrderLocal = new System.Windows.Forms.TextBox();
            this.btnMoveOrder = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnMergeOrder
            // 
            this.btnMergeOrder.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMergeOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMergeOrder.Location = new System.Drawing.Point(637, 300);
            this.btnMergeOrder.Name = "btnMergeOrder";
            this.btnMergeOrder.Size = new System.Drawing.Size(170, 70);
            this.btnMergeOrder.TabIndex = 3;
            this.btnMergeOrder.Text = "Merge Order";
            this.btnMergeOrder.UseVisualStyleBackColor = true;
            this.btnMergeOrder.Click += new System.EventHandler(this.btnMergeOrder_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(637, 420);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(170, 70);
            this.btnCancel.TabIndex = 86;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // labelOrderRemote
            // 
            this.labelOrderRemote.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOrderRemote.Location = new System.Drawing.Point(22, 104);
            this.labelOrderRemote.Name = "labelOrderRemote";
            this.labelOrderRemote.Size = new System.Drawing.Size(273, 20);
            this.labelOrderRemote.TabIndex = 87;
            this.labelOrderRemote.Text = "Terminal {0}";
            this.labelOrderRemote.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelOrderLocal
            // 
            this.labelOrderLocal.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOrderLocal.Location = new System.Drawing.Point(325, 105);
            this.labelOrderLocal.Name = "labelOrderLocal";
            this.labelOrderLocal.Size = new System.Drawing.Size(268, 20);
            this.labelOrderLocal.TabIndex = 89;
            this.labelOrderLocal.Text = "Terminal {0}";
            this.labelOrderLocal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMoveTableok
            // 
            this.labelMoveTableok.AutoSize = true;
            this.labelMoveTableok.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMoveTableok.Location = new System.Drawing.Point(619, 128);
            this.labelMoveTableok.Name = "labelMoveTableok";
            this.labelMoveTableok.Size = new System.Drawing.Size(170, 17);
            this.labelMoveTableok.TabIndex = 90;
            this.labelMoveTableok.Text = "Click \"Move Order\" button";
            this.labelMoveTableok.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelMoveTable
            // 
            this.labelMoveTable.AutoSize = true;
            this.labelMoveTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMoveTable.Location = new System.Drawing.Point(624, 396);
            this.labelMoveTable.Name = "labelMoveTable";
            this.labelMoveTable.Size = new System.Drawing.Size(135, 17);
            this.labelMoveTable.TabIndex = 92;
            this.labelMoveTable.Text = "Ignore this message";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(625, 275);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(184, 17);
            this.label3.TabIndex = 93;
            this.label3.Text = "Merge order {0} to order {1}";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblTable
            // 
            this.lblTable.AutoSize = true;
            this.lblTable.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTable.Location = new System.Drawing.Point(26, 38);
            this.lblTable.Name = "lblTable";
            this.lblTable.Size = new System.Drawing.Size(94, 24);
            this.lblTable.TabIndex = 94;
            this.lblTable.Text = "Table {0}";
            // 
            // txtOrderRemote
            // 
            this.txtOrderRemote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtOrderRemote.Location = new System.Drawing.Point(24, 134);
            this.txtOrderRemote.Multiline = true;
            this.txtOrderRemote.Name = "txtOrderRemote";
            this.txtOrderRemote.Size = new System.Drawing.Size(271, 377);
            this.txtOrderRemote.TabIndex = 95;
            // 
            // txtOrderLocal
            // 
            this.txtOrderLocal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.txtOrderLocal.Location = new System.Drawing.Point(322, 134);
            this.txtOrderLocal.Multiline = true;
            this.txtOrderLocal.Name = "txtOrderLocal";
            this.txtOrderLocal.Size = new System.Drawing.Size(271, 377);
            this.txtOrderLocal.TabIndex = 96;
            // 
            // btnMoveOrder
            // 
            this.btnMoveOrder.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnMoveOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnMoveOrder.Location = new System.Drawing.Point(637, 180);
            this.btnMoveOrder.Name = "btnMoveOrder";
            this.btnMoveOrder.Size = new System.Drawing.Size(170, 70);
            this.btnMoveOrder.TabIndex = 97;
            this.btnMoveOrder.Text = "Move Order";
            this.btnMoveOrder.UseVisualStyleBackColor = true;
            this.btnMoveOrder.Click += new System.EventHandler(this.btnMoveOrder_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(614, 150);
            this.label2.Name = "label2";
            this.label2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label2.Size = new System.Drawing.Size(276, 17);
            this.label2.TabIndex = 98;
            this.label2.Text = "then select a table where order {0} will be. ";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ChangeTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 549);
            this.ControlBox = false;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnMoveOrder);
            this.Controls.Add(this.txtOrderLocal);
            this.Controls.Add(this.txtOrderRemote);
            this.Controls.Add(this.lblTable);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelMoveTable);
            this.Controls.Add(this.labelMoveTableok);
            this.Controls.Add(this.labelOrderLocal);
            this.Controls.Add(this.labelOrderRemote);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnMergeOrder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChangeTable";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Change table";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.ChangeTable_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
	}
}
