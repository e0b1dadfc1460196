/*
 * Builds and refreshes the status labels drawn over each table on the floor-plan panel, and
 * handles the floor plan's side buttons. SetDinningTime must run first. It lays out the optional
 * summary grid, then creates three label arrays the same length as the table controls: dining
 * time, order count and table number. It also fills name-to-index dictionaries for those arrays.
 * SetDinningTimeBackImg and its helpers SetMobileOrdering and SetOrderCount then find a table's
 * labels by name and recolour and retext them for that table's state. The button handlers set
 * ExitFloorPlanStayDateTime to -1 while a dialog or sub-screen is open and restore it to
 * App.ExitFloorPlanTime afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Media;

using BELVANIA.Business;
using BELVANIA.Data;
using BELVANIA.Forms;
using System.Linq;
using static BELVANIA.Language;
using BELVANIA.ConnectionPool;


namespace BELVANIA.ValnoLor
{
    public partial class frmValnoLor : Form
    {
        /// <summary>
        /// Lays out the table-summary grid and its toggle button, then creates one hidden label per
        /// entry in tempControls for each overlay kind. Every label keeps its table control in Tag,
        /// and label i in each array belongs to tempControls[i]. Controls with empty Text still get
        /// a bare label, so the index stays aligned. They receive no name, position, handlers or
        /// dictionary entry.
        /// </summary>
        private void SetDinningTime(Control[] tempControls)
        {
            //TableListSummary 设置开始

            if (AppConfiguration.GetValue("TableListSummaryEnabled", true))
            {
                //1.lefttop 左上角 2.leftbottom 左下角 3.righttop 右上角 4.rightbottom 右下角
                switch (AppConfiguration.GetValue("TableListSummaryButtonLocation", "LeftTop").ToLower())
                {
                    // The setting is lower-cased before matching, so "LeftBottom" and "2" pick the
                    // same case. Any unrecognised value falls through to the left-top default.
                    // Here the button sits at the panel's bottom-left and the info label starts
                    // just to the right of it.
                    case "2"://leftbottom 左下角：台号下面，水平在右边
                    case "leftbottom":
                        btnInfo.Location = new Point(pnlFloorPlan.Location.X + 3, pnlFloorPlan.Height - btnInfo.Height - 3);
                        lblTableInfo.Left = btnInfo.Width + 3;
                        break;

                    case "3"://righttop 右上角
                    case "righttop":
                        lblTableInfo.Left = pnlFloorPlan.Location.X + 3;
                        // In the right-hand corners the button is inset 6 pixels from the panel's
                        // right edge, and the info label returns to the panel's left.
                        btnInfo.Location = new Point(pnlFloorPlan.Width - btnInfo.Width - 6, pnlFloorPlan.Location.Y + 3);
                        break;

                    case "4"://rightbottom 右下角
                    case "rightbottom":
                        lblTableInfo.Left = pnlFloorPlan.Location.X + 3;
                        btnInfo.Location = new Point(pnlFloorPlan.Width - btnInfo.Width - 6, pnlFloorPlan.Height - btnInfo.Height - 3);
                        break;

                    default://1.lefttop 左上角
                    case "1":
                    case "lefttop":
                        lblTableInfo.Left = pnlFloorPlan.Location.X + 3;
                        btnInfo.Location = new Point(pnlFloorPlan.Location.X + 3, pnlFloorPlan.Location.Y + 3);
                        break;
                }

                // The summary panel starts one button row below the panel top. It is shortened by
                // two button heights plus 16. For example, a 600-pixel panel with a 40-pixel
                // button gives a 504-pixel summary panel.
                pnlTableListSummary.Location = new Point(1, pnlFloorPlan.Location.Y + btnInfo.Height + 3);
                pnlTableListSummary.Size = new Size(pnlFloorPlan.Width - 6, pnlFloorPlan.Height - btnInfo.Height * 2 - 16);
                btnInfo.Visible = true;
                pnlFloorPlan.Controls.Add(pnlTableListSummary);//项放在panel的最后面
                pnlFloorPlan.Controls.Add(btnInfo);//项放在panel的最后面

                // Integer division gives every column the same width, and any remainder pixels are
                // left unused. For example, 805 pixels over 4 columns gives 201 each. The grid
                // needs at least one column here.
                int columnWidth = dataGridViewTableListSummary.Width / dataGridViewTableListSummary.Columns.Count;
                for (int i = 0; i < dataGridViewTableListSummary.Columns.Count; i++)
                {
                    dataGridViewTableListSummary.Columns[i].Width = columnWidth;
                    dataGridViewTableListSummary.Columns[i].DefaultCellStyle.Font = new Font(this.Font.FontFamily, 14);
                    // Programmatic sort mode stops the grid from sorting by itself on a header
                    // click, so ordering is left to the ColumnHeaderMouseClick handler attached
                    // below.
                    dataGridViewTableListSummary.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
                }
                //列标题高度增加
                dataGridViewTableListSummary.ColumnHeadersHeight = 40;
                // These handlers are added with +=, so each call of this method adds another
                // subscription.
                dataGridViewTableListSummary.Click += dataGridViewTableListSummary_Click;
                dataGridViewTableListSummary.ColumnHeaderMouseClick += dataGridViewTableListSummary_ColumnHeaderMouseClick;

                // The page size is the grid height divided by 46, less one row. For example, a
                // 500-pixel grid gives 500 / 46 = 10, then 9.
                TableListSummaryPageSize = dataGridViewTableListSummary.Height / 46 - 1;
            }
            else
            {
                btnInfo.Visible = false;
            }
            // The summary panel is hidden here whether or not the feature is on, and it only
            // appears when shown elsewhere.
            pnlTableListSummary.Visible = false;//默认隐藏
            //TableListSummary 设置结束

            //用餐时间，订单数量，订餐走菜标识，这几个功能共用floorplan.xml里的控件设置加载是什么菜有什么属性
            lblTableInfo.Text = String.Empty;
            // The info label and printer-error label are moved into the floor-plan panel so they
            // are laid out with the tables.
            pnlFloorPlan.Controls.Add(lblTableInfo);
            pnlFloorPlan.Controls.Add(LblPrinterError);
            #region 用餐时间
            // The dictionary is cleared and the array replaced, so the name-to-index map always
            // refers to the labels built by the latest call.
            DictDinningTime.Clear();
            LblDinningTime = new Label[tempControls.Length];
            for (int i = 0; i < tempControls.Length; i++)
            {
                LblDinningTime[i] = new Label();
                LblDinningTime[i].Visible = false;
                // The click handlers cast this Tag to IntelliButton, so the table controls passed
                // in must be IntelliButtons for label clicks to work.
                LblDinningTime[i].Tag = tempControls[i];
                if (tempControls[i].Text.Length > 0)
                {
                    LblDinningTime[i].Name = "DinningTime" + tempControls[i].Text;
                    // The dining-time label starts at the table control's top-left corner.
                    // AutoSize is switched on after the fixed 24x24 size, so the label resizes to
                    // its text once text is set.
                    LblDinningTime[i].Location = new System.Drawing.Point(tempControls[i].Location.X, tempControls[i].Location.Y);
                    LblDinningTime[i].Size = new System.Drawing.Size(24, 24);
                    LblDinningTime[i].Click += LblPrinted_Click;
                    LblDinningTime[i].DoubleClick += LblPrinted_DoubleClick;
                    LblDinningTime[i].AutoSize = true;

                    // If two controls share the same text, only the first index is recorded. Later
                    // labels with that name exist but are never found by name.
                    if (!DictDinningTime.ContainsKey(tempControls[i].Text))
                    {
                        DictDinningTime.Add(tempControls[i].Text, i);
                    }
                }
            }
            pnlFloorPlan.Controls.AddRange(LblDinningTime);
            #endregion

            #region 驻场订单数量
            // This is built the same way as the dining-time map with the same first-occurrence
            // rule, so a table name maps to the same index in both dictionaries.
            DictOrderCount.Clear();
            LblOrderCount = new Label[tempControls.Length];
            for (int i = 0; i < tempControls.Length; i++)
            {
                LblOrderCount[i] = new Label();
                LblOrderCount[i].AutoSize = true;
                LblOrderCount[i].Visible = false;
                int widthLbl = LblOrderCount[i].Width;
                LblOrderCount[i].Tag = tempControls[i];
                if (tempControls[i].Text.Length > 0)
                {
                    LblOrderCount[i].BackColor = Color.Green;
                    LblOrderCount[i].ForeColor = Color.White;
                    LblOrderCount[i].Font = new Font(this.Font.FontFamily, 7, FontStyle.Regular);
                    LblOrderCount[i].Name = "OrderCount" + tempControls[i].Text;
                    // The order-count label is placed at the control's bottom-right corner using
                    // the label's size before any text is set. SetOrderCount moves it again when a
                    // count is shown.
                    LblOrderCount[i].Location = new System.Drawing.Point(tempControls[i].Location.X + tempControls[i].Width - LblOrderCount[i].Width, tempControls[i].Location.Y + tempControls[i].Height - LblOrderCount[i].Height);
                    LblOrderCount[i].Click += LblPrinted_Click;
                    LblOrderCount[i].DoubleClick += LblPrinted_DoubleClick;
                    if (!DictOrderCount.ContainsKey(tempControls[i].Text))
                    {
                        DictOrderCount.Add(tempControls[i].Text, i);
                    }
                }
            }
            pnlFloorPlan.Controls.AddRange(LblOrderCount);
            #endregion

            #region 订单走菜图标
            // Table-number labels are built only when App.FlagPrintedIcon is on. Otherwise
            // DictPrinted and LblTabeNumber keep whatever they held before. The status methods
            // below return early for any table name not found in DictPrinted.
            if (App.FlagPrintedIcon)
            {
                DictPrinted.Clear();
                LblTabeNumber = new Label[tempControls.Length];
                for (int i = 0; i < tempControls.Length; i++)
                {
                    LblTabeNumber[i] = new Label();
                    LblTabeNumber[i].Tag = tempControls[i];
                    if (tempControls[i].Text.Length > 0)
                    {
                        LblTabeNumber[i].Name = "Printed" + tempControls[i].Text;
                        LblTabeNumber[i].Text = tempControls[i].Text;
                        // The label's top is placed half its default height above the control's
                        // bottom edge, so it straddles that edge. This position is computed before
                        // AutoSize and the larger font change the label's size.
                        LblTabeNumber[i].Location = new System.Drawing.Point(tempControls[i].Location.X, tempControls[i].Location.Y + tempControls[i].Height - LblTabeNumber[i].Height / 2);
                        LblTabeNumber[i].AutoSize = true;
                        LblTabeNumber[i].BackColor = Color.Red;
                        LblTabeNumber[i].ForeColor = Color.White;
                        LblTabeNumber[i].Font = new Font(this.Font.FontFamily, 14, FontStyle.Bold);
                        LblTabeNumber[i].Click += LblPrinted_Click;
                        LblTabeNumber[i].DoubleClick += LblPrinted_DoubleClick;
                        SetPrintedBackImg(LblTabeNumber[i]);

                        if (!DictPrinted.ContainsKey(tempControls[i].Text))
                        {
                            DictPrinted.Add(tempControls[i].Text, i);
                        }

                        // The table number moves from the control to the red label, and the
                        // control's own Text is emptied. A later call of this method on the same
                        // controls finds empty Text and treats every control as unnamed.
                        tempControls[i].Text = string.Empty;
                    }
                }
                pnlFloorPlan.Controls.AddRange(LblTabeNumber);
            }
            #endregion
        }

        /// <summary>
        /// Forwards a click on any overlay label to the table button stored in its Tag, so clicking
        /// the label acts like clicking the table.
        /// </summary>
        private void LblPrinted_Click(object sender, EventArgs e)
        {
            IntelliButton btn = (IntelliButton)((Label)sender).Tag;
            intelliObject.Dinning_Clicked(btn, e);
        }

        /// <summary>
        /// Forwards a double click the same way as the single click, through the label's Tag, to
        /// the table's double-click handler.
        /// </summary>
        private void LblPrinted_DoubleClick(object sender, EventArgs e)
        {
            IntelliButton btn = (IntelliButton)((Label)sender).Tag;
            intelliObject.Dinning_DoubleClick(btn, e);
        }



        /// <summary>
        /// Shows the DinningTime.gif from the startup folder's Image\DinningTime directory on a
        /// white background when that file exists. Otherwise it falls back to a plain red
        /// background.
        /// </summary>
        private void SetDinningTimeBackImg(Label LblDinning)
        {
            string imgPath = string.Format("{0}\\Image\\DinningTime\\DinningTime.gif", Application.StartupPath);
            if (File.Exists(imgPath))
            {
                LblDinning.Image = Image.FromFile(imgPath.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                LblDinning.BackColor = Color.White;
            }
            else
            {
                LblDinning.BackColor = Color.Red;
            }
        }

        private void SetPrintedBackImg(Label LblDinning)
        {
        }

        /// <summary>
        /// Loads the ProductID and Time pairs into dtProductSpendTime through a pooled connection
        /// and returns the connection to the pool. If the pool gives no connection,
        /// dtProductSpendTime keeps its previous value. The per-order timing in
        /// SetDinningTimeBackImg then falls back to App.DinningTime when the table is null or
        /// empty.
        /// </summary>
        private void GetProductSpandtime()
        {
            SqlConnection conn = BELVANIA.ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "GetProductSpandtime");
            if (conn != null)
            {
                SqlServer sql = new SqlServer();
                sql.Connection = conn;
                sql.CmdText = "select ProductID,Time from dbo.ProductSpendTime";
                dtProductSpendTime = sql.GetTable();
                ConnectionPool.ConnectionPool.Close(conn);
            }
        }

        /// <summary>
        /// Refreshes one table's button and overlay labels. A null usedTable means the table is
        /// free. MobileSend and MobileUser rows are matched on TableID. PartyWarn maps a table Id,
        /// not its name, to the reservation text shown on a free table.
        /// </summary>
        public void SetDinningTimeBackImg(IntelliButton btn, UsedTable usedTable,System.Data.DataTable MobileSend,System.Data.DataTable MobileUser,Dictionary<int,string> PartyWarn)
        {
            if (btn != null)
            {
                Table t = (Table)btn.Tag;
                string Name = t.Name;
                // Tables with a blank name, or missing from either the dining-time or table-number
                // map, are left untouched.
                if (Name.Trim().Length < 1 || !DictDinningTime.ContainsKey(Name) || !DictPrinted.ContainsKey(Name))
                {
                    return;
                }

                // By default the table-number label receives the status text and colour. In the
                // "jianjie" and "text" styles the button itself receives them instead, although
                // the label has already been made visible.
                Control control = LblTabeNumber[DictPrinted[Name]];
                control.Visible = true;
                if (FloorPlanTableStyle == "jianjie")
                {
                    control = (Control)btn;
                }
                else if (FloorPlanTableStyle == "text")
                {
                    control = (Control)btn;
                    btn.BackgroundImage = null;
                }
                else
                {
                    control.Visible = true;
                    btn.BackColor = Color.Empty;
                }

                if (usedTable != null)
                {
                    // Elapsed minutes are truncated toward zero. For example, a table opened at
                    // 12:05 and refreshed at 12:47:30 gives 42 and the text "12:05  42".
                    int min = (int)(DateTime.Now - usedTable.CreatedDate).TotalMinutes;
                    LblDinningTime[DictDinningTime[Name]].Text = usedTable.CreatedDate.ToString("HH:mm") + "  " + min.ToString();
                    LblDinningTime[DictDinningTime[Name]].Visible = true;

                    if (DictDinningTime.ContainsKey(Name))
                    {
                        #region  设置用餐时间
                        // The overdue threshold defaults to App.DinningTime. With OrderStyle 99 it
                        // becomes the longest spend time among the order's products. Products with
                        // no row or a non-numeric Time are ignored, so items of 15 and 25 plus one
                        // unknown give 25. If the order loads with items but none match, the
                        // threshold becomes 0.
                        int iTime = App.DinningTime;
                        if (App.OrderStyle == 99)
                        {
                            #region 计算时间
                            if (this.dtProductSpendTime != null && dtProductSpendTime.Rows.Count > 0)
                            {
                                SalesOrder tempOrder = new SalesOrder().GetSalesOrderAndDetailsByID(App.LocalTerminal.TerminalNumber, usedTable.SalesOrderID);
                                if (tempOrder != null && tempOrder.Items.Count > 0)
                                {
                                    int MaxTime = 0;
                                    foreach (SalesOrderItem Item in tempOrder.Items)
                                    {
                                        // The product Id is quoted in the DataTable filter, so the
                                        // match compares it as text against the ProductID column.
                                        DataRow[] drs = this.dtProductSpendTime.Select(string.Format("ProductID='{0}'", Item.RelatedProduct.Id));
                                        if (drs != null && drs.Length > 0)
                                        {
                                            int tempTime = 0;
                                            if (int.TryParse(drs[0]["Time"].ToString(), out tempTime))
                                            {
                                                if (tempTime > MaxTime)
                                                {
                                                    MaxTime = tempTime;
                                                }
                                            }
                                        }
                                    }

                                    iTime = MaxTime;
                                }
                            }

                            #endregion
                        }

                        // With a threshold of 30 minutes, 31 or more is red, exactly 30 is yellow
                        // and under 30 is green. A threshold of 0 or less always gives green. The
                        // warning sound plays on every refresh while the table stays overdue.
                        if (iTime > 0)
                        {
                            if (min > iTime)
                            {
                                LblDinningTime[DictDinningTime[Name]].BackColor = Color.Red;
                                LblDinningTime[DictDinningTime[Name]].ForeColor = Color.White;
                                if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
                                {
                                    System.Media.SystemSounds.Exclamation.Play();
                                }
                            }
                            else if (min == iTime)
                            {
                                LblDinningTime[DictDinningTime[Name]].BackColor = Color.Yellow;
                                LblDinningTime[DictDinningTime[Name]].ForeColor = Color.Black;
                            }
                            else
                            {
                                LblDinningTime[DictDinningTime[Name]].BackColor = Color.Green;
                                LblDinningTime[DictDinningTime[Name]].ForeColor = Color.White;
                            }
                        }
                        else
                        {
                            LblDinningTime[DictDinningTime[Name]].BackColor = Color.Green;
                            LblDinningTime[DictDinningTime[Name]].ForeColor = Color.White;
                        }
                        #endregion
                    }

                    // When this table has a merged-order table name, both names are shown,
                    // separated by a space.
                    if (App.FlagPrintedIcon && DictPrinted.ContainsKey(Name) && btn.MergeOrderTableName.Length > 0)
                    {
                        control.Text = Name + " " + btn.MergeOrderTableName;
                    }
                    else
                    {
                        control.Text = Name;
                    }

                    // A reserved table turns deep pink, and the first Mobile_Orders row for its
                    // TableID supplies the staff member and head count. Prefixing "0" makes an
                    // empty or DBNull value parse as 0, and "012" parses as 12. The resulting text
                    // replaces the elapsed-time text set above.
                    if(usedTable.TableStatus == TableStaus.Ordered)
                    {
                        control.BackColor = Color.DeepPink; 

                        SqlServer sql = new SqlServer(App.LocalTerminal.ConnectionString);
                        if(sql.IsConn())
                        {
                            sql.CmdText = string.Format("Select [NumberOfPeople],[SalesUserID],[OpenTableUserID],[CreateTime] from [dbo].[Mobile_Orders] where [TableID]={0}", usedTable.TableID);
                            DataRow[] drs = sql.GetRows();
                            if(drs != null && drs.Length > 0)
                            {
                                int UserID = 0, NumberOfPeople=0;
                                if (int.TryParse(string.Format("0{0}", drs[0]["SalesUserID"]), out UserID))
                                {
                                    int.TryParse(string.Format("0{0}", drs[0]["NumberOfPeople"]), out NumberOfPeople);
                                    string Txt = "定台:";
                                    if (App.Users.ContainsKey(UserID))
                                    {
                                        Txt += App.Users[UserID].FullName;
                                    }
                                    if(NumberOfPeople>0)
                                    {
                                        Txt += " " + NumberOfPeople.ToString() + "人";
                                    }
                                    Label la=this.SetMobileOrdering(btn, Txt, 10);
                                }
                            }
                        }
                        // The command object is disposed whether or not the connection check
                        // succeeded.
                        sql.Dispose();
                    }
                    else if(usedTable.TableStatus == TableStaus.Paid)
                    {
                        control.BackColor = Color.Green;
                    }
                    else if (usedTable.TableStatus == TableStaus.Merged)//和桌记录
                    {
                        control.BackColor = Color.GreenYellow;
                    }
                    else if (usedTable.TableStatus == TableStaus.Settling)//FOH结账
                    {
                        // For a table being settled, the text is the settling user's full name
                        // followed by "结帐中", or "正在结帐中" when the user id is not in App.Users.
                        control.BackColor = Color.YellowGreen;
                        string Txt = "正在";
                        if (App.Users.ContainsKey(usedTable.UserID))
                        {
                            Txt = App.Users[usedTable.UserID].FullName;
                        }
                        Label la = this.SetMobileOrdering(btn, Txt+"结帐中", 10f);
                        if (la != null) la.BackColor = Color.YellowGreen;
                    }
                    else if (usedTable.TableStatus == TableStaus.CheckedOut)//FOH收款最后一单
                    {
                        // For a checked-out table, the dining label gets the "已结帐" prefix and the
                        // order-count label also turns sky blue. LblOrderCount can be indexed
                        // through DictDinningTime because both maps were filled from the same loop
                        // with the same first-occurrence rule.
                        control.BackColor = Color.DeepSkyBlue;

                        string sTableNumber = ((Table)btn.Tag).Name;
                        if (sTableNumber.Trim().Length >= 1 && DictDinningTime.ContainsKey(sTableNumber) && DictPrinted.ContainsKey(sTableNumber))
                        {
                            Label control2 = LblDinningTime[DictDinningTime[sTableNumber]];
                            control2.Text = "已结帐 " + usedTable.CreatedDate.ToString("HH:mm") + "  " + min.ToString();
                            if (control2 != null ) control2.BackColor = Color.DeepSkyBlue;

                            Label LblOrderCount2 = LblOrderCount[DictDinningTime[sTableNumber]];
                            LblOrderCount2.BackColor = Color.DeepSkyBlue;
                        }
                    }
                    else
                    {
                        // Any other status gets the style's normal background. Only an Idle table
                        // with mobile ordering enabled then goes on to check the mobile tables.
                        if (FloorPlanTableStyle == "text")
                        {
                            control.BackColor = FloorPlanTableBgColor;
                            if (control is Button)
                            {
                                ((Button)control).FlatStyle = FlatStyle.Flat;
                            }
                        }
                        else
                        {
                            control.BackColor = Color.Red;
                        }

                        if (usedTable.TableStatus == TableStaus.Idle)
                        {
                            if (AppConfiguration.GetValue("MobileEnabled", false))
                            {
                                bool flag = true;
                                #region 检查是否点餐完成后发送到kitchen厨房
                                if(MobileSend!=null && MobileSend.Rows.Count > 0)
                                {
                                    // If the table's first MobileSend row says the order was sent
                                    // to the kitchen, the table turns blue and shows the confirm
                                    // prompt with a sound. The "ordering in progress" text below
                                    // is then skipped.
                                    DataRow[] drsSend = MobileSend.Select(string.Format("TableID='{0}'", usedTable.TableID));
                                    if (drsSend.Length > 0 && Convert.ToBoolean(drsSend[0]["FlagSentToKitchen"]))
                                    {
                                        flag = false;
                                        control.BackColor = Color.Blue;

                                        this.SetMobileOrdering(btn, "客人点餐完成请确认", 10);
                                        if (AppConfiguration.GetValue("PrintKitchenReciptPlaySound", true))
                                        {
                                            System.Media.SystemSounds.Exclamation.Play();
                                        }
                                    }
                                }
                                #endregion

                                if (flag)
                                {
                                    #region 检查是否点餐
                                    // Any exception while building the ordering text is discarded,
                                    // leaving the label as it was set earlier in this method.
                                    try
                                    {
                                        string tbl = string.Empty;
                                        // The text defaults to the table's staff user, or "电脑" if
                                        // that user is unknown. A MobileUser row with a
                                        // non-negative UserID switches it to mobile ordering,
                                        // naming the staff member if known or "客人" otherwise.
                                        string UserName = "电脑";
                                        if (App.Users.ContainsKey(usedTable.UserID))
                                        {
                                            UserName = App.Users[usedTable.UserID].FullName;
                                        }
                                        tbl = UserName + "点餐中";
                                        
                                        if (AppConfiguration.GetValue("MobileEnabled", false))
                                        {
                                            if (MobileUser != null && MobileUser.Rows.Count > 0)
                                            {
                                                DataRow[] drs = MobileUser.Select(string.Format("TableID='{0}'", usedTable.TableID));
                                                if (drs.Length > 0)
                                                {
                                                    int MobileUserID = Convert.ToInt32(drs[0]["UserID"]);
                                                    if (MobileUserID >= 0)
                                                    {
                                                        if (App.Users.ContainsKey(MobileUserID))
                                                        {
                                                            UserName = App.Users[MobileUserID].FullName;
                                                        }
                                                        else
                                                        {
                                                            UserName = "客人";
                                                        }
                                                        tbl = UserName + "手机点餐中";
                                                    }
                                                }
                                            }
                                        }
                                        this.SetMobileOrdering(btn, tbl, 10);//显示点餐中
                                    }
                                    catch
                                    {
                                    }
                                    #endregion
                                }
                            }
                        }
                    }
                }
                else
                {
                    // For a free table, the dining-time label is hidden and the name text and
                    // background return to the style's empty-table look.
                    if (DictDinningTime.ContainsKey(Name))
                    {
                        LblDinningTime[DictDinningTime[Name]].Visible = false;
                    }

                    if (App.FlagPrintedIcon && DictPrinted.ContainsKey(Name) && btn.MergeOrderTableName.Length > 0)
                    {
                        control.Text = Name + " " + btn.MergeOrderTableName;//Table + MergeTableName
                    }
                    else
                    {
                        control.Text = Name;
                    }

                   

                    //空桌恢复背景色
                    if (FloorPlanTableStyle == "text")
                    {
                        control.BackColor = FloorPlanTableBgColor; //1.文字排列风格
                    }
                    else
                    {
                        control.BackColor = Color.Red; 
                    }
                }


                // The button's font and colour are reset for each style at the end. Both "jianjie"
                // and "text" switch to a bold 14-point font.
                if (FloorPlanTableStyle == "jianjie")
                {
                    btn.BackColor = Color.Empty;
                    btn.Font = new System.Drawing.Font(this.Font.FontFamily, 14f, System.Drawing.FontStyle.Bold);
                }
                else if (FloorPlanTableStyle == "text")
                {
                    btn.Font = new System.Drawing.Font(this.Font.FontFamily, 14f, System.Drawing.FontStyle.Bold);
                } 
                else
                {
                    btn.BackColor = Color.Empty;
                }

                #region 走菜图标
                if (usedTable != null)
                {
                    //==============================打印厨房小票==============
                    ///是否订单是否全部走菜  确定走菜图标
                    if (CurOrders.ContainsKey(usedTable.SalesOrderID))
                    {
                        if (FloorPlanTableStyle == "haohua")
                        {
                            LblTabeNumber[DictPrinted[Name]].Text = Name;
                            SetOrderCount(btn, CurOrders[usedTable.SalesOrderID]);
                        }
                        else
                        {
                            LblTabeNumber[DictPrinted[Name]].Text = CurOrders[usedTable.SalesOrderID];
                            SetOrderCount(btn, "");
                        }
                        LblTabeNumber[DictPrinted[Name]].Visible = true;
                    }
                    else
                    {
                        // With no CurOrders entry the count is hidden. The table-number label is
                        // also hidden, except in "haohua", where it stays visible.
                        SetOrderCount(btn, "");
                        //当前订单走菜后，图片消失
                        if(FloorPlanTableStyle != "haohua") LblTabeNumber[DictPrinted[Name]].Visible = false;
                    }
                    //==================================================
                }
                else
                {
                    SetOrderCount(btn, "");

                    // A free table with a PartyWarn entry shows " 订 " plus that text on white over
                    // yellow-green. The font is 7 points, or 9 in "haohua". Outside "haohua" the
                    // table-number label is also hidden.
                    bool haveWarningTable = false; //是否有预警表
                    if (PartyWarn != null && PartyWarn.ContainsKey(t.Id))
                    {
                        haveWarningTable = true;
                        //预警表
                        Label la = null;
                        string Txt = " 订 " + PartyWarn[t.Id];

                        if (FloorPlanTableStyle != "haohua")
                        {
                            LblTabeNumber[DictPrinted[Name]].Visible = false;
                            la = SetMobileOrdering(btn, Txt, 7);
                            if (la != null)
                            {
                                la.ForeColor = Color.White;
                                la.BackColor = Color.YellowGreen;
                            }
                        }
                        else
                        {
                            la = SetMobileOrdering(btn, Txt, 9);
                            if (la != null)
                            {
                                la.ForeColor = Color.White;
                                la.BackColor = Color.YellowGreen;
                            }
                        }
                    }
                    
                    // Without a reservation warning, a free table shows its seat count as "可坐"
                    // plus NumberOfPeople when that is non-empty and the setting allows it. The
                    // dining label's warning colours are then cleared back to black on no
                    // background.
                    if (!haveWarningTable)
                    {
                        ///空闲桌 默认没有走菜图标
                        if (FloorPlanTableStyle != "haohua")
                        {
                            LblTabeNumber[DictPrinted[Name]].Visible = false;
                            if (t.NumberOfPeople.Length > 0)
                            {
                                if (AppConfiguration.GetValue("FlagShowNumberOfPeopleOnTable", true))
                                {
                                    this.SetMobileOrdering(btn, "可坐" + t.NumberOfPeople, 7f);
                                    Label lbl = LblDinningTime[DictDinningTime[Name]];
                                    lbl.BackColor = Color.Empty;
                                    lbl.ForeColor = Color.Black;
                                }
                            }
                        }
                        else
                        {
                            if (t.NumberOfPeople.Length > 0)
                            {
                                //NumberOfPeople 可坐桌台人数
                                if (AppConfiguration.GetValue("FlagShowNumberOfPeopleOnTable", true))
                                {
                                    this.SetMobileOrdering(btn, "可坐" + t.NumberOfPeople, 9f);
                                    Label lbl = LblDinningTime[DictDinningTime[Name]];
                                    lbl.BackColor = Color.Empty;
                                    lbl.ForeColor = Color.Black;
                                }
                            }
                        }
                    }
                } 
                #endregion
            }
        }

        /// <summary>
        /// Reuses the table's dining-time label as a general status line. It sets the text and font
        /// size and returns the label so the caller can colour it. It returns null under the same
        /// blank-name and missing-map rules as the refresh method.
        /// </summary>
        public Label SetMobileOrdering(IntelliButton btn, string Txt,float fontsize)
        {
            if (btn != null)
            {
                Table t = (Table)btn.Tag;
                string Name = t.Name;
                if (Name.Trim().Length < 1 || !DictDinningTime.ContainsKey(Name) || !DictPrinted.ContainsKey(Name))
                {
                    return null;
                }
                Label lbl = LblDinningTime[DictDinningTime[Name]];
                lbl.Visible = true;
                lbl.Text = Txt;
                lbl.Font= new System.Drawing.Font(this.Font.FontFamily, fontsize);
                return lbl;
            }
            return null;
        }

        /// <summary>
        /// Passes the table, usage and order to the info control. Any exception from it is
        /// discarded.
        /// </summary>
        public void ShowTableInfo(UsedTable ut, Table t, SalesOrder order)
        {
            try
            {
                UC.ShowOrderInfo(ut, order, t);
            }
            catch
            {
            }
        }

        /// <summary>
        /// An empty Count hides the table's order-count label. Otherwise the label shows the text
        /// just right of the table-number label, bottom-aligned with it. The order-count index is
        /// reused for LblTabeNumber, so the table-number labels must have been built.
        /// </summary>
        public void SetOrderCount(IntelliButton btn, string Count)
        {
            string sTableNumber = ((Table)btn.Tag).Name;
            if (btn != null && DictOrderCount.ContainsKey(sTableNumber))
            {
                Label control = LblOrderCount[DictOrderCount[sTableNumber]];
                if (Count.Length > 0)
                {
                    control.Visible = true;
                    control.Text = Count.ToString();
                    control.Location = new System.Drawing.Point(LblTabeNumber[DictOrderCount[sTableNumber]].Location.X + LblTabeNumber[DictOrderCount[sTableNumber]].Width, LblTabeNumber[DictOrderCount[sTableNumber]].Location.Y + LblTabeNumber[DictOrderCount[sTableNumber]].Height - control.Height);
                }
                else
                {
                    control.Visible = false;
                }
            }
        }

        public void SetVer()
        {
            lblver.Text = Ver;
        }

        #region 左下角显示今日概况
        /// <summary>
        /// The sales summary is fetched and shown only when FlagShowTodaySalesInfo is set. Any
        /// failure is logged, and the label keeps its previous text.
        /// </summary>
        public void ShowTodayInfo()
        {
            try
            {
                if (AppConfiguration.GetValue("FlagShowTodaySalesInfo", false))
                {
                    lblTableInfo.Visible = true;
                    string strInfo = App.MultipleEngine.UDP.GetTodayInfo();
                    lblTableInfo.Text = strInfo;
                }
                else
                {
                    lblTableInfo.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "ValnoLor.ShowTodayInfo");
            }
        }
        #endregion

        /// <summary>
        /// The stay timer value is -1 while the servers dialog is open. It is restored afterwards,
        /// including after a logged exception, and the waiter display is refreshed only on OK.
        /// </summary>
        private void btn_Servers_Click(object sender, EventArgs e)
        {
            ExitFloorPlanStayDateTime = -1;
            try
            {
                Servers frm = new Servers();
                DialogResult Result = frm.ShowDialog();
                if (Result == DialogResult.OK)
                {
                    ShowWaiter();
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message + " " + (ex.InnerException == null ? "" : ex.InnerException.ToString()), "TakeOut:");
            }
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }
        private void btn_Managment_Click(object sender, EventArgs e)
        {
            // An unfinished move or merge selection is cancelled first. Each flag is true when its
            // branch runs, so toggling it turns it off.
            if (intelliObject.IsMoveTable)
            {
                intelliObject.CurrentSelectTable = null;
                intelliObject.IsMoveTable = !intelliObject.IsMoveTable;
            }
            else if (intelliObject.IsMergeTable)
            {
                intelliObject.CurrentSelectTable = null;
                intelliObject.IsMergeTable = !intelliObject.IsMergeTable;
            }

            ManageUser = App.CurrentUser;

            //验证权限
            if (AppConfiguration.GetValue("ManagmentUsePasswordEnabled", true))
            {
                #region 管理员确认
                ManageUser = BELVANIA.Forms.FrmOperationAuth.GetUser("Check Management");
                if (ManageUser == null)
                {
                    return;
                }
                #endregion
            }
            else
            {
                //设置管理界面需要的权限IsVisible=true
                if (!App.HasPermission("Check Management", PermissionType.Visible))//没有权限
                {
                    App.POSError("你没有权限进入管理！请联系管理员");
                    return;
                }
            }

            // DoType is 1 while the management panel is open and returns to 0 after it closes. An
            // OK result leaves the stay timer at -1. Any other result, or an exception, restores
            // it.
            ExitFloorPlanStayDateTime = -1;
            this.DoType = 1;

            try
            {
                ManagePanel frm = new ManagePanel(this);
                frm.IsFull = true;
                DialogResult Result = frm.ShowDialog();
                if (Result == DialogResult.OK)
                {
                }
                else
                {
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                }
                frm.Dispose();
            }
            catch
            {
                ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
            }
            DoType = 0;
        }
        
        /// <summary>
        /// Does nothing unless reservations are enabled and a reservation module exists. Background
        /// processing is stopped while the module is open and restarted afterwards, even if Open
        /// threw and was logged.
        /// </summary>
        public void button_Reserve_Click(object sender, EventArgs e)
        {
            if (App.ReserveEnabled)
            {
                if (App.Reserve != null)
                {
                    ExitFloorPlanStayDateTime = -1;
                    StopBackgroundProcess("button.Reserve");
                    try
                    {
                        App.Reserve.Open();
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(ex.Message + " " + (ex.InnerException == null ? "" : ex.InnerException.ToString()), "button_Reserve:");
                    }
                    button_Reserve.ForeColor = Color.Black;
                    StartBackgroundProcess();
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                }
            }
        }

        /// <summary>
        /// Delivery passes 1 to ShowScreen.
        /// </summary>
        public void button_Delivery_Click(object sender, EventArgs e)
        {
            ShowScreen(1);
        }

        /// <summary>
        /// Take-out passes 0 to ShowScreen.
        /// </summary>
        private void btnTakeOut_Click(object sender, EventArgs e)
        {
            ShowScreen(0);
        }

        /// <summary>
        /// Take-out passes 0 to ShowScreen.
        /// </summary>
        private void TakeOut_Click(object sender, EventArgs e)
        {
            ShowScreen(0);
        }

        /// <summary>
        /// OrderType 0 means take-out and any other value means delivery. The Take Out keys on this
        /// screen pass 0 and Delivery passes 1. OrderStyle 99 and disabled delivery route to other
        /// lists before either is used.
        /// </summary>
        public void ShowScreen(int OrderType)
        {
            ExitFloorPlanStayDateTime = -1;
            if (App.OrderStyle == 99)
            {
                frmPhoneReservationList frm = new frmPhoneReservationList();
                frm.ShowDialog();
            }
            else if (!App.DeliveryEnabled)
            {
                FrmPartyList frm = new FrmPartyList();
                frm.ShowDialog();
            }
            else
            {

                try
                {
                    // In search mode, a placeholder table with Id 0, named "Take Out" or
                    // "Delivery" with the matching cost centre, is handed to the table search. Any
                    // exception there is discarded.
                    if (intelliObject.IsSearch)
                    {
                        try
                        {
                            Table t = new Table();
                            t.Id = 0;
                            if (OrderType == 0)
                            {
                                t.Name = "Take Out";
                                t.CostCentreID = (int)DispatchMode.TakeOut;
                            }
                            else
                            {
                                t.Name = "Delivery";
                                t.CostCentreID = (int)DispatchMode.Delivery;
                            }
                            intelliObject.CurrentSelectTable = new IntelliButton();
                            intelliObject.SearchTable(t);
                        }
                        catch
                        {
                        }
                    }
                    else
                    {
                        #region check printer
                        // Take-out and delivery need at least one printer mapping. Without one,
                        // the printer setup form opens and the method returns.
                        if (App.POS.PrinterMappings == null || App.POS.PrinterMappings.Count == 0)
                        {
                            App.PopPrinterConfigForm();
                            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                            return;
                        }
                        #endregion

                        // The take-out terminal must be found and reachable before any order state
                        // changes. Otherwise a localised error is shown, with the terminal number
                        // filled into the second message.
                        Terminal TakeOutTerminal = App.MultipleEngine.GetTakeOutTerminal();
                        if (TakeOutTerminal == null)
                        {
                            App.POSError(string.Format(Language.Get("IMfailedToCompleteTheTakeOutOrderThereIsConnectivityProblemToTheCashierTerminalPleaseTryAgainOrUseTheCashierTerminalToPlaceTakeOutOrder", "IM failed to complete the TakeOut order. There is connectivity problem to the Cashier Terminal. Please try again or use the Cashier Terminal to place TakeOut order.")));
                            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                            return;
                        }
                        if (!TakeOutTerminal.Connectable)
                        {
                            App.POSError(string.Format(Language.Get("IMfailedToCompleteThisTakeOutOrderTheConnectionToWasInterruptedPleaseExitThisOrderAndTryAgain", "IM failed to complete this TakeOut order. The connection to {0} was interrupted. Please exit this order and try again."), TakeOutTerminal.TerminalNumber));
                            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                            return;
                        }
                        // The dispatch mode is set, and the current order and table are cleared,
                        // before the list opens so it starts without a previous table's order.
                        App.OrderDispatchMode = (OrderType == 0 ? DispatchMode.TakeOut : DispatchMode.Delivery);
                        CurrentSalesOrder = null;
                        App.CurrentTable = null;
                        BELVANIA.TakeOut.FrmTakeOutList frm = new BELVANIA.TakeOut.FrmTakeOutList(this, OrderType);
                        frm.ShowDialog();
                        // CheckTakeOut runs here after the list closes and again after the try
                        // block, so on the normal path it runs twice.
                        CheckTakeOut();
                        frm.Dispose();
                    }
                    ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message + " " + (ex.InnerException == null ? "" : ex.InnerException.ToString()), "TakeOut");
                }

                CheckTakeOut();
            }
            // The early returns above restore the stay timer themselves and skip this line and the
            // second CheckTakeOut.
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        /// <summary>
        /// Pauses the stay timer for the duration of the net-sales screen.
        /// </summary>
        private void button_NetSales_Click(object sender, EventArgs e)
        {
            ExitFloorPlanStayDateTime = -1;
            NetSale();
            ExitFloorPlanStayDateTime = App.ExitFloorPlanTime;
        }

        private void button_WaiterName_Click(object sender, EventArgs e)
        {
            // Cycles the user's background image number through 0 to 8, so 8 becomes 9 and wraps
            // to 0. The result is saved and the waiter display is redrawn.
            App.CurrentUser.BackImage++;
            if (App.CurrentUser.BackImage > 8)
            {
                App.CurrentUser.BackImage = 0;
            }
            App.CurrentUser.Update();
            ShowWaiter();
        }
    }
}
