using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.Web;

using BELVANIA.Forms.Controls;
using BELVANIA.Instruction;
using BELVANIA.ValnoLor;
using BELVANIA.Business;
using BELVANIA.POS;


namespace BELVANIA
{
	public partial class POSForm2 : System.Windows.Forms.Form
	{
		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// Windows Form Designer support method - do not change
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlTable = new System.Windows.Forms.Panel();
            this.lblGust = new System.Windows.Forms.Label();
            this.lblGiftCardDiscount = new System.Windows.Forms.Label();
            this.btnParty = new Namtuk.MyCommandButtonNET();
            this.btnInfo = new Namtuk.MyCommandButtonNET();
            this.btnLanguage = new Namtuk.MyCommandButtonNET();
            this.btnChangeSeat = new Namtuk.MyCommandButtonNET();
            this.btnMoveTable = new Namtuk.MyCommandButtonNET();
            this.btnMergeTable = new Namtuk.MyCommandButtonNET();
            this.btnService = new Namtuk.MyCommandButtonNET();
            this.LblCustomer = new System.Windows.Forms.Label();
            this.BtnCustomers = new Namtuk.MyCommandButtonNET();
            this.btnOrderPriority = new Namtuk.MyCommandButtonNET();
            this.btnSalesUserID = new Namtuk.MyCommandButtonNET();
            this.btnHoldOrder = new Namtuk.MyCommandButtonNET();
            this.BtnOrderPrintList = new Namtuk.MyCommandButtonNET();
            this.btnOrderTips = new Namtuk.MyCommandButtonNET();
            this.btnAdd = new Namtuk.MyCommandButtonNET();
            this.btnNuims = new Namtuk.MyCommandButtonNET();
            this.btnOrderMarkSent = new Namtuk.MyCommandButtonNET();
            this.btnOrderHoldTime = new Namtuk.MyCommandButtonNET();
            this.btnOrderReprint = new Namtuk.MyCommandButtonNET();
            this.btnOrderRepeat = new Namtuk.MyCommandButtonNET();
            this.btnOrderChangeUser = new Namtuk.MyCommandButtonNET();
            this.lblTerminalName = new System.Windows.Forms.Label();
            this.lblNowTime = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.pnlCategory = new System.Windows.Forms.Panel();
            this.pnlProduct = new System.Windows.Forms.Panel();
            this.pnlOrder = new System.Windows.Forms.Panel();
            this.pnlOther = new System.Windows.Forms.Panel();
            System.Windows.Forms.Panel panel2 = new System.Windows.Forms.Panel();
            this.btnSendOrder = new Namtuk.MyCommandButtonNET();
            this.btnHold = new Namtuk.MyCommandButtonNET();
            this.btnDiscountOrder = new Namtuk.MyCommandButtonNET();
            this.btnDiscountItem = new Namtuk.MyCommandButtonNET();
            this.btnToGo = new Namtuk.MyCommandButtonNET();
            this.btnDelOrder = new Namtuk.MyCommandButtonNET();
            this.btnOption = new Namtuk.MyCommandButtonNET();
            this.btnModifier = new Namtuk.MyCommandButtonNET();
            this.btnDeleteItem = new Namtuk.MyCommandButtonNET();
            this.btnEditItemQty = new Namtuk.MyCommandButtonNET();
            this.btnPrint = new Namtuk.MyCommandButtonNET();
            this.btnExit = new Namtuk.MyCommandButtonNET();
            this.btnOther = new Namtuk.MyCommandButtonNET();
            this.btnPay = new Namtuk.MyCommandButtonNET();
            this.myCommandButtonNET1 = new Namtuk.MyCommandButtonNET();
            this.gbOrder = new System.Windows.Forms.GroupBox();
            this.gbItem = new System.Windows.Forms.GroupBox();
            this.btnItemRegen = new Namtuk.MyCommandButtonNET();
            this.btnItemMarkSent = new Namtuk.MyCommandButtonNET();
            this.btnItemHoldTime = new Namtuk.MyCommandButtonNET();
            this.btnItemReprint = new Namtuk.MyCommandButtonNET();
            this.btnItemRepeat = new Namtuk.MyCommandButtonNET();
            this.btnItemMoveItem = new Namtuk.MyCommandButtonNET();
            this.btnItemChangeUser = new Namtuk.MyCommandButtonNET();
            this.btnUp = new Namtuk.MyCommandButtonNET();
            this.btnDown = new Namtuk.MyCommandButtonNET();
            this.btnItemChangeServer = new Namtuk.MyCommandButtonNET();
            this.btnOrderGuest = new Namtuk.MyCommandButtonNET();
            this.btnOrderChangeServer = new Namtuk.MyCommandButtonNET();
            this.btnQuickOrder = new Namtuk.MyCommandButtonNET();
            this.pnlQO = new System.Windows.Forms.Panel();
            this.QuickOrder = new BELVANIA.Forms.Controls.QuickOrder2();
            this.lblOrderTime = new System.Windows.Forms.Label();
            this.pnlTotal = new System.Windows.Forms.Panel();
            this.posNumberPad = new BELVANIA.Forms.Controls.POSNumPad2();
            this.pnlTable.SuspendLayout();
            this.pnlOther.SuspendLayout();
            panel2.SuspendLayout();
            this.pnlQO.SuspendLayout();
            this.pnlTotal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTable
            // 
            this.pnlTable.Controls.Add(this.lblGust);
            this.pnlTable.Controls.Add(this.lblGiftCardDiscount);
            this.pnlTable.Controls.Add(this.btnParty);
            this.pnlTable.Controls.Add(this.btnInfo);
            this.pnlTable.Controls.Add(this.btnLanguage);
            this.pnlTable.Controls.Add(this.btnChangeSeat);
            this.pnlTable.Controls.Add(this.btnMoveTable);
            this.pnlTable.Controls.Add(this.btnMergeTable);
            this.pnlTable.Controls.Add(this.btnService);
            this.pnlTable.Controls.Add(this.LblCustomer);
            this.pnlTable.Controls.Add(this.BtnCustomers);
            this.pnlTable.Controls.Add(this.btnOrderPriority);
            this.pnlTable.Controls.Add(this.btnSalesUserID);
            this.pnlTable.Controls.Add(this.btnHoldOrder);
            this.pnlTable.Controls.Add(this.BtnOrderPrintList);
            this.pnlTable.Controls.Add(this.btnOrderTips);
            this.pnlTable.Controls.Add(this.btnAdd);
            this.pnlTable.Controls.Add(this.btnNuims);
            this.pnlTable.Controls.Add(this.btnOrderMarkSent);
            this.pnlTable.Controls.Add(this.btnOrderHoldTime);
            this.pnlTable.Controls.Add(this.btnOrderReprint);
            this.pnlTable.Controls.Add(this.btnOrderRepeat);
            this.pnlTable.Controls.Add(this.btnOrderChangeUser);
            this.pnlTable.Controls.Add(this.lblTerminalName);
            this.pnlTable.Controls.Add(this.lblNowTime);
            this.pnlTable.Controls.Add(this.lblTime);
            this.pnlTable.Location = new System.Drawing.Point(0, -4);
            this.pnlTable.Name = "pnlTable";
            this.pnlTable.Size = new System.Drawing.Size(1021, 34);
            this.pnlTable.TabIndex = 0;
            // 
            // lblGust
            // 
            this.lblGust.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGust.ForeColor = System.Drawing.Color.Blue;
            this.lblGust.Location = new System.Drawing.Point(147, 4);
            this.lblGust.Name = "lblGust";
            this.lblGust.Size = new System.Drawing.Size(29, 25);
            this.lblGust.TabIndex = 105;
            this.lblGust.Text = "1";
            this.lblGust.Click += new System.EventHandler(this.btnOrderGuest_Click);
            // 
            // lblGiftCardDiscount
            // 
            this.lblGiftCardDiscount.BackColor = System.Drawing.Color.Gainsboro;
            this.lblGiftCardDiscount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGiftCardDiscount.Location = new System.Drawing.Point(578, 4);
            this.lblGiftCardDiscount.Name = "lblGiftCardDiscount";
            this.lblGiftCardDiscount.Size = new System.Drawing.Size(418, 24);
            this.lblGiftCardDiscount.TabIndex = 104;
            this.lblGiftCardDiscount.Text = "优惠名称";
            this.lblGiftCardDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnParty
            // 
            this.btnParty.BackColor = System.Drawing.Color.LightGray;
            this.btnParty.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.btnParty.Location = new System.Drawing.Point(1003, 19);
            this.btnParty.Name = "btnParty";
            this.btnParty.Radius = ((ushort)(10));
            this.btnParty.ShowText = new string[] {
        "宴会",
        "",
        "",
        ""};
            this.btnParty.Size = new System.Drawing.Size(100, 40);
            this.btnParty.TabIndex = 102;
            this.btnParty.Click += new System.EventHandler(this.btnOrderChangeServer_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnInfo.Location = new System.Drawing.Point(750, 2);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.ShowText = new string[] {
        "备注",
        "",
        "",
        ""};
            this.btnInfo.Size = new System.Drawing.Size(122, 48);
            this.btnInfo.TabIndex = 100;
            this.btnInfo.Click += new System.EventHandler(this.btnOrderPriority_Click);
            // 
            // btnLanguage
            // 
            this.btnLanguage.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.btnLanguage.Location = new System.Drawing.Point(991, 3);
            this.btnLanguage.Name = "btnLanguage";
            this.btnLanguage.ShowText = new string[] {
        "中 英 马",
        "",
        "",
        ""};
            this.btnLanguage.Size = new System.Drawing.Size(26, 54);
            this.btnLanguage.TabIndex = 99;
            this.btnLanguage.Click += new System.EventHandler(this.btnOrderGuest_Click);
            // 
            // btnChangeSeat
            // 
            this.btnChangeSeat.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnChangeSeat.Location = new System.Drawing.Point(1052, -1);
            this.btnChangeSeat.Name = "btnChangeSeat";
            this.btnChangeSeat.ShowText = new string[] {
        "修改座位",
        "",
        "",
        ""};
            this.btnChangeSeat.Size = new System.Drawing.Size(122, 40);
            this.btnChangeSeat.TabIndex = 98;
            this.btnChangeSeat.Click += new System.EventHandler(this.btnOrderChangeUser_Click);
            // 
            // btnMoveTable
            // 
            this.btnMoveTable.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnMoveTable.Location = new System.Drawing.Point(1052, -1);
            this.btnMoveTable.Name = "btnMoveTable";
            this.btnMoveTable.ShowText = new string[] {
        "移台",
        "",
        "",
        ""};
            this.btnMoveTable.Size = new System.Drawing.Size(122, 40);
            this.btnMoveTable.TabIndex = 97;
            this.btnMoveTable.Click += new System.EventHandler(this.btnOrderChangeUser_Click);
            // 
            // btnMergeTable
            // 
            this.btnMergeTable.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnMergeTable.Location = new System.Drawing.Point(1052, -1);
            this.btnMergeTable.Name = "btnMergeTable";
            this.btnMergeTable.ShowText = new string[] {
        "拼台",
        "",
        "",
        ""};
            this.btnMergeTable.Size = new System.Drawing.Size(122, 40);
            this.btnMergeTable.TabIndex = 96;
            this.btnMergeTable.Click += new System.EventHandler(this.btnOrderChangeUser_Click);
            // 
            // btnService
            // 
            this.btnService.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnService.Location = new System.Drawing.Point(1052, -1);
            this.btnService.Name = "btnService";
            this.btnService.ShowText = new string[] {
        "服务",
        "",
        "",
        ""};
            this.btnService.Size = new System.Drawing.Size(122, 40);
            this.btnService.TabIndex = 95;
            this.btnService.Click += new System.EventHandler(this.btnOrderChangeUser_Click);
            // 
            // LblCustomer
            // 
            this.LblCustomer.Location = new System.Drawing.Point(1052, 7);
            this.LblCustomer.Name = "LblCustomer";
            this.LblCustomer.Size = new System.Drawing.Size(55, 17);
            this.LblCustomer.TabIndex = 94;
            this.LblCustomer.Text = "LblCustomer";
            this.LblCustomer.Visible = false;
            // 
            // BtnCustomers
            // 
            this.BtnCustomers.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.BtnCustomers.Location = new System.Drawing.Point(1052, -1);
            this.BtnCustomers.Name = "BtnCustomers";
            this.BtnCustomers.ShowText = new string[] {
        "顾客",
        "",
        "",
        ""};
            this.BtnCustomers.Size = new System.Drawing.Size(122, 40);
            this.BtnCustomers.TabIndex = 93;
            this.BtnCustomers.Click += new System.EventHandler(this.BtnCustomers_Click);
            // 
            // btnOrderPriority
            // 
            this.btnOrderPriority.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnOrderPriority.Location = new System.Drawing.Point(1052, -1);
            this.btnOrderPriority.Name = "btnOrderPriority";
            this.btnOrderPriority.ShowText = new string[] {
        "重要性",
        "",
        "",
        ""};
            this.btnOrderPriority.Size = new System.Drawing.Size(122, 40);
            this.btnOrderPriority.TabIndex = 92;
            this.btnOrderPriority.Click += new System.EventHandler(this.btnOrderPriority_Click);
            // 
            // btnSalesUserID
            // 
            this.btnSalesUserID.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnSalesUserID.Location = new System.Drawing.Point(1052, -1);
            this.btnSalesUserID.Name = "btnSalesUserID";
            this.btnSalesUserID.ShowText = new string[] {
        "开台人员",
        "",
        "",
        ""};
            this.btnSalesUserID.Size = new System.Drawing.Size(122, 40);
            this.btnSalesUserID.TabIndex = 91;
            this.btnSalesUserID.Click += new System.EventHandler(this.btnItemChangeUser_Click);
            // 
            // btnHoldOrder
            // 
            this.btnHoldOrder.BackColor = System.Drawing.Color.Thistle;
            this.btnHoldOrder.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.btnHoldOrder.Location = new System.Drawing.Point(875, -1);
            this.btnHoldOrder.Name = "btnHoldOrder";
            this.btnHoldOrder.Radius = ((ushort)(10));
            this.btnHoldOrder.ShowText = new string[] {
        "保留单",
        "保留单",
        "",
        ""};
            this.btnHoldOrder.Size = new System.Drawing.Size(98, 40);
            this.btnHoldOrder.TabIndex = 90;
            this.btnHoldOrder.Click += new System.EventHandler(this.btnHoldOrder_Click);
            // 
            // BtnOrderPrintList
            // 
            this.BtnOrderPrintList.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.BtnOrderPrintList.Location = new System.Drawing.Point(1052, -1);
            this.BtnOrderPrintList.Name = "BtnOrderPrintList";
            this.BtnOrderPrintList.ShowText = new string[] {
        "明细打印",
        "",
        "",
        ""};
            this.BtnOrderPrintList.Size = new System.Drawing.Size(122, 40);
            this.BtnOrderPrintList.TabIndex = 88;
            this.BtnOrderPrintList.Click += new System.EventHandler(this.BtnOrderPrintList_Click);
            // 
            // btnOrderTips
            // 
            this.btnOrderTips.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnOrderTips.Location = new System.Drawing.Point(1052, -1);
            this.btnOrderTips.Name = "btnOrderTips";
            this.btnOrderTips.ShowText = new string[] {
        "小费",
        "",
        "",
        ""};
            this.btnOrderTips.Size = new System.Drawing.Size(122, 40);
            this.btnOrderTips.TabIndex = 87;
            this.btnOrderTips.Click += new System.EventHandler(this.btnOrderTips_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnAdd.Location = new System.Drawing.Point(1052, -1);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.ShowText = new string[] {
        "∮追加厨打",
        "",
        "",
        ""};
            this.btnAdd.Size = new System.Drawing.Size(122, 40);
            this.btnAdd.TabIndex = 56;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnNuims
            // 
            this.btnNuims.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnNuims.Location = new System.Drawing.Point(1052, -1);
            this.btnNuims.Name = "btnNuims";
            this.btnNuims.ShowText = new string[] {
        "联单打印",
        "",
        "",
        ""};
            this.btnNuims.Size = new System.Drawing.Size(122, 40);
            this.btnNuims.TabIndex = 49;
            this.btnNuims.Click += new System.EventHandler(this.btnNuims_Click);
            // 
            // btnOrderMarkSent
            // 
            this.btnOrderMarkSent.Location = new System.Drawing.Point(1052, 6);
            this.btnOrderMarkSent.Name = "btnOrderMarkSent";
            this.btnOrderMarkSent.ShowText = new string[] {
        "已上",
        "",
        "",
        ""};
            this.btnOrderMarkSent.Size = new System.Drawing.Size(55, 19);
            this.btnOrderMarkSent.TabIndex = 86;
            this.btnOrderMarkSent.Click += new System.EventHandler(this.btnOrderMarkSent_Click);
            // 
            // btnOrderHoldTime
            // 
            this.btnOrderHoldTime.Location = new System.Drawing.Point(1268, 33);
            this.btnOrderHoldTime.Name = "btnOrderHoldTime";
            this.btnOrderHoldTime.ShowText = new string[] {
        "划菜记录",
        "",
        "",
        ""};
            this.btnOrderHoldTime.Size = new System.Drawing.Size(55, 19);
            this.btnOrderHoldTime.TabIndex = 85;
            this.btnOrderHoldTime.Click += new System.EventHandler(this.btnOrderHoldTime_Click);
            // 
            // btnOrderReprint
            // 
            this.btnOrderReprint.Location = new System.Drawing.Point(1052, 6);
            this.btnOrderReprint.Name = "btnOrderReprint";
            this.btnOrderReprint.ShowText = new string[] {
        "重打",
        "",
        "",
        ""};
            this.btnOrderReprint.Size = new System.Drawing.Size(55, 19);
            this.btnOrderReprint.TabIndex = 84;
            this.btnOrderReprint.Click += new System.EventHandler(this.btnOrderReprint_Click);
            // 
            // btnOrderRepeat
            // 
            this.btnOrderRepeat.Location = new System.Drawing.Point(1052, 7);
            this.btnOrderRepeat.Name = "btnOrderRepeat";
            this.btnOrderRepeat.ShowText = new string[] {
        "重复",
        "",
        "",
        ""};
            this.btnOrderRepeat.Size = new System.Drawing.Size(50, 20);
            this.btnOrderRepeat.TabIndex = 83;
            this.btnOrderRepeat.Click += new System.EventHandler(this.btnOrderRepeat_Click);
            // 
            // btnOrderChangeUser
            // 
            this.btnOrderChangeUser.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnOrderChangeUser.Location = new System.Drawing.Point(1052, -1);
            this.btnOrderChangeUser.Name = "btnOrderChangeUser";
            this.btnOrderChangeUser.ShowText = new string[] {
        "用餐人数",
        "",
        "",
        ""};
            this.btnOrderChangeUser.Size = new System.Drawing.Size(122, 40);
            this.btnOrderChangeUser.TabIndex = 54;
            this.btnOrderChangeUser.Click += new System.EventHandler(this.btnOrderGuest_Click);
            // 
            // lblTerminalName
            // 
            this.lblTerminalName.BackColor = System.Drawing.Color.Gainsboro;
            this.lblTerminalName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.lblTerminalName.Location = new System.Drawing.Point(13, 4);
            this.lblTerminalName.Name = "lblTerminalName";
            this.lblTerminalName.Size = new System.Drawing.Size(128, 24);
            this.lblTerminalName.TabIndex = 66;
            this.lblTerminalName.Text = "Terminal";
            this.lblTerminalName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblNowTime
            // 
            this.lblNowTime.AutoSize = true;
            this.lblNowTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNowTime.Location = new System.Drawing.Point(178, 7);
            this.lblNowTime.Name = "lblNowTime";
            this.lblNowTime.Size = new System.Drawing.Size(103, 20);
            this.lblNowTime.TabIndex = 65;
            this.lblNowTime.Text = "2008-4-8 23:12";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.Location = new System.Drawing.Point(396, 9);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(165, 20);
            this.lblTime.TabIndex = 64;
            this.lblTime.Text = "0时 27分 45秒";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoEllipsis = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.Location = new System.Drawing.Point(4, 28);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(559, 27);
            this.lblTotal.TabIndex = 51;
            this.lblTotal.Text = "总金额";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlCategory
            // 
            this.pnlCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlCategory.BackColor = System.Drawing.Color.Thistle;
            this.pnlCategory.Location = new System.Drawing.Point(-5, 31);
            this.pnlCategory.Name = "pnlCategory";
            this.pnlCategory.Size = new System.Drawing.Size(168, 657);
            this.pnlCategory.TabIndex = 1;
            // 
            // pnlProduct
            // 
            this.pnlProduct.BackColor = System.Drawing.Color.Transparent;
            this.pnlProduct.BackgroundImage = global::BELVANIA.Properties.Resources.底;
            this.pnlProduct.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnlProduct.Location = new System.Drawing.Point(185, 30);
            this.pnlProduct.Name = "pnlProduct";
            this.pnlProduct.Size = new System.Drawing.Size(652, 662);
            this.pnlProduct.TabIndex = 2;
            // 
            // pnlOrder
            // 
            this.pnlOrder.Location = new System.Drawing.Point(843, 31);
            this.pnlOrder.Name = "pnlOrder";
            this.pnlOrder.Size = new System.Drawing.Size(177, 428);
            this.pnlOrder.TabIndex = 3;
            // 
            // pnlOther
            // 
            this.pnlOther.Controls.Add(panel2);
            this.pnlOther.Location = new System.Drawing.Point(1022, 31);
            this.pnlOther.Name = "pnlOther";
            this.pnlOther.Size = new System.Drawing.Size(177, 428);
            this.pnlOther.TabIndex = 4;
            // 
            // panel2
            // 
            panel2.Controls.Add(this.btnSendOrder);
            panel2.Controls.Add(this.btnHold);
            panel2.Controls.Add(this.btnDiscountOrder);
            panel2.Controls.Add(this.btnDiscountItem);
            panel2.Controls.Add(this.btnToGo);
            panel2.Controls.Add(this.btnDelOrder);
            panel2.Controls.Add(this.btnOption);
            panel2.Controls.Add(this.btnModifier);
            panel2.Controls.Add(this.btnDeleteItem);
            panel2.Controls.Add(this.btnEditItemQty);
            panel2.Controls.Add(this.btnPrint);
            panel2.Controls.Add(this.btnExit);
            panel2.Controls.Add(this.btnPay);
            panel2.Controls.Add(this.myCommandButtonNET1);
            panel2.Controls.Add(this.gbOrder);
            panel2.Controls.Add(this.gbItem);
            panel2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            panel2.Location = new System.Drawing.Point(1, 14);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(175, 426);
            panel2.TabIndex = 7;
            // 
            // btnSendOrder
            // 
            this.btnSendOrder.Location = new System.Drawing.Point(89, 115);
            this.btnSendOrder.Name = "btnSendOrder";
            this.btnSendOrder.ShowText = new string[] {
        "确认下单",
        "",
        "",
        ""};
            this.btnSendOrder.Size = new System.Drawing.Size(86, 51);
            this.btnSendOrder.TabIndex = 82;
            this.btnSendOrder.Click += new System.EventHandler(this.btnSendOrder_Click);
            // 
            // btnHold
            // 
            this.btnHold.Location = new System.Drawing.Point(1268, 1);
            this.btnHold.Name = "btnHold";
            this.btnHold.ShowText = new string[] {
        "沽清",
        "",
        "",
        ""};
            this.btnHold.Size = new System.Drawing.Size(55, 19);
            this.btnHold.TabIndex = 81;
            this.btnHold.Click += new System.EventHandler(this.btnHold_Click);
            // 
            // btnDiscountOrder
            // 
            this.btnDiscountOrder.Location = new System.Drawing.Point(6, 284);
            this.btnDiscountOrder.Name = "btnDiscountOrder";
            this.btnDiscountOrder.ShowText = new string[] {
        "整单优惠",
        "",
        "",
        ""};
            this.btnDiscountOrder.Size = new System.Drawing.Size(164, 49);
            this.btnDiscountOrder.TabIndex = 80;
            this.btnDiscountOrder.Click += new System.EventHandler(this.btnDiscountOrder_Click);
            // 
            // btnDiscountItem
            // 
            this.btnDiscountItem.Location = new System.Drawing.Point(1268, 6);
            this.btnDiscountItem.Name = "btnDiscountItem";
            this.btnDiscountItem.ShowText = new string[] {
        "折扣",
        "",
        "",
        ""};
            this.btnDiscountItem.Size = new System.Drawing.Size(55, 19);
            this.btnDiscountItem.TabIndex = 79;
            this.btnDiscountItem.Click += new System.EventHandler(this.btnDiscountItem_Click);
            // 
            // btnToGo
            // 
            this.btnToGo.Location = new System.Drawing.Point(1268, 33);
            this.btnToGo.Name = "btnToGo";
            this.btnToGo.ShowText = new string[] {
        "外带",
        "",
        "",
        ""};
            this.btnToGo.Size = new System.Drawing.Size(55, 19);
            this.btnToGo.TabIndex = 78;
            this.btnToGo.Click += new System.EventHandler(this.btnToGo_Click);
            // 
            // btnDelOrder
            // 
            this.btnDelOrder.Location = new System.Drawing.Point(5, 71);
            this.btnDelOrder.Name = "btnDelOrder";
            this.btnDelOrder.ShowText = new string[] {
        "删除",
        "",
        "",
        ""};
            this.btnDelOrder.Size = new System.Drawing.Size(82, 52);
            this.btnDelOrder.TabIndex = 77;
            this.btnDelOrder.Click += new System.EventHandler(this.btnDelOrder_Click);
            // 
            // btnOption
            // 
            this.btnOption.Location = new System.Drawing.Point(1268, 6);
            this.btnOption.Name = "btnOption";
            this.btnOption.ShowText = new string[] {
        "特殊要求",
        "",
        "",
        ""};
            this.btnOption.Size = new System.Drawing.Size(70, 22);
            this.btnOption.TabIndex = 76;
            this.btnOption.Click += new System.EventHandler(this.btnOption_Click);
            // 
            // btnModifier
            // 
            this.btnModifier.Location = new System.Drawing.Point(1268, 33);
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.NormalBackGroundImage = global::BELVANIA.Properties.Resources.IO按钮;
            this.btnModifier.ShowText = new string[] {
        "修饰项",
        "",
        "",
        ""};
            this.btnModifier.Size = new System.Drawing.Size(55, 19);
            this.btnModifier.TabIndex = 75;
            this.btnModifier.Click += new System.EventHandler(this.btnMidifier_Click);
            // 
            // btnDeleteItem
            // 
            this.btnDeleteItem.Location = new System.Drawing.Point(91, 7);
            this.btnDeleteItem.Name = "btnDeleteItem";
            this.btnDeleteItem.ShowText = new string[] {
        "删除",
        "",
        "",
        ""};
            this.btnDeleteItem.Size = new System.Drawing.Size(83, 23);
            this.btnDeleteItem.TabIndex = 74;
            this.btnDeleteItem.Click += new System.EventHandler(this.btnDeleteItem_Click);
            // 
            // btnEditItemQty
            // 
            this.btnEditItemQty.Location = new System.Drawing.Point(8, 7);
            this.btnEditItemQty.Name = "btnEditItemQty";
            this.btnEditItemQty.ShowText = new string[] {
        "份量",
        "",
        "",
        ""};
            this.btnEditItemQty.Size = new System.Drawing.Size(59, 60);
            this.btnEditItemQty.TabIndex = 73;
            this.btnEditItemQty.Click += new System.EventHandler(this.btnEditItemQty_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(3, 118);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.ShowText = new string[] {
        "打印小票",
        "",
        "",
        ""};
            this.btnPrint.Size = new System.Drawing.Size(86, 48);
            this.btnPrint.TabIndex = 72;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(6, 339);
            this.btnExit.Name = "btnExit";
            this.btnExit.ShowText = new string[] {
        "退出",
        "",
        "",
        ""};
            this.btnExit.Size = new System.Drawing.Size(83, 78);
            this.btnExit.TabIndex = 71;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnOther
            // 
            this.btnOther.Location = new System.Drawing.Point(6, 227);
            this.btnOther.Name = "btnOther";
            this.btnOther.ShowText = new string[] {
        "更多按钮",
        "",
        "",
        ""};
            this.btnOther.Size = new System.Drawing.Size(164, 55);
            this.btnOther.TabIndex = 70;
            this.btnOther.Click += new System.EventHandler(this.btnOther_Click);
            // 
            // btnPay
            // 
            this.btnPay.Location = new System.Drawing.Point(90, 172);
            this.btnPay.Name = "btnPay";
            this.btnPay.ShowText = new string[] {
        "下单买单",
        "",
        "",
        ""};
            this.btnPay.Size = new System.Drawing.Size(86, 111);
            this.btnPay.TabIndex = 68;
            this.btnPay.Click += new System.EventHandler(this.btnSendOrder_Click);
            // 
            // myCommandButtonNET1
            // 
            this.myCommandButtonNET1.Location = new System.Drawing.Point(4, 172);
            this.myCommandButtonNET1.Name = "myCommandButtonNET1";
            this.myCommandButtonNET1.ShowText = new string[] {
        "再来一单",
        "",
        "",
        ""};
            this.myCommandButtonNET1.Size = new System.Drawing.Size(82, 52);
            this.myCommandButtonNET1.TabIndex = 69;
            this.myCommandButtonNET1.Click += new System.EventHandler(this.btnPay_Click);
            // 
            // gbOrder
            // 
            this.gbOrder.Location = new System.Drawing.Point(4, 53);
            this.gbOrder.Name = "gbOrder";
            this.gbOrder.Size = new System.Drawing.Size(168, 179);
            this.gbOrder.TabIndex = 6;
            this.gbOrder.TabStop = false;
            this.gbOrder.Text = "整单";
            // 
            // gbItem
            // 
            this.gbItem.Location = new System.Drawing.Point(4, -3);
            this.gbItem.Name = "gbItem";
            this.gbItem.Size = new System.Drawing.Size(168, 54);
            this.gbItem.TabIndex = 5;
            this.gbItem.TabStop = false;
            this.gbItem.Text = "单项";
            // 
            // btnItemRegen
            // 
            this.btnItemRegen.BackColor = System.Drawing.SystemColors.Control;
            this.btnItemRegen.Location = new System.Drawing.Point(1052, -60);
            this.btnItemRegen.Name = "btnItemRegen";
            this.btnItemRegen.NormalBackGroundImage = global::BELVANIA.Properties.Resources.IO按钮;
            this.btnItemRegen.ShowText = new string[] {
        "取餐密码",
        "",
        "",
        ""};
            this.btnItemRegen.Size = new System.Drawing.Size(55, 53);
            this.btnItemRegen.TabIndex = 55;
            this.btnItemRegen.Visible = false;
            this.btnItemRegen.Click += new System.EventHandler(this.btnItemRegen_Click);
            // 
            // btnItemMarkSent
            // 
            this.btnItemMarkSent.Location = new System.Drawing.Point(1052, -66);
            this.btnItemMarkSent.Name = "btnItemMarkSent";
            this.btnItemMarkSent.NormalBackGroundImage = global::BELVANIA.Properties.Resources.IO按钮;
            this.btnItemMarkSent.ShowText = new string[] {
        "已上",
        "",
        "",
        ""};
            this.btnItemMarkSent.Size = new System.Drawing.Size(55, 53);
            this.btnItemMarkSent.TabIndex = 57;
            this.btnItemMarkSent.Visible = false;
            this.btnItemMarkSent.Click += new System.EventHandler(this.btnItemMarkSent_Click);
            // 
            // btnItemHoldTime
            // 
            this.btnItemHoldTime.Location = new System.Drawing.Point(1052, -66);
            this.btnItemHoldTime.Name = "btnItemHoldTime";
            this.btnItemHoldTime.NormalBackGroundImage = global::BELVANIA.Properties.Resources.IO按钮;
            this.btnItemHoldTime.ShowText = new string[] {
        "划菜记录",
        "",
        "",
        ""};
            this.btnItemHoldTime.Size = new System.Drawing.Size(55, 53);
            this.btnItemHoldTime.TabIndex = 58;
            this.btnItemHoldTime.Visible = false;
            this.btnItemHoldTime.Click += new System.EventHandler(this.btnItemHoldTime_Click);
            // 
            // btnItemReprint
            // 
            this.btnItemReprint.Location = new System.Drawing.Point(1052, -66);
            this.btnItemReprint.Name = "btnItemReprint";
            this.btnItemReprint.NormalBackGroundImage = global::BELVANIA.Properties.Resources.IO按钮;
            this.btnItemReprint.ShowText = new string[] {
        "重打",
        "",
        "",
        ""};
            this.btnItemReprint.Size = new System.Drawing.Size(55, 53);
            this.btnItemReprint.TabIndex = 59;
            this.btnItemReprint.Visible = false;
            this.btnItemReprint.Click += new System.EventHandler(this.btnItemReprint_Click);
            // 
            // btnItemRepeat
            // 
            this.btnItemRepeat.Location = new System.Drawing.Point(1052, -66);
            this.btnItemRepeat.Name = "btnItemRepeat";
            this.btnItemRepeat.NormalBackGroundImage = global::BELVANIA.Properties.Resources.IO按钮;
            this.btnItemRepeat.ShowText = new string[] {
        "重复",
        "",
        "",
        ""};
            this.btnItemRepeat.Size = new System.Drawing.Size(55, 54);
            this.btnItemRepeat.TabIndex = 60;
            this.btnItemRepeat.Visible = false;
            this.btnItemRepeat.Click += new System.EventHandler(this.btnItemRepeat_Click);
            // 
            // btnItemMoveItem
            // 
            this.btnItemMoveItem.Location = new System.Drawing.Point(1052, -66);
            this.btnItemMoveItem.Name = "btnItemMoveItem";
            this.btnItemMoveItem.NormalBackGroundImage = global::BELVANIA.Properties.Resources.IO按钮;
            this.btnItemMoveItem.ShowText = new string[] {
        "移动品项",
        "",
        "",
        ""};
            this.btnItemMoveItem.Size = new System.Drawing.Size(55, 54);
            this.btnItemMoveItem.TabIndex = 62;
            this.btnItemMoveItem.Visible = false;
            this.btnItemMoveItem.Click += new System.EventHandler(this.btnItemMoveItem_Click);
            // 
            // btnItemChangeUser
            // 
            this.btnItemChangeUser.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnItemChangeUser.Location = new System.Drawing.Point(1052, -1);
            this.btnItemChangeUser.Name = "btnItemChangeUser";
            this.btnItemChangeUser.ShowText = new string[] {
        "开单人员",
        "",
        "",
        ""};
            this.btnItemChangeUser.Size = new System.Drawing.Size(122, 40);
            this.btnItemChangeUser.TabIndex = 89;
            this.btnItemChangeUser.Click += new System.EventHandler(this.btnItemChangeUser_Click);
            // 
            // btnUp
            // 
            this.btnUp.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnUp.Location = new System.Drawing.Point(1052, -1);
            this.btnUp.Name = "btnUp";
            this.btnUp.ShowText = new string[] {
        "上",
        "",
        "",
        ""};
            this.btnUp.Size = new System.Drawing.Size(122, 40);
            this.btnUp.TabIndex = 80;
            this.btnUp.Visible = false;
            // 
            // btnDown
            // 
            this.btnDown.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnDown.Location = new System.Drawing.Point(1052, -1);
            this.btnDown.Name = "btnDown";
            this.btnDown.ShowText = new string[] {
        "下",
        "",
        "",
        ""};
            this.btnDown.Size = new System.Drawing.Size(122, 40);
            this.btnDown.TabIndex = 81;
            this.btnDown.Visible = false;
            // 
            // btnItemChangeServer
            // 
            this.btnItemChangeServer.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnItemChangeServer.Location = new System.Drawing.Point(1052, -1);
            this.btnItemChangeServer.Name = "btnItemChangeServer";
            this.btnItemChangeServer.ShowText = new string[] {
        "加菜人员",
        "",
        "",
        ""};
            this.btnItemChangeServer.Size = new System.Drawing.Size(122, 40);
            this.btnItemChangeServer.TabIndex = 82;
            this.btnItemChangeServer.Click += new System.EventHandler(this.btnItemChangeServer_Click);
            // 
            // btnOrderGuest
            // 
            this.btnOrderGuest.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnOrderGuest.Location = new System.Drawing.Point(137, 4);
            this.btnOrderGuest.Name = "btnOrderGuest";
            this.btnOrderGuest.ShowText = new string[] {
        "点击修改就餐人数",
        "",
        "",
        ""};
            this.btnOrderGuest.Size = new System.Drawing.Size(253, 24);
            this.btnOrderGuest.TabIndex = 53;
            this.btnOrderGuest.Click += new System.EventHandler(this.btnOrderGuest_Click);
            // 
            // btnOrderChangeServer
            // 
            this.btnOrderChangeServer.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.btnOrderChangeServer.Location = new System.Drawing.Point(1052, -1);
            this.btnOrderChangeServer.Name = "btnOrderChangeServer";
            this.btnOrderChangeServer.ShowText = new string[] {
        "服务员",
        "",
        "",
        ""};
            this.btnOrderChangeServer.Size = new System.Drawing.Size(122, 40);
            this.btnOrderChangeServer.TabIndex = 52;
            this.btnOrderChangeServer.Click += new System.EventHandler(this.btnOrderChangeServer_Click);
            // 
            // btnQuickOrder
            // 
            this.btnQuickOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.btnQuickOrder.Location = new System.Drawing.Point(3, 193);
            this.btnQuickOrder.Name = "btnQuickOrder";
            this.btnQuickOrder.Radius = ((ushort)(10));
            this.btnQuickOrder.ShowText = new string[] {
        "快速下单",
        "",
        "",
        ""};
            this.btnQuickOrder.Size = new System.Drawing.Size(98, 49);
            this.btnQuickOrder.TabIndex = 97;
            this.btnQuickOrder.Click += new System.EventHandler(this.btnQuickOrder_Click);
            // 
            // pnlQO
            // 
            this.pnlQO.BackColor = System.Drawing.Color.Gainsboro;
            this.pnlQO.Controls.Add(this.QuickOrder);
            this.pnlQO.Location = new System.Drawing.Point(900, 454);
            this.pnlQO.Name = "pnlQO";
            this.pnlQO.Size = new System.Drawing.Size(269, 206);
            this.pnlQO.TabIndex = 85;
            // 
            // QuickOrder
            // 
            this.QuickOrder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.QuickOrder.Location = new System.Drawing.Point(-1, 11);
            this.QuickOrder.Name = "QuickOrder";
            this.QuickOrder.Size = new System.Drawing.Size(269, 227);
            this.QuickOrder.TabIndex = 0;
            // 
            // lblOrderTime
            // 
            this.lblOrderTime.AutoSize = true;
            this.lblOrderTime.BackColor = System.Drawing.Color.Gainsboro;
            this.lblOrderTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderTime.Location = new System.Drawing.Point(1, 35);
            this.lblOrderTime.Name = "lblOrderTime";
            this.lblOrderTime.Padding = new System.Windows.Forms.Padding(3);
            this.lblOrderTime.Size = new System.Drawing.Size(70, 27);
            this.lblOrderTime.TabIndex = 52;
            this.lblOrderTime.Text = "A 加菜";
            this.lblOrderTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pnlTotal
            // 
            this.pnlTotal.Controls.Add(this.lblTotal);
            this.pnlTotal.Controls.Add(this.lblOrderTime);
            this.pnlTotal.Location = new System.Drawing.Point(104, 637);
            this.pnlTotal.Name = "pnlTotal";
            this.pnlTotal.Size = new System.Drawing.Size(754, 73);
            this.pnlTotal.TabIndex = 5;
            // 
            // posNumberPad
            // 
            this.posNumberPad.Location = new System.Drawing.Point(4, 451);
            this.posNumberPad.Name = "posNumberPad";
            this.posNumberPad.Size = new System.Drawing.Size(180, 240);
            this.posNumberPad.TabIndex = 2;
            // 
            // POSForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1023, 722);
            this.ControlBox = false;
            this.Controls.Add(this.pnlQO);
            this.Controls.Add(this.pnlTable);
            this.Controls.Add(this.btnQuickOrder);
            this.Controls.Add(this.btnOther);
            this.Controls.Add(this.pnlTotal);
            this.Controls.Add(this.pnlCategory);
            this.Controls.Add(this.pnlProduct);
            this.Controls.Add(this.pnlOrder);
            this.Controls.Add(this.posNumberPad);
            this.Controls.Add(this.pnlOther);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "POSForm2";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "POS";
            this.Load += new System.EventHandler(this.POS_Load);
            this.pnlTable.ResumeLayout(false);
            this.pnlTable.PerformLayout();
            this.pnlOther.ResumeLayout(false);
            panel2.ResumeLayout(false);
            this.pnlQO.ResumeLayout(false);
            this.pnlTotal.ResumeLayout(false);
            this.pnlTotal.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		public bool ResultValue
		{
			get
			{
				return _ResultValue;
			}
		}
		bool _ResultValue = false;

		SalesOrder _CurrentSalesOrder = null;

		public POSForm2(ref SalesOrder CurrentSalesOrder)
		{
			_CurrentSalesOrder = CurrentSalesOrder;
			InitializeComponent();
			Language.Set(this);

			Obj = Program.FrmMain;

			this.KeyPreview = true;
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(POSForm2_KeyPress);

            if ((App.CurrentTable != null && App.CurrentTable.CostCentreID == 7)
                || (App.OrderStyle == 99))
            {
                btnSendOrder.Text = "确认下单";
                btnQuickOrder.Text = "快速下单";
                btnParty.Text = "预订";
                if (App.OrderStyle == 99)
                {
                    btnParty.Visible = false;
                    btnToGo.Visible = false;
                }
            }
        }

        public void RefreshOrder(ref SalesOrder CurrentSalesOrder)
        {
            _CurrentSalesOrder = CurrentSalesOrder;
        }


		private void ButtonOK()
		{
			_ResultValue = true;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void ButtonCancel()
		{
			_ResultValue = false;
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

        private void POSForm2_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            posNumberPad.txtValue.Focus();
            string key = e.KeyChar.ToString();
            var keys = "`0123456789+-";
            if (keys.IndexOf(key) > 0)
            {
                posNumberPad.SetValue(key);
            }
            else if (key == "*")
            {
                if (_CurrentSalesOrder == null) return;

                try
                {
                    Utility.WriteLog(string.Format("Start to send the sales order({0}) to the kitchen.", _CurrentSalesOrder.Id), "KeyPress.*");
                    if (!Commom.Send(_CurrentSalesOrder, true, true))
                        return;

                    if (App.SendButtonMode == 1)
                    {
                        App.POS.ExitPos(Obj, _CurrentSalesOrder);
                        this.ButtonOK();
                    }
                    else
                    {
                        SalesOrderContainer.Display(_CurrentSalesOrder);
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(_CurrentSalesOrder.Id + " Error:" + ex.Message, "KeyPress.* ");
                    App.POSError(string.Format(Language.Get("SendOrderFailPleaseTryAgain", "Send Order : {0} fail ! please try again !"), _CurrentSalesOrder.Id));
                }
            }
            else if (key == "\b")
            {
                posNumberPad.DelValue();
            }
            else if (key == "\r")
            {
                this.posNumberPad.btnEnter_Click(sender, e);
                if (this.pnlQO.Visible)
                {
                    this.QuickOrder.btnClear_Click(sender, e);
                }
            }
        }
        private void timer_Tick(object sender, EventArgs e)
        {
            CustomerQR();

            if (this.CategoryContainer.IsLight())
                Commom.ChangeButtonBackColor(this.CategoryContainer.selectedButton,
                    this.CategoryContainer.selectedProductCategory, CategoryContainer.selectedButtonBackColor);

            this.lblNowTime.Text = DateTime.Now.ToString("G");
            if (App.PrintHoldTimeOrderID != string.Empty && App.PrintHoldTimeOrderID.Length > 10)
            {
                App.PrintHoldTimeOrderID = string.Empty;
                SalesOrder tmpSalesOrder = new SalesOrder().GetSalesOrderAndDetailsByID(_CurrentSalesOrder.Server, _CurrentSalesOrder.Id);
                foreach (SalesOrderItem tmpOrItem in tmpSalesOrder.Items)
                {
                    foreach (SalesOrderItem item in _CurrentSalesOrder.Items)
                    {
                        if (tmpOrItem.GUID == item.GUID)
                        {
                            item.FlagSentToKitchen = tmpOrItem.FlagSentToKitchen;
                            item.Hold = tmpOrItem.Hold;
                            foreach (SalesOrderItem m in item.ModifierItems)
                            {
                                m.FlagSentToKitchen = item.FlagSentToKitchen;
                                m.Hold = item.Hold;
                            }
                            foreach (SalesOrderItem tmpOrCombItem in tmpOrItem.ComboSelectionItems)
                            {
                                foreach (SalesOrderItem orCombItem in item.ComboSelectionItems)
                                {
                                    if (tmpOrCombItem.GUID == orCombItem.GUID)
                                    {
                                        orCombItem.FlagSentToKitchen = tmpOrCombItem.FlagSentToKitchen;
                                        orCombItem.Hold = tmpOrCombItem.Hold;
                                        foreach (SalesOrderItem m in orCombItem.ModifierItems)
                                        {
                                            m.FlagSentToKitchen = orCombItem.FlagSentToKitchen;
                                            m.Hold = orCombItem.Hold;
                                        }
                                    }
                                }
                            }
                            break;
                        }
                    }
                }
                SalesOrderContainer.SetSalesOrder(_CurrentSalesOrder);
            }
        }

        private void CustomerQR()
        {
            if (BELVANIA.Instruction.Order.QrCustomer(_CurrentSalesOrder))
            {
                if (null != App.CurrentDeliveryCustomer && App.CurrentDeliveryCustomer.ID != Guid.Empty)
                {
                    ShowCustomer();
                    SalesOrderContainer.Display(_CurrentSalesOrder);
                }
            }
        }

		private void POS_Load(object sender, EventArgs e)
		{
			Size = new System.Drawing.Size(1200, 768);
			SetButtonStatus(_CurrentSalesOrder, null);

			btnLanguage.Visible = !AppConfiguration.GetValue("FlagHideLanguageButtonInMenu", true);

			ShowServer();
			this.Focus();

			SetTotal(_CurrentSalesOrder);

			lblGiftCardDiscount.Text = string.Empty;

			lblOrderTime.Text = string.Empty;

			loadContentControls();
			InitOrder();
            

			this.Focus();

            decorateButtons();

            CategoryContainer.LoadProductCategoryList(0);

			QuickOrder.ProductClick += new EventHandler(QuickOrder_ProductClick);
            timer.Tick += new EventHandler(timer_Tick);

			pnlQO.Size = pnlOther.Size;
			pnlQO.Location = pnlOther.Location;
			pnlQO.Visible = false;

			posNumberPad.ResetText();
            timer.Interval = 1000;
            timer.Enabled = true;

		}

		private void InitOrder()
		{
			Commom.IsExitToFloorPlan = true;
			Item.IsAddNew = false;
			Item.IsPrintInfo = false;
			App.IsExitToLogin = false;
			App.PrintNumber = 1;
			App.CustomerQuantity = 0;
			App.POS.CurrentSeatNumber = 1;
			if (_CurrentSalesOrder != null && _CurrentSalesOrder.Items.Count > 0)
			{
				App.CustomerQuantity = _CurrentSalesOrder.NumberOfPeople;
				App.PrintNumber = _CurrentSalesOrder.PrintNumber + 1;
				Commom.SetCustomerQuantity(_CurrentSalesOrder, false);
				App.MultOrderNumber = _CurrentSalesOrder.MultipleOrderNumber;
				lblGiftCardDiscount.Text = _CurrentSalesOrder.GiftCardNumber;
			}
			ShowCustomer();

			posNumberPad.SetSalesOrder(_CurrentSalesOrder);
			QuickOrder.RefreshOrder(_CurrentSalesOrder);
			SalesOrderContainer.SetSalesOrder(_CurrentSalesOrder);

			if (_CurrentSalesOrder == null)
			{
				SetButtonStatus(null, null);
			}

			Left = (Screen.PrimaryScreen.Bounds.Width - this.Width) / 2;
		}

		private void QuickOrder_ProductClick(object sender, EventArgs e)
		{
			_CurrentSalesOrder = sender as SalesOrder;
			SalesOrderContainer.Display(_CurrentSalesOrder);
		}

		private void btnQuickOrder_Click(object sender, EventArgs e)
		{
			pnlQO.Visible = !pnlQO.Visible;

			if (pnlQO.Visible)
			{
				pnlOther.Visible = false;
				QuickOrder.Init();
			}
		}


		private void decorateButtons()
		{
			if (App.OrderStyle == 99)
			{
				this.btnSendOrder.Text = "确定";
                this.btnOption.Text = "附加说明";
			}
            else if (App.OrderStyle == 98)
            {
                this.btnOption.Visible=false;
                this.btnModifier.Visible = false;
                this.btnToGo.Visible = false;
                this.btnParty.Visible = false;
                this.btnSendOrder.Text = "下单";
                this.btnOption.Text = "附加说明";
            }
		}
		private void loadContentControls()
		{

			#region SalesOrderContainer
            SalesOrderContainer = new Forms.Controls.SalesOrderPanel2(OrderDisplayMode.Ordering);
            
			pnlOrder.Controls.Add(SalesOrderContainer);
			#endregion SalesOrderContainer

			#region RelatedProductContainer
			RelatedProductPaneContainer = new RelatedProductPanel(ref _CurrentSalesOrder);
			pnlCategory.Controls.Add(RelatedProductPaneContainer);
			RelatedProductPaneContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick);
			#endregion RelatedProductContainer

			#region ProductCustContainer
			ProductCustContainer = new Forms.Controls.ProductPanelCust(ref _CurrentSalesOrder);
			pnlProduct.Controls.Add(ProductCustContainer);
			ProductCustContainer.ProductClick += new EventHandler(ProductCustContainer_ProductClick);
			#endregion ProductCustContainer

			#region CategoryContainer
            CategoryContainer = new Forms.Controls.CategoryPanel2(_CurrentSalesOrder);
			// the strip below its Quick order and Other keys, so that the panel's buttons and page keys lie in it uncovered
			// (sized before it is added: a take-out order's panel lays out its keys as soon as it is added)
			CategoryContainer.Bounds = Rectangle.FromLTRB(0, btnOther.Bottom - pnlCategory.Top, pnlCategory.Width, pnlCategory.Height);
			CategoryContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pnlCategory.Controls.Add(CategoryContainer);
			#endregion CategoryContainer
		}

		#region Declare button events and its helper methods

		#region Declare other events and count formula
		public void SetTotal(SalesOrder order)
		{
			string sFontCurrency;
			double dblShowTotalReceived;
			double dblTotalOrderDiscount;
			decimal total = 0;

            sFontCurrency = total.ToString("C").Substring(0, 1);
			dblShowTotalReceived = 0;
			dblTotalOrderDiscount = 0;

			if (order != null)
			{
                dblShowTotalReceived = (double)order.ShowTotalReceived;
                dblTotalOrderDiscount = (double)order.TotalOrderDiscount;
			}

            lblTotal.Text = sFontCurrency + dblShowTotalReceived.ToString();
            if (dblTotalOrderDiscount > 0)
            {
                lblGiftCardDiscount.Text = order.OrderDiscount.Name + "：" + sFontCurrency + dblTotalOrderDiscount.ToString();
            }
            else
			{
				lblGiftCardDiscount.Text = "";
			}
		}
		#endregion Declare other events and count formula

		/// <summary>
		/// Set the visible status of the function buttons by the selected sales order and 
		/// order item. 
		/// </summary>
		/// <param name="order">Selected sales order.</param>
		/// <param name="orderItem">Selected sales order item.</param>
		public void SetButtonStatus(SalesOrder order, SalesOrderItem orderItem)
		{
			if (order == null || order.Items.Count < 1)
			{
				btnToGo.Enabled = false;
				btnDeleteItem.Enabled = false;
				btnDiscountItem.Enabled = false;
				btnEditItemQty.Enabled = false;
				btnOption.Enabled = false;
				btnDelOrder.Enabled = false;
				btnDiscountOrder.Enabled = false;
				btnSendOrder.Enabled = false;
				btnPrint.Enabled = false;
				btnHold.Enabled = false;
				btnModifier.Enabled = false;
				btnAdd.Enabled = false;
				btnNuims.Enabled = false;
				btnPay.Enabled = false;
				btnItemReprint.Enabled = false;
				btnItemRepeat.Enabled = false;
				btnItemRegen.Enabled = false;
				btnItemMarkSent.Enabled = false;
				btnItemHoldTime.Enabled = false;
				btnItemMoveItem.Enabled = false;
				btnItemChangeUser.Enabled = false;
				btnItemChangeServer.Enabled = false;
				btnOrderChangeUser.Enabled = false;
				btnOrderChangeServer.Enabled = false;
				btnOrderHoldTime.Enabled = false;
				btnOrderMarkSent.Enabled = false;
				btnOrderRepeat.Enabled = false;
				btnOrderReprint.Enabled = false;
				BtnOrderPrintList.Enabled = false;
				btnHoldOrder.Enabled = false;
				ShowCustomer();
				return;
			}
			App.CustomerQuantity = order.NumberOfPeople;
			ShowCustomer();
			if (order.FlagNetSale)
			{
				btnDelOrder.Enabled = true;
				btnPrint.Enabled = false;
                btnToGo.Enabled = false;
                btnDeleteItem.Enabled = false;
				btnDiscountItem.Enabled = false;
				btnEditItemQty.Enabled = false;
				btnOption.Enabled = false;
				btnSendOrder.Enabled = false;
				btnHold.Enabled = false;
				btnModifier.Enabled = false;
				btnAdd.Enabled = false;
				btnNuims.Enabled = false;
				btnPay.Enabled = false;
				btnHoldOrder.Enabled = false;
				btnItemReprint.Enabled = false;
				btnItemRepeat.Enabled = false;
				btnItemRegen.Enabled = false;
				btnItemMarkSent.Enabled = false;
				btnItemHoldTime.Enabled = false;
				btnItemMoveItem.Enabled = false;
				btnItemChangeUser.Enabled = false;
				btnItemChangeServer.Enabled = false;
				btnOrderChangeUser.Enabled = false;
				btnOrderChangeServer.Enabled = false;
				btnOrderHoldTime.Enabled = false;
				btnOrderMarkSent.Enabled = false;
				btnOrderRepeat.Enabled = false;
				btnOrderReprint.Enabled = false;
				BtnOrderPrintList.Enabled = false;
				return;
			}

			btnDelOrder.Enabled = true;
			if (order.Items.Count > 0)
			{
				btnOrderHoldTime.Enabled = true;
				btnOrderMarkSent.Enabled = true;
				btnOrderRepeat.Enabled = true;
				btnOrderReprint.Enabled = true;
				BtnOrderPrintList.Enabled = true;
				btnDiscountOrder.Enabled = true;
				btnOrderChangeUser.Enabled = true;
				btnOrderChangeServer.Enabled = true;
				if (order.OrderDispatchType == Business.SalesOrderDispatchType.EatIn)
				{
					btnItemMoveItem.Enabled = true;
				}
				else
				{
					btnItemMoveItem.Enabled = false;
				}
			}
			else
			{
				btnItemMoveItem.Enabled = false;
			}

			if (orderItem != null && !orderItem.FlagBeDeleted)
			{
				btnItemChangeUser.Enabled = true;
				btnItemChangeServer.Enabled = true;
				btnItemRegen.Enabled = false;
				string strTimeInfo = string.Empty;
				if (orderItem.Hold)
				{
					var sqlS = new Data.SqlServer();
					var conn = ConnectionPool.ConnectionPool.Get(order.Server, "SalesOrderDetailDAL.UpdateByGuid");
					if (conn != null)
					{
						sqlS.Connection = conn;
						sqlS.CmdText = "Select top 1 [PrintTime] from [dbo].[HoldTime] where (SalesOrderID=@SalesOrderID And HoldType=1) OR ([ItemGuid]=@ItemGuid And HoldType=0) Order By PrintTime";
						sqlS.Param("@SalesOrderID", order.Id, 50);
						sqlS.Param("@ItemGuid", orderItem.GUID);
						var Rows = sqlS.GetRows();
						ConnectionPool.ConnectionPool.Close(conn);
						if (Rows.Length != 0)
						{
							strTimeInfo = Language.Get("SendTime", "Send Time") + string.Format(":{0}",
								Convert.ToDateTime(Rows[0][0]).ToLongTimeString());
						}
					}

				}
				string strUserName = App.Users.ContainsKey(orderItem.UserID)
					? string.Format("{0}:{1}", Language.Get("Ordering.User", "User"),
						App.Users[orderItem.UserID].FullName) : "";
				string strServerName = App.Users.ContainsKey(orderItem.ServerUserID)
					? string.Format("{0}:{1}", Language.Get("Ordering.Server", "Server"),
						App.Users[orderItem.ServerUserID].FullName) : "";
				lblOrderTime.Text = string.Format("{0} :   {1}    {2}    {3}   {4}",
					orderItem.ProductName, orderItem.OrderTime.ToLongTimeString(), strUserName, strServerName, strTimeInfo);
				if (orderItem.RelatedProduct.FlagDiscountAllowed &&
					!orderItem.FlagIsModifier && (((int)orderItem.Type | 16) !=
					(int)orderItem.Type))
				{
					btnDiscountItem.Enabled = true;
					btnItemRepeat.Enabled = true;
				}
				else
				{
					btnDiscountItem.Enabled = false;
					btnItemRepeat.Enabled = false;
				}
				if (orderItem.FlagSentToKitchen)
				{
					btnHold.Enabled = false;
					btnDeleteItem.Enabled = false;
					btnToGo.Enabled = false;
					btnOption.Enabled = false;
					btnItemMarkSent.Enabled = false;
					if (((int)orderItem.Type | 16) !=
						(int)orderItem.Type && !orderItem.FlagIsModifier)
					{
						btnDeleteItem.Enabled = true;
						btnItemReprint.Enabled = true;
					}
					else
					{
						btnDeleteItem.Enabled = false;
						btnItemReprint.Enabled = false;
					}
					btnEditItemQty.Enabled = (orderItem.RelatedProduct.ProductTypeCodeID == 5);
				}
				else
				{
					btnDeleteItem.Enabled = false;
					btnOption.Enabled = true;
					btnItemReprint.Enabled = false;
					if (!orderItem.FlagIsModifier)
					{
						btnHold.Enabled = true;
						btnItemHoldTime.Enabled = true;
						btnHold.Tag = orderItem.Hold ? 1 : 0;
						btnHold.Text = orderItem.Hold ? Language.Get("UnHoldItem", "UnHold Item") : Language.Get("HoldItem", "Hold Item");

                        if (((int)orderItem.Type | 16) !=
						    (int)orderItem.Type)
						{
							btnDeleteItem.Enabled = true;
							btnToGo.Enabled = true;
							btnItemMarkSent.Enabled = true;
						}
						else
						{
							btnDeleteItem.Enabled = false;
							btnToGo.Enabled = false;
							btnItemMarkSent.Enabled = false;
						}
					}
					else
					{
						btnHold.Enabled = false;
						btnItemHoldTime.Enabled = false;
						btnDeleteItem.Enabled = false;
						btnToGo.Enabled = false;
						btnItemMarkSent.Enabled = false;
					}
				}
				if (orderItem.ModifierItems.Count > 0)
				{
					btnModifier.Enabled = !orderItem.FlagSentToKitchen;
				}
				else if (orderItem.ComboSelectionItems.Count > 0)
				{
					if (orderItem.FlagSentToKitchen)
					{
						if (App.FlagModifyComboForSentToKitchenEnabled)
						{
							btnModifier.Enabled = true;
						}
						else
						{
							btnModifier.Enabled = false;
						}
					}
					else
					{
						btnModifier.Enabled = true;
					}
				}
				else
				{
					btnModifier.Enabled = false;
				}
				if (((int)orderItem.Type | 16) != (int)orderItem.Type
				    && !orderItem.FlagIsModifier)
				{
					btnEditItemQty.Enabled = true;
					btnNuims.Enabled = true;
					btnAdd.Enabled = true;
				}
				else
				{
					btnEditItemQty.Enabled = false;
					btnAdd.Enabled = false;
					btnNuims.Enabled = false;
				}
			}
			else
			{
				btnDiscountItem.Enabled = false;
				btnOption.Enabled = false;
				btnHold.Enabled = false;
				btnDeleteItem.Enabled = false;
				btnToGo.Enabled = false;
				btnEditItemQty.Enabled = false;
				btnAdd.Enabled = false;
				btnNuims.Enabled = false;
				btnPay.Enabled = false;
				btnItemReprint.Enabled = false;
				btnItemRepeat.Enabled = false;
				btnItemMarkSent.Enabled = false;
				btnItemHoldTime.Enabled = false;
				if (orderItem != null)
				{
					btnItemRegen.Enabled = true;
				}
				else
				{
					btnItemRegen.Enabled = false;
				}
			}
			SetHoldOrderButton(order);
			bool bordercaiFlag = false;
			foreach (SalesOrderItem tmpOrderItem in order.Items)
			{
				if (tmpOrderItem.FlagSentToKitchen == false || tmpOrderItem.Hold == true)
				{
					bordercaiFlag = true;
					break;
				}
				foreach (SalesOrderItem SalesOrderComOrderItem in tmpOrderItem.ComboSelectionItems)
				{
					if (SalesOrderComOrderItem.FlagSentToKitchen == false || SalesOrderComOrderItem.Hold == true)
					{
						bordercaiFlag = true;
						break;
					}
				}
			}
			if (bordercaiFlag == true)
			{
				btnSendOrder.Enabled = true;
			}
			else
			{
				btnSendOrder.Enabled = false;
			}
			if (order.FlagNetSale == true)
			{
				btnHold.Enabled = false;
				btnHoldOrder.Enabled = false;
			}
		}

		#endregion Button events

		public BELVANIA.Forms.Controls.CategoryPanel2 CategoryContainer;
		public BELVANIA.Forms.Controls.ProductPanelCust ProductCustContainer;
		public BELVANIA.Forms.Controls.RelatedProductPanel RelatedProductPaneContainer;
		public BELVANIA.Forms.Controls.SalesOrderPanel2 SalesOrderContainer;
		public BELVANIA.ValnoLor.frmValnoLor Obj;
		private System.Windows.Forms.Panel pnlTable;
		private System.Windows.Forms.Panel pnlCategory;
		private System.Windows.Forms.Panel pnlProduct;
		private System.Windows.Forms.Panel pnlOrder;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label lblOrderTime;
		private System.Windows.Forms.Label lblTerminalName;
		private System.Windows.Forms.Label lblNowTime;
		private Namtuk.MyCommandButtonNET myCommandButtonNET1;
		private Namtuk.MyCommandButtonNET btnEditItemQty;
		private Namtuk.MyCommandButtonNET btnSendOrder;
		private Namtuk.MyCommandButtonNET btnToGo;
		private Namtuk.MyCommandButtonNET btnDiscountOrder;
		private Namtuk.MyCommandButtonNET btnDiscountItem;
		private Namtuk.MyCommandButtonNET btnDelOrder;
		private Namtuk.MyCommandButtonNET btnOption;
		private Namtuk.MyCommandButtonNET btnHold;
		private Namtuk.MyCommandButtonNET btnDeleteItem;
		private Namtuk.MyCommandButtonNET btnModifier;
		private Namtuk.MyCommandButtonNET btnPrint;
		private Namtuk.MyCommandButtonNET btnExit;
		private Namtuk.MyCommandButtonNET btnOther;
		private Namtuk.MyCommandButtonNET btnPay;
		private System.Windows.Forms.Label lblTotal;
		private System.Windows.Forms.Panel pnlTotal;
		private System.Windows.Forms.Panel pnlOther;
		private System.Windows.Forms.GroupBox gbOrder;
		private System.Windows.Forms.GroupBox gbItem;
		private Namtuk.MyCommandButtonNET btnItemRegen;
		private Namtuk.MyCommandButtonNET btnItemMarkSent;
		private Namtuk.MyCommandButtonNET btnItemHoldTime;
		private Namtuk.MyCommandButtonNET btnItemReprint;
		private Namtuk.MyCommandButtonNET btnItemRepeat;
		private Namtuk.MyCommandButtonNET btnOrderMarkSent;
		private Namtuk.MyCommandButtonNET btnOrderHoldTime;
		private Namtuk.MyCommandButtonNET btnOrderReprint;
		private Namtuk.MyCommandButtonNET btnOrderRepeat;
		private Namtuk.MyCommandButtonNET btnNuims;
		private Namtuk.MyCommandButtonNET btnUp;
		private Namtuk.MyCommandButtonNET btnDown;
		private Namtuk.MyCommandButtonNET btnAdd;
		private Namtuk.MyCommandButtonNET btnItemMoveItem;
		private Namtuk.MyCommandButtonNET btnOrderChangeUser;
		private Namtuk.MyCommandButtonNET btnOrderTips;
		private Namtuk.MyCommandButtonNET BtnOrderPrintList;
		private Namtuk.MyCommandButtonNET BtnCustomers;
		private System.Windows.Forms.Label LblCustomer;
		private Namtuk.MyCommandButtonNET btnHoldOrder;
		private Namtuk.MyCommandButtonNET btnSalesUserID;
		private Namtuk.MyCommandButtonNET btnOrderPriority;
		private Namtuk.MyCommandButtonNET btnOrderChangeServer;
		private Namtuk.MyCommandButtonNET btnItemChangeServer;
		private Namtuk.MyCommandButtonNET btnItemChangeUser;
		private Namtuk.MyCommandButtonNET btnOrderGuest;
		private Namtuk.MyCommandButtonNET btnService;
		private Namtuk.MyCommandButtonNET btnMergeTable;
		private Namtuk.MyCommandButtonNET btnMoveTable;
		private Namtuk.MyCommandButtonNET btnChangeSeat;
		private Namtuk.MyCommandButtonNET btnLanguage;
		private System.Windows.Forms.Label lblGiftCardDiscount;
		private Namtuk.MyCommandButtonNET btnQuickOrder;

		public POSNumPad2 posNumberPad;
		private System.Windows.Forms.Panel pnlQO;
		private BELVANIA.Forms.Controls.QuickOrder2 QuickOrder;
		private System.Windows.Forms.Label lblGust;
		private Namtuk.MyCommandButtonNET btnInfo;
		private Namtuk.MyCommandButtonNET btnParty;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        private IContainer components = null;
    }
}
