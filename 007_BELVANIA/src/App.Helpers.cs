/*
 * These are helpers for the point-of-sale application class. They rebuild order items from DataSet
 * rows, close a stored order and print its unsent items, filter typed input, style buttons from
 * configuration, and format display values. The largest group applies product restrictions. Items
 * whose product and price type carry a restriction are main items, and the other order items
 * listed as restricted products are sub items. Sub items are set to a zero sales amount until each
 * group's allowed quantity is used, and any excess is split off as a new line. Customer points and
 * membership levels are read from the console database into shared tables.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using BELVANIA.Business;
using static BELVANIA.Business.Terminal;
using BELVANIA.Data;

using BELVANIA.PrintEnginee;

using static BELVANIA.Language;



namespace BELVANIA
{
    public partial class App
    {

        /// <summary>
        /// Builds one order item, and recursively its children, from a row of the DataSet. Options
        /// are read from ds.Tables[2] by ItemID, and child rows from ds.Tables[1] by ParentItemID.
        /// Each child is built by calling this method again, so nesting can go to any depth.
        /// HasOption and HasSubItem are passed down unchanged.
        /// </summary>
        private SalesOrderItem GetItemByRow(DataRow row, bool HasOption,bool HasSubItem,DataSet ds)
        {
            Guid ItemID = (Guid)row["ItemID"];
            Guid ParentItemID = (Guid)row["ParentItemID"];
            int ProductID = Convert.ToInt32(row["ProductID"]);
            bool FlagToGo = Convert.ToBoolean(row["FlagToGo"]);
            decimal Qty = Convert.ToDecimal(row["Qty"]);
            // The stored amount is rounded half to even, so 12.345 becomes 12.34. It is applied
            // only at the end, after CalculateSelf, so it replaces whatever the item computes for
            // itself.
            decimal SalesAmount = Math.Round(Convert.ToDecimal(row["Amount"]),2);
            decimal UnitPrice = Convert.ToDecimal(row["UnitPrice"]);
            int ProductPriceTypeID = Convert.ToInt32(row["ProductPriceTypeID"]);
            string ProductPriceTypeName = row["ProductPriceTypeName"].ToString();
            string ProductUnit = row["ProductUnit"].ToString();
            int UserID = Convert.ToInt32(row["UserID"]);
            string SessionID = row["SessionID"].ToString();
            DateTime CreateTime = Convert.ToDateTime(row["CreateTime"]);

            // Interpolation formats a DBNull value as an empty string, so a missing WxID gives a
            // length of 0 instead of throwing.
            string _WxID = $"{row["WxID"]}";
            bool isWeixin = (_WxID.Length > 0);

            Product prod = GetProduct(ProductID);
            SalesOrderItem item = new SalesOrderItem(prod);
            // Reusing the stored ItemID keeps the Guid that child rows name as their ParentItemID,
            // and that the option rows are filtered by.
            item.ChangeGuid(ItemID);
            item.ParentOrderItemGuid = ParentItemID;

            // For product type 5 with a price type whose name differs from the unit, the quantity,
            // unit and name are folded into the text and Quantity becomes 0. For example, Qty 1.5,
            // unit kg and name Beef give "1.5 kg Beef". In every other case the name is used as
            // the text and the quantity is kept.
            if (prod.ProductTypeCodeID == 5)
            {
                if (ProductPriceTypeID > 0 && ProductPriceTypeName != ProductUnit)
                {
                    item.OpenItem = string.Format("{0} {1} {2}", Qty, ProductUnit, row["ItemName"]);
                    item.Quantity = 0;
                }
                else
                {
                    item.OpenItem = string.Format("{0}", row["ItemName"]);
                    item.Quantity = Qty;
                }
            }
            else
            {
                item.OpenItem = row["ItemName"].ToString();
                item.Quantity = Qty;
            }
           
            item.UserID = UserID;
            item.ServerUserID = UserID;
            item.StoreID = CurrentStore.Id;
            item.ShiftID = 1;
            item.TerminalID = LocalTerminal.TerminalID;
            item.OrderDate = CreateTime;
            item.OrderTime = CreateTime;
            item.UnitPrice = UnitPrice;
            item.PriceTypeID = ProductPriceTypeID;
            item.SalesCategoryID = 1;
            item.DeletionReasonID = 0;
            item.SeatNumber = 0;
            item.FlagToGo = FlagToGo;
            
            if (HasOption)
            {
                // Each option is loaded by its OptionID for this terminal. Its display name is
                // then replaced with the name stored on the row.
                DataRow[] OIRows = ds.Tables[2].Select(string.Format("ItemID='{0}'", ItemID));
                if (OIRows.Length > 0)
                {
                    if (item.Options == null)
                        item.Options = new List<OptionItem>();

                    foreach (DataRow OIrow in OIRows)
                    {
                        OptionItem op = new OptionItem().Get(Convert.ToInt32(OIrow["OptionID"]), LocalTerminal.TerminalNumber);
                        op.OptionItemName = OIrow["OptionName"].ToString();
                        item.Options.Add(op);
                    }
                }
            }
            if (HasSubItem)
            {
                // Children are taken in CreateTime order, so combo selections and modifiers are
                // attached in the order they were entered.
                DataRow[] subitem = ds.Tables[1].Select(string.Format("ParentItemID='{0}'", ItemID),"CreateTime ASC");
                foreach (DataRow subrow in subitem)
                {
                    SalesOrderItem subOrderItem = GetItemByRow(subrow, HasOption, HasSubItem, ds);
                    // A child always takes its parent's take-out flag, whatever its own row says.
                    subOrderItem.FlagToGo = FlagToGo;
                    if (item.RelatedProduct.FlagIsCombo)
                    {
                        item.AddComboSelectionItem(subOrderItem);
                    }
                    else
                    {
                        // A modifier that prints with its product, or that has no printer
                        // (PrinterID below 1), is sent to the parent's printer.
                        if (subOrderItem.RelatedProduct.FlagPrintToProduct || subOrderItem.RelatedProduct.PrinterID < 1)
                        {
                            subOrderItem.RelatedProduct.PrinterID = item.PrinterID;
                        }
                        item.AddModifierItem(subOrderItem);
                    }
                }
            }
            // CalculateSelf runs after every option and child is attached. SalesAmount is set only
            // after it, so the stored rounded amount is the value that remains.
            item.CalculateSelf(); 
            item.SalesAmount = SalesAmount;
            return item;
        }



        /// <summary>
        /// Loads the order, closes it, saves it and prints only the items not yet sent to the
        /// kitchen. Null is returned when the order is not found, or when no unsent items remain;
        /// in the second case nothing is saved or printed. Otherwise the loaded order is returned,
        /// even if saving or printing failed.
        /// </summary>
        private SalesOrder PrintOrder(string SalesOrderID)
        {
            SalesOrder so = new SalesOrder().GetSalesOrderAndDetailsByID(App.LocalTerminal.TerminalNumber, SalesOrderID);
            if (so == null) return null;

            so.DataTerminal = App.LocalTerminal.TerminalNumber;
            so.TargetTerminal = App.ConsoleTerminal.TerminalNumber;
            so.TerminalNumber = LocalTerminal.TerminalNumber;
            
            // The clone is emptied and then refilled with copies of the unsent items only. This
            // lets the printer get just the new lines while the full order is saved.
            SalesOrder soSave = so.Clone();
          
            soSave.Items.Clear();

            try
            {
                foreach (SalesOrderItem item in so.Items)
                {
                    if (!item.FlagSentToKitchen)
                    {
                        // The hold status is cleared on the original item before it is cloned.
                        // Both the saved order and the printed copy therefore carry the cleared
                        // state.
                        item.SetHoldStatus(false);
                        soSave.Items.Add(item.Clone());
                    }
                }

                if (soSave.Items.Count == 0)
                {
                    return null;
                }

                so.FlagSentToKitchen = true;
                soSave.FlagSentToKitchen = true;

                so.Status = SalesOrderStatus.Closed;
                // A receipt time more than one day old is moved to now. A more recent one is kept.
                if (so.ReceiptDateTime < DateTime.Now.AddDays(-1))
                {
                    so.ReceiptDateTime = DateTime.Now;
                }
                so.OrderEndDateTime = DateTime.Now;

                // 保存
                new POS().SalesOrderSave(so);
            }
            catch (Exception ex)
            {
                // A failed save is only logged. Printing below is still attempted with the copy
                // built above.
                Business.Utility.WriteErrorLog(ex.Message, "App.PrintOrder.SaveSalesOrderStatus");
            }

            try
            {
                // 打印
                PrintHoldTimeOrderID = so.Id;
                // The order id is stored before printing starts. The printout comes from a new App
                // instance and uses only the unsent items.
                new App().Printing(soSave);
            }
            catch (Exception ex)
            {
                Business.Utility.WriteErrorLog(ex.Message, "App.PrintOrder.Printing");
            }
            return so;
        }


        /// <summary>
        /// Shows a modal printing-error dialog when no dialog is open, at least Cache.PrintTimeOut
        /// seconds have passed since the last one closed, and the message is not empty.
        /// </summary>
        public static void PrinterErrorShowTime(string err)
        {
            if (!_PrinterErrorIsShow && (DateTime.Now - _PrinterErrorShowTime).TotalSeconds > Cache.PrintTimeOut)
            {
                if (err.Length > 0)
                {
                    // The flag is set before the modal dialog opens and cleared after it closes,
                    // so a call made while it is open shows nothing.
                    _PrinterErrorIsShow = true;
                    string Caption = Language.Get("WarningPrintingError", "Warning : Printing Error");

                    InfoForm f = new InfoForm(Caption, err, InformationType.Warn);
                    f.ShowDialog();
                    // The timestamp is taken when the dialog closes, not when it opens. The quiet
                    // period is therefore counted from the user's dismissal.
                    _PrinterErrorShowTime = DateTime.Now;
                    err = PrintEnginee.Errors(out err);
                    _PrinterErrorIsShow = false;
                    f.Dispose();
                }
            }
        }

        /// <summary>
        /// Keeps only digits, '.', '+' and '-'. char.IsNumber also accepts other Unicode numeric
        /// characters. If anything was removed, the filtered text is written back to s and false is
        /// returned, so "12a.5" becomes "12.5" with false. Text that was already valid, including
        /// an empty string, is left unchanged and true is returned.
        /// </summary>
        public static bool CheckPrice(ref string s)
        {
            StringBuilder builder = new StringBuilder();
            char c;
            for (int i = 0; i < s.Length; i++)
            {
                c = s[i];
                if (char.IsNumber(c) || (c == '.') || (c == '+') || (c == '-'))
                {
                    builder.Append(c);
                }
            } 
            string res = builder.ToString(); 
            if (s.Length != res.Length)
            {
                s = res;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works like CheckPrice but keeps only characters for which char.IsNumber is true. For
        /// example, "1,000" becomes "1000" and false is returned.
        /// </summary>
        public static bool CheckNumber(ref string s)
        {
            StringBuilder builder = new StringBuilder();
            char c;
            for (int i = 0; i < s.Length; i++)
            {
                c = s[i];
                if (char.IsNumber(c))
                {
                    builder.Append(c);
                }
            }

            string res = builder.ToString();
            if (s.Length != res.Length)
            {
                s = res;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Uses layout "2" for the configuration key.
        /// </summary>
        public static void SetButtonStyle(Namtuk.MyCommandButtonNET btn)
        {
            SetButtonStyle("2", btn); 
        }


        /// <summary>
        /// Builds a description of the button's current look as "Key:Value;" pairs under the key
        /// OrderingLayoutButtonProperty.Name, for example Ordering2ButtonProperty.btnPay. This
        /// string is passed to AppConfiguration.GetValue as the default, and the returned string is
        /// then applied back to the button.
        /// </summary>
        public static void SetButtonStyle(string Layout,Namtuk.MyCommandButtonNET btn)
        {
            StringBuilder sb = new StringBuilder();

            string btnName = string.Format("Ordering{0}ButtonProperty.{1}",Layout, btn.Name);
            sb.AppendFormat("Text:{0};", btn.Text);
            sb.AppendFormat(" Size:{0},{1};", btn.Size.Width, btn.Size.Height);
            sb.AppendFormat(" Location:{0},{1};", btn.Location.X, btn.Location.Y);
            sb.AppendFormat(" Appearance:{0};", btn.Appearance);
            sb.AppendFormat(" Visible:True;");
            sb.AppendFormat(" BackColor:{0};", btn.BackColor.Name);
            sb.AppendFormat(" BackColorDisabled:{0};", btn.BackColorDisabled.Name);
            sb.AppendFormat(" ForeColor:{0};", btn.ForeColor.Name);
            sb.AppendFormat(" BorderColor:{0};", btn.BorderColor.Name);
            sb.AppendFormat(" Font:{0},{1},{2};", btn.Font.Name, btn.Font.Size, btn.Font.Style);
            // The Place entry records which group box holds the button: gbItem, gbOrder, or any
            // other parent as Main.
            switch (btn.Parent.Name)
            {
                case "gbItem":
                    sb.AppendFormat(" Place:{0};", "Other.Item");
                    break;
                case "gbOrder":
                    sb.AppendFormat(" Place:{0};", "Other.Order");
                    break;
                default:
                    sb.AppendFormat(" Place:{0};", "Main");
                    break;
            }
            string btnProperty = Business.AppConfiguration.GetValue(btnName, sb.ToString());
                 
            // The text after the last ';' splits into an empty segment. Its key is empty, matches
            // no case and is skipped. Keys are trimmed and compared in lower case, but values are
            // not trimmed. Text, Size and Location have no case here, so they are not applied.
            string[] property = btnProperty.Split(';');
            int c = property.Length;
            for (int i = 0; i < c; i++)
            {
                string[] value = property[i].Split(':');
                switch (value[0].Trim().ToLower())
                {
                    case "appearance": btn.Appearance = GetAppearance(value[1]); break;
                    case "visible": 
                        try
                        {
                            // Any value other than "true", in any case, hides the button. A
                            // segment with no ':' throws here and is caught, leaving visibility as
                            // it was.
                            btn.Visible = value[1].ToLower() == "true" ? true : false;
                        }
                        catch { }
                        break;
                    case "backcolor": btn.BackColor = GetColor(value[1]); break;
                    case "backcolordisabled": btn.BackColorDisabled = GetColor(value[1]); break;
                    case "forecolor": btn.ForeColor = GetColor(value[1]); break;
                    case "bordercolor": btn.BorderColor = GetColor(value[1]); break;
                    case "font":
                        // A font entry needs exactly three comma-separated parts, such as
                        // "Arial,12,Bold". A size written with a decimal comma produces more
                        // parts, and the font is then left unchanged.
                        string[] fs = value[1].Split(',');
                        if (fs.Length == 3)
                        {
                            try
                            {
                                btn.Font = new Font(fs[0], Convert.ToSingle(fs[1]), GetFontStyle(fs[2]));
                            }
                            catch { }
                        }
                        break;
                    case "place":
                        if (value[1].Equals("Main", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // 加到自己， 不用再次操作
                        }
                        else if (value[1].Equals("Other.Item", StringComparison.CurrentCultureIgnoreCase))
                        {
                        }
                        else if (value[1].Equals("Other.Order", StringComparison.CurrentCultureIgnoreCase))
                        {
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Walks the controls and returns at the first one that contains btn. It returns no result
        /// and changes nothing.
        /// </summary>
        private static void SetControl(Control.ControlCollection ctrls, string style, Namtuk.MyCommandButtonNET btn)
        {
            foreach (Control c in ctrls)
            {
                if (c.Contains(btn))
                {
                    return;
                }
            }
        }


        /// <summary>
        /// Matches the name against the enum names without regard to case. Unknown or empty names
        /// fall back to eaDefault.
        /// </summary>
        public static Namtuk.MyCommandButtonNET.ecAppearance GetAppearance(string name)
        {
            string[] names = Enum.GetNames(typeof(Namtuk.MyCommandButtonNET.ecAppearance));
            foreach(string AppearanceName in names)
            {
                if(AppearanceName.Equals(name,StringComparison.CurrentCultureIgnoreCase))
                {
                    return (Namtuk.MyCommandButtonNET.ecAppearance)Enum.Parse(typeof(Namtuk.MyCommandButtonNET.ecAppearance), AppearanceName);
                }
            }
            return Namtuk.MyCommandButtonNET.ecAppearance.eaDefault;
        }

        /// <summary>
        /// Matches the name against the FontStyle names without regard to case. Anything else,
        /// including a combined style such as "Bold, Italic", falls back to Regular.
        /// </summary>
        public static FontStyle GetFontStyle(string FontStyleName)
        {
            string[] names = Enum.GetNames(typeof(FontStyle));
            foreach (string fontStyleName in names)
            {
                if (fontStyleName.Equals(FontStyleName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return (FontStyle)Enum.Parse(typeof(FontStyle), fontStyleName);
                }
            }
            return FontStyle.Regular;
        }


        /// <summary>
        /// Lavender is returned for names shorter than two characters. Otherwise the name is looked
        /// up first. Only if that lookup throws is it read as "r,g,b" or "r g b", and any failure
        /// there keeps Lavender.
        /// </summary>
        public static Color GetColor(string name)
        {
            Color c = Color.FromName("Lavender");
            if (name.Length > 1)
            {
                try
                {
                    c = Color.FromName(name);
                }
                catch
                {
                    try
                    {
                        string[] cs = name.Split(',',' ');
                        c = Color.FromArgb(Convert.ToInt32(cs[0]), Convert.ToInt32(cs[1]), Convert.ToInt32(cs[2]));
                    }
                    catch { }
                }
            }
            return c;
        }

        /// <summary>
        /// 设置售完按钮
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="SoldOut"></param>
        /// <param name="p"></param>
        public static void SetSoldOut(Button btn, List<int> SoldOut, Product p)
        {
            // Products in the given sold-out list are shown disabled in red. Products flagged sold
            // out on the product itself are shown disabled in deep pink. All others are enabled
            // with a regular font, and their back colour is left as it was.
            if (SoldOut.Contains(p.Id))
            {
                btn.Enabled = false;
                btn.BackColor = Color.Red;
                btn.Font = new System.Drawing.Font(btn.Font, System.Drawing.FontStyle.Strikeout);
            }
            else
            {
                decimal p1 = p.Price;
                if(p.FlagIsSoldOut)
                {
                    btn.Enabled = false;
                    btn.BackColor = Color.DeepPink;
                    btn.Font = new System.Drawing.Font(btn.Font, System.Drawing.FontStyle.Strikeout);
                    
                }
                else
                {
                    btn.Enabled = true;
                    btn.Font = new System.Drawing.Font(btn.Font, FontStyle.Regular);
                }
            }

            //for Quick Service
            if(OrderDispatchMode==DispatchMode.FastService)
            {
                // In fast-service mode the button is enabled again after the steps above. The
                // sold-out colour and strikeout stay, but the product can still be chosen.
                btn.Enabled = true;
            }
        }



        /// <summary>
        /// A positive value gives the "Round Up" text, a negative one "Round Down", and zero the
        /// plain "Round".
        /// </summary>
        public static string GetRoundName(decimal value)
        {
            if (value > 0)
            {
                return Language.Get("RoundUp", "Round Up");
            }
            else if(value < 0)
            {
                return Language.Get("RoundDown", "Round Down");
            }
            return Language.Get("Round", "Round");
        }

        public static string GetBirthDay(DateTime value)
        {
            // The year 1900 marks an unknown birthday. Any other date is shown as a long date in
            // the current culture.
            if (value.Year == 1900)
            {
                return "N/A";
            }
            else
            {
                return value.ToLongDateString();
            }
        }

        public static string GetExpiry(DateTime value)
        {
            // The year 2500 marks no expiry. Any other date is shown as a long date in the current
            // culture.
            if (value.Year == 2500)
            {
                return "N/A";
            }
            else
            {
                return value.ToLongDateString();
            }
        }


        /// <summary>
        /// 检查出菜是否满足条件，MainItem 可以出菜，SubItem 需打印在主项下
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool CheckRestriction(SalesOrderItem item)
        {
            // Returns true when a restriction blocks the item. This happens only when
            // FlagCheckRestrictionItem is on (it defaults to off). When no main item or no sub
            // item is found, the result is false, and an exception is logged and also gives false.
            bool result = false;
            if (AppConfiguration.GetValue("FlagCheckRestrictionItem",false))
            {
                try
                {
                    List<SalesOrderItem> MainItems = new List<SalesOrderItem>();
                    List<SalesOrderItem> SubItems = new List<SalesOrderItem>();
                    GetRestrictionItem(item, MainItems, SubItems);
                    if (MainItems.Count > 0 && SubItems.Count > 0)
                    {
                        result=CheckRestrictionItem(MainItems, SubItems);
                    }
                }
                catch (Exception ex)
                {
                    Utility.WriteErrorLog(ex.Message, "App.CheckRestriction");
                }
            }
            return result;
        }

        /// <summary>
        /// 删除项后，计算相关联项
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool CheckRestrictionForDeletedItem(SalesOrderItem item)
        {
            // Unlike the single-item check, this runs whatever FlagCheckRestrictionItem says. The
            // deleted item is taken out of both lists before checking, so the result describes the
            // order without it.
            bool result = false;
            try
            {
                List<SalesOrderItem> MainItems = new List<SalesOrderItem>();
                List<SalesOrderItem> SubItems = new List<SalesOrderItem>();
                GetRestrictionItem(item, MainItems, SubItems);
                if (MainItems.Contains(item))
                {
                    MainItems.Remove(item);
                }
                if (SubItems.Contains(item))
                {
                    SubItems.Remove(item);
                }

                if (MainItems.Count > 0 && SubItems.Count > 0)
                {
                    result = CheckRestrictionItem(MainItems, SubItems);
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.CheckRestrictionForDeletedItem");
            }
            return result;
        }

        /// <summary>
        /// 更改数量后，计算是否满足
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public static bool CheckRestriction(SalesOrderItem item,decimal NewQty)
        {
            // The new quantity is set before classifying, so the check sees it. If the check
            // blocks, the old quantity is restored; otherwise NewQty stays on the item. If an
            // exception is thrown after the assignment, NewQty also stays and false is returned.
            bool result = false;
            try
            {
                decimal tempQuantity=item.Quantity;
                item.Quantity=NewQty;

                List<SalesOrderItem> MainItems = new List<SalesOrderItem>();
                List<SalesOrderItem> SubItems = new List<SalesOrderItem>();

                GetRestrictionItem(item, MainItems, SubItems);
                if (MainItems.Count > 0 && SubItems.Count > 0)
                {
                    result = CheckRestrictionItem(MainItems, SubItems);
                }
                if (result)
                {
                    item.Quantity = tempQuantity;
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.CheckRestriction.Quantity");
            }
            return result;
        }

        /// <summary>
        /// Fills MainItems and SubItems from the item's order, and from the item itself when it is
        /// not yet in the order. The three restriction tables are loaded once and shared by all
        /// callers. If any of them is null or empty, the method returns with both lists unchanged.
        /// </summary>
        private static void GetRestrictionItem(SalesOrderItem item, List<SalesOrderItem> MainItems, List<SalesOrderItem> SubItems)
        {
            if(_ProductRestriction==null || _RestrictionDetail==null ||_RestrictionProduct==null)
            {
                // After the first load attempt the flag is cleared. The tables are not fetched
                // again, even if that attempt left one of them null.
                if(IsRelatedProductGetDataInit)
                {
                    Product _p= new Product();
                    _ProductRestriction=_p.GetProductRestrictions();
                    _RestrictionDetail=_p.GetRestrictionDetails();
                    _RestrictionProduct=_p.GetRestrictionProducts();
                    IsRelatedProductGetDataInit=false;
                }
            }
            if (_ProductRestriction == null || _ProductRestriction.Rows.Count < 1 || _RestrictionDetail == null || _RestrictionDetail.Rows.Count < 1 || _RestrictionProduct == null || _RestrictionProduct.Rows.Count < 1) return; 

            SalesOrder so;
  
            if (item == null) return;

            // When this setting is on (the default), items already sent to the kitchen are
            // ignored, so only new lines take part.
            bool FlagCalcProductRestrictionBeforeSend = AppConfiguration.GetValue("FlagCalcProductRestrictionBeforeSend", true);

            so = item.RelatedSalesOrder;
            foreach (SalesOrderItem soitem in so.Items)
            {
                if (FlagCalcProductRestrictionBeforeSend)
                {
                    if (soitem.FlagSentToKitchen) continue;
                }

                // A product and price type that have a restriction row make a main item, and main
                // items are never listed twice. Otherwise a match in the restricted-products table
                // makes a sub item. Its product takes the group id from the first matching row and
                // is recalculated.
                DataRow[] rows = _ProductRestriction.Select(string.Format("ProductID='{0}' and PriceTypeID='{1}'", soitem.ProductID, soitem.PriceTypeID));
                if (rows.Length != 0)
                {
                    if (!MainItems.Contains(soitem))
                    {
                        MainItems.Add(soitem);
                    }
                }
                else
                {
                    string whereclause = string.Format("ProductID='{0}' And PriceTypeID='{1}'", soitem.ProductID, soitem.PriceTypeID);
                    DataRow[] r = _RestrictionProduct.Select(whereclause);
                    if (r.Length != 0)
                    {
                        int RelatedProductGroupID = Convert.ToInt32(r[0]["RelatedProductGroupID"]);
                        soitem.RelatedProduct.RelatedProductGroupID = RelatedProductGroupID;
                        soitem.CalculateSelf();
                        SubItems.Add(soitem);
                    }
                }
            }

            // An item being checked before it is added to the order is classified by the same
            // rules as the order's own items.
            if (!so.Items.Contains(item))
            {
                DataRow[] rows = _ProductRestriction.Select(string.Format("ProductID='{0}' and PriceTypeID='{1}'", item.ProductID, item.PriceTypeID));
                if (rows.Length != 0)
                {
                    if (!MainItems.Contains(item))
                    {
                        MainItems.Add(item);
                    }
                }
                else
                {
                    string whereclause = string.Format("ProductID='{0}' And PriceTypeID='{1}'", item.ProductID, item.PriceTypeID);
                    DataRow[] r = _RestrictionProduct.Select(whereclause);
                    if (r.Length != 0)
                    {
                        int RelatedProductGroupID = Convert.ToInt32(r[0]["RelatedProductGroupID"]);
                        item.RelatedProduct.RelatedProductGroupID = RelatedProductGroupID;
                        item.CalculateSelf();
                        SubItems.Add(item);
                    }
                }
            }
        }


        /// <summary>
        /// Returns true as soon as a sub item exceeds a limit while FlagRestrictionQuantity is on.
        /// Returns false once every sub item has been counted, or when no main item blocks. Counted
        /// sub items fit within the limits and have their sales amount set to zero. Each main item
        /// is handled in turn, and its allowance is applied once per whole unit of its quantity.
        /// </summary>
        private static bool CheckRestrictionItem(List<SalesOrderItem> MainItems, List<SalesOrderItem> SubItems)
        {

            // CalcItems is shared by all main items and all units. A sub item counted once is
            // never counted against another unit or another main item.
            List<SalesOrderItem> CalcItems = new List<SalesOrderItem>();

            DataTable dv = new DataTable();
            dv.Columns.Add("RestrictionTypesID", typeof(int));
            dv.Columns.Add("RelatedProductGroupID", typeof(int));
            dv.Columns.Add("PriceTypeID", typeof(int));
            dv.Columns.Add("MaxQuantity", typeof(double));
            dv.Columns.Add("CurQuantity", typeof(double));

            Dictionary<long,DataTable> dics=new Dictionary<long,DataTable>();
            foreach (SalesOrderItem soitem in MainItems)
            {
                // The pair is packed into one key as ProductID times 10^13 plus PriceTypeID, with
                // the multiplication done in long. Product 12 with price type 3 gives
                // 120000000000003.
                long key = soitem.ProductID * 10000000000000 + soitem.PriceTypeID;
                DataRow[] rows = _ProductRestriction.Select(string.Format("ProductID='{0}' and PriceTypeID='{1}'", soitem.ProductID,soitem.PriceTypeID), "RestrictionTypesID Asc");
                if (!dics.ContainsKey(key))
                {
                    // The limit template for a product and price type is built once and reused. It
                    // has one row per detail of each restriction type, with the detail's group,
                    // price type and Quantity as MaxQuantity; CurQuantity starts empty.
                    DataTable dv_TYPE = dv.Clone();
                    for (int i = 0; i < rows.Length; i++)
                    {
                        int id = Convert.ToInt32(rows[i]["RestrictionTypesID"]);
                        DataRow[] arrs = _RestrictionDetail.Select(string.Format("RestrictionTypesID='{0}'", id));
                        if (rows.Length >= 0)
                        {
                            for (int j = 0; j < arrs.Length; j++)
                            {
                                DataRow nRow = dv_TYPE.NewRow();
                                nRow["RestrictionTypesID"] = id;
                                nRow["RelatedProductGroupID"] = arrs[j]["RelatedProductGroupID"];
                                nRow["PriceTypeID"] = arrs[j]["PriceTypeID"];
                                nRow["MaxQuantity"] = arrs[j]["Quantity"];
                                dv_TYPE.Rows.Add(nRow);
                            }
                        }
                    }
                    dics.Add(key, dv_TYPE);
                }

                // The main item's quantity is set to 1 during the unit passes and restored on
                // every exit. A quantity of 2 gives two passes. A quantity below 1, such as 0.5,
                // gives none, so it frees nothing.
                decimal TempQty = soitem.Quantity;
                decimal item_i = 1;
                soitem.Quantity = item_i;
                while (item_i <= TempQty)
                {
                    // Each unit starts from a fresh copy of the template. The counts used by one
                    // unit therefore do not limit the next.
                    dv = (DataTable)dics[key].Copy();
                    for (int i = 0; i < rows.Length; i++)
                    {
                        int id = Convert.ToInt32(rows[i]["RestrictionTypesID"]);
                        bool isMax = false;
                        for (int j = 0; j < SubItems.Count; j++)
                        {
                            if (!CalcItems.Contains(SubItems[j]))
                            {
                                // A sub item matches a limit row when its product group id and
                                // price type equal the row's for the current restriction type.
                                // Types are tried in ascending order.
                                string whereclause = string.Format("RestrictionTypesID='{0}' and RelatedProductGroupID='{1}' and PriceTypeID='{2}'", id, SubItems[j].RelatedProduct.RelatedProductGroupID,SubItems[j].PriceTypeID);
                                DataRow[] sr = dv.Select(whereclause);
                                if (sr.Length != 0)
                                {
                                    if (CheckRestrictionItemQuantity(SubItems[j], sr, SubItems, CalcItems))
                                    {
                                        soitem.Quantity = TempQty;
                                        return true;
                                    }
                                    // Once every row of this restriction type is full, the
                                    // remaining types are skipped for this unit and the next unit
                                    // begins.
                                    isMax = CheckRestrictionMax(dv, id);
                                    if (isMax)
                                    {
                                        break;
                                    }
                                    // Once every sub item has been counted, nothing is left to
                                    // free and the check ends with no restriction.
                                    if (CalcItems.Count == SubItems.Count)
                                    {
                                        soitem.Quantity = TempQty;
                                        return false;
                                    }
                                }
                            }
                        }
                        if (isMax) break;
                    }
                    item_i++;
                }
                soitem.Quantity = TempQty;
            }
            return false;
        }


        /// <summary>
        /// Adds the sub item's quantity to each matching limit row. An item that fits gets a zero
        /// sales amount and is marked as counted. If it overflows and FlagRestrictionQuantity is
        /// on, true is returned to block it. Otherwise, when some room is left and the item is
        /// larger than the excess, it is split.
        /// </summary>
        private static bool CheckRestrictionItemQuantity(SalesOrderItem item, DataRow[] Rows, List<SalesOrderItem> SubItems, List<SalesOrderItem> CalcItems)
        {
            SalesOrder so = item.RelatedSalesOrder;
            bool isRestriction = false;
            for (int i = 0; i < Rows.Length; i++)
            {
                // A "0" is put before the value so that an empty or DBNull cell reads as 0. A
                // stored 5 becomes "05", which is still 5.
                double MaxQuantity = Convert.ToDouble("0" +Rows[i]["MaxQuantity"]);
                double CurQuantity =  Convert.ToDouble("0" + Rows[i]["CurQuantity"]);
                double NewQuantity = CurQuantity + Convert.ToDouble(item.Quantity);
                if (NewQuantity <= MaxQuantity)
                {
                    item.SalesAmount = 0;
                    Rows[i]["CurQuantity"] = NewQuantity;
                    CalcItems.Add(item);
                }
                else
                {
                    if(AppConfiguration.GetValue("FlagRestrictionQuantity",false))
                    {
                        isRestriction=true;

                    }
                    else if (CurQuantity < MaxQuantity)
                    {
                        // For example, a maximum of 2, a current count of 1 and an item quantity
                        // of 3 give a new total of 4 and an excess of 2. The original keeps 1 unit
                        // at zero amount, the row becomes full at 2, and a clone with a new Guid
                        // carries the 2 extra units at their computed price.
                        double AddQuantity = NewQuantity - MaxQuantity;
                        if (item.Quantity > (decimal)AddQuantity)
                        {
                            if (so != null)
                            {
                                if (!so.Items.Contains(item))
                                {
                                    // The original is added to the order before the clone, so both
                                    // lines are present once it has been split.
                                    so.AddOrderItem(item);
                                }
                            }
                            SalesOrderItem soitem = item.Clone();
                            soitem.ChangeGuid(Guid.NewGuid());
                            soitem.Quantity = (decimal)AddQuantity;
                            item.Quantity -= (decimal)AddQuantity;

                            item.SalesAmount = 0;
                            CalcItems.Add(item);

                            soitem.CalculateSelf();
                            
                            Rows[i]["CurQuantity"] = MaxQuantity;

                            // The clone is appended to SubItems. The caller's loop runs to
                            // SubItems.Count, so it can still reach the clone, for example against
                            // another unit of a main item. The clone is also added to the order
                            // and to the current instruction's item list.
                            SubItems.Add(soitem);
                            if (so != null)
                            {
                                if (!so.Items.Contains(soitem))
                                {
                                    so.AddOrderItem(soitem);

                                    Instruction.Order.AddItemList(soitem);

                                }
                            }

                        }
                    }
                }
            }
            return isRestriction;
        }



        /// <summary>
        /// Returns true when every row of the restriction type has a current count above zero that
        /// has reached its maximum. A row with a count of zero prevents this. For example, two rows
        /// with maximum 1 and count 1 each give true.
        /// </summary>
        private static bool CheckRestrictionMax(DataTable dv, int RestrictionTypeID)
        {
            int flagMax = 0;
            string whereclause = string.Format("RestrictionTypesID='{0}'", RestrictionTypeID);
            DataRow[] sr = dv.Select(whereclause);
            for (int i = 0; i < sr.Length; i++)
            {
                double CurQuantity = Convert.ToDouble("0" + sr[i]["CurQuantity"]);
                if (CurQuantity > 0)
                {
                    double MaxQuantity = Convert.ToDouble("0" + sr[i]["MaxQuantity"]);
                    if (CurQuantity >= MaxQuantity)
                    {
                        flagMax++;
                    }

                    // The current count is copied to rows of higher restriction types that have
                    // the same group and price type. Later types then start from the quantity
                    // already used here.
                    whereclause = string.Format("RestrictionTypesID>'{0}' and RelatedProductGroupID='{1}' and PriceTypeID='{2}'", RestrictionTypeID, sr[i]["RelatedProductGroupID"],sr[i]["PriceTypeID"]);
                    DataRow[] fr = dv.Select(whereclause);
                    for (int j = 0; j < fr.Length; j++)
                    {
                        fr[j]["CurQuantity"] = CurQuantity;
                    }
                }
            }

            return (flagMax > 0 && flagMax == sr.Length) ? true : false;
        }



        /// <summary>
        /// Replaces CustomerPoints with the points of every customer. If the console connection
        /// fails, the previous table stays. Membership levels are fetched only while the shared
        /// level table is null or empty.
        /// </summary>
        public void GetCustomerPoints()
        {
            try
            {
                SqlServer dbConsole = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (dbConsole.IsConn())
                {
                    dbConsole.CmdText = "Select [CustomerID],TotalPoints,CurrentPointsBalance,AvailablePoints,UsedPoints From CustomerPoints ";
                    CustomerPoints = dbConsole.GetTable();
                }
                dbConsole.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.GetCustomerPoints");
            }

            try
            {
                if (CustomerLevels == null || CustomerLevels.Rows.Count < 1)
                {
                    SqlServer dbConsole = new SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (dbConsole.IsConn())
                    {
                        dbConsole.CmdText = "Select [MembershipLevel],MembershipLevelName From Dbo.MembershipLevel Where FlagBeDeleted=0 Order By [MembershipLevel]";

                        CustomerLevels = dbConsole.GetTable();
                    }
                    dbConsole.Dispose();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.GetMembershipLevels");
            }
        }

        /// <summary>
        /// Replaces the shared CustomerPoints table with the row for this one customer only. Points
        /// for other customers are no longer held after this call.
        /// </summary>
        public void GetCustomerPoints(Guid CustomerID)
        {
            try
            {
                SqlServer dbConsole = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (dbConsole.IsConn())
                {
                    dbConsole.CmdText = string.Format("Select [CustomerID],TotalPoints,CurrentPointsBalance,AvailablePoints,UsedPoints From CustomerPoints  Where [CustomerID]='{0}' ", CustomerID);
                    CustomerPoints = dbConsole.GetTable();
                }
                dbConsole.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.GetCustomerPoints");
            }

            try
            {
                if (CustomerLevels == null || CustomerLevels.Rows.Count < 1)
                {
                    SqlServer dbConsole = new SqlServer(App.ConsoleTerminal.ConnectionString);
                    if (dbConsole.IsConn())
                    {
                        dbConsole.CmdText = "Select [MembershipLevel],MembershipLevelName From Dbo.MembershipLevel Where FlagBeDeleted=0 Order By [MembershipLevel]";
                        CustomerLevels = dbConsole.GetTable();
  
                    }
                    dbConsole.Dispose();
                }
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.GetMembershipLevels");
            }
        }

        /// <summary>
        /// Refreshes the points for this customer, then returns the first matching row, or null. If
        /// the refresh could not connect, the lookup runs on whatever table was held before.
        /// </summary>
        public DataRow GetCustomerPointByID(Guid CustomerID)
        {
            GetCustomerPoints(CustomerID);
            if (CustomerPoints==null || CustomerPoints.Rows.Count<1) return null;
            
            DataRow[] rows = CustomerPoints.Select(string.Format("CustomerID='{0}'", CustomerID));
            if (rows.Length > 0)
            {
                return rows[0];
            }
            return null;
        }


        /// <summary>
        /// Reads only the level table already loaded by a points call and loads nothing itself. An
        /// empty string is returned when it is not loaded or has no such level.
        /// </summary>
        public string GetCustomerLevelNameByID(int LevelID)
        {
            if (CustomerLevels == null || CustomerLevels.Rows.Count < 1) return string.Empty;

            DataRow[] rows = CustomerLevels.Select(string.Format("MembershipLevel='{0}'", LevelID));
            if (rows.Length > 0)
            {
                return rows[0]["MembershipLevelName"].ToString();
            }
            return string.Empty;
        }



        /// <summary>
        /// Sends the points checkout to the console database with the customer, order (as text up
        /// to 50 characters), points product, amount, points and user. Errors are logged and not
        /// returned, so the caller cannot tell whether it succeeded.
        /// </summary>
        public void CustomerPointsCheckout(Guid CustomerID, string SalesOrderID,int PointProductID, decimal Amount, int Points, int CustomerPointsTransactionType, int UserID)
        {
            try
            {
                SqlServer db = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (db.IsConn())
                {
                    db.CmdText = "CustomerPointsCheckout";
                    db.Param("@CustomerID", CustomerID);
                    db.Param("@SalesOrderID",SalesOrderID,50);
                    db.Param("@PointProductID", PointProductID);
                    db.Param("@Amount", Amount);
                    db.Param("@Points", Points);
                    db.Param("@UserID", UserID);
                    db.Execute();
                }
                db.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.CustomerPointsCheckout");
            }
        }


        /// <summary>
        /// Sends the points-for-product exchange to the console database. As with checkout, a
        /// failure is only logged and nothing is returned.
        /// </summary>
        public void CustomerPointsChangeProduct(Guid CustomerID, int PointProductID, int Points, int UserID)
        {
            try
            {
                SqlServer db = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (db.IsConn())
                {
                    db.CmdText = "CustomerPointsChangeProduct";
                    db.Param("@CustomerID", CustomerID);
                    db.Param("@PointProductID", PointProductID); 
                    db.Param("@Points", Points);
                    db.Param("@UserID", UserID);
                    db.Execute();
                }
                db.Dispose();
            }
            catch (Exception ex)
            {
                Utility.WriteErrorLog(ex.Message, "App.CustomerPointsChangeProduct");
            }
        }


    }
}
