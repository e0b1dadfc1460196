/*
 * Adds products to the current sales order and builds the strings the POS screen shows for an
 * order. The three OrderProduct overloads form a chain. The Product overload gathers quantity,
 * price and party size through dialogs, then hands a SalesOrderItem to the SalesOrderItem
 * overload. That overload and the Product-plus-quantity overload create the order when needed,
 * build a fresh item through OrderProductItem, and check weight, options and quantity limits
 * before adding it. OrderProductItem expands combos and modifiers into child items. The remaining
 * methods check kitchen-sent items, build a settlement, compose the order heading, set the
 * multi-order number and switch the UI language from configuration.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Text;
using System.Data;

using BELVANIA.Business;
using BELVANIA.Business.NetSale;
using BELVANIA.Forms;
using static BELVANIA.Language;
using BELVANIA.DisplayPortData;
using BELVANIA.Properties;
using BELVANIA.Instruction;
using BELVANIA.ValnoLor;
using BELVANIA.PrintEnginee;

namespace BELVANIA
{
    public partial class App
    {
        public partial class POS
        {
            private POSForm2 FormPOS2 = null;
            private bool IsCreateing = false;
            /// <summary>
            /// Quantity typed on the number pad before a product is picked. It is cleared to 0 on
            /// each call when App.FlagNumPadOrderQuantity is off. A value above 0 replaces the
            /// default quantity of 1 and also skips the quantity dialog for products that would
            /// normally show it.
            /// </summary>
            public static decimal QuantityDefault = 0;
            /// <summary>
            /// Price type chosen ahead of the next product. OrderProduct applies it to that one
            /// item and then sets it back to null, so it affects only one order line.
            /// </summary>
            public static BELVANIA.Data.ProductPriceType CurrentPriceType = null;
            public static int CurrentSeatNumber = 1;
            public static bool IsOrdered = false;
            /// <summary>
            /// Each OrderProduct overload has its own flag. A call that arrives while its flag is
            /// set returns false at once instead of waiting, which blocks a second tap while one of
            /// the method's modal dialogs is open. Every return path clears the flag again.
            /// </summary>
            private static bool IsOrdering1 = false; //订单维护锁定
            private static bool IsOrdering2 = false; //订单维护锁定
            private static bool IsOrdering3 = false; //订单维护锁定

            /// <summary>
            /// Works out quantity and unit price for one product, with dialogs where needed. It
            /// carries them in a new SalesOrderItem to the SalesOrderItem overload, which does the
            /// actual adding. Returns false on cancel, on re-entry or when any exception is
            /// swallowed.
            /// </summary>
            public bool OrderProduct(ref SalesOrder CurrentSalesOrder, Product product, string Rela)
            {
                if (IsOrdering1) return false;//订单维护，此处要锁定，使此方法仅能执行一次
                IsOrdering1 = true;
                try
                {
                    // With number-pad quantity switched off, a value left over from an earlier
                    // entry must not carry over to this product.
                    if (App.FlagNumPadOrderQuantity == false)
                    {
                        QuantityDefault = 0;
                    }
                    decimal quantity = 1;
                    if (QuantityDefault > 0)
                    {
                        quantity = QuantityDefault;
                    }
                    // This flag is true when prices are shown, no price type was chosen in
                    // advance, and the product has more than one price type. The quantity dialog
                    // then has to open so the user can pick a price.
                    bool mFlagListAddPrice = false;
                    if (product.FlagQuantityDisplay == false && AppConfiguration.GetValue("FlagPriceDisplay", true))
                    {
                        if (CurrentPriceType == null)
                        {
                            ProductPrice pp = new ProductPrice(product);
                            mFlagListAddPrice = pp.PriceTypeCount > 1;
                        }
                    }
                    // This item only carries the choices made here. The next overload builds the
                    // line that actually goes on the order, and reads its PriceTypeID and
                    // UnitPrice.
                    SalesOrderItem soi = new SalesOrderItem(product);
                    soi.Quantity = quantity;
                    // The quantity or price dialog opens when the product asks for a quantity
                    // prompt or has several prices. If the product asks for a quantity prompt but
                    // a number-pad quantity is already set and there is only one price, the dialog
                    // is skipped. All-you-can-eat items ask for a party size instead on every
                    // path.
                    if (product.FlagQuantityDisplay || mFlagListAddPrice)
                    {
                        if (QuantityDefault == 0 || mFlagListAddPrice)
                        {
                            if (soi.IsAllYouCanEat)
                            {
                                string strHead2 = Language.Get("NOTABLE", "NO TABLE");
                                string cTableNumberName = Language.Get("TableNumberName", "Table#:");
                                if (App.CurrentTable != null)
                                {
                                    strHead2 = cTableNumberName + App.CurrentTable.Name;
                                }
                                //FormPartySize
                                App.CustomerQuantity = 1;
                                // The party size replaces the quantity only when the dialog
                                // returns OK. Otherwise the quantity stays at 1, or at the
                                // number-pad value. App.CustomerQuantity is reset to 1 before the
                                // dialog opens.
                                FrmPartySize fps = new FrmPartySize(App.CurrentTable);
                                if (fps.ShowDialog() == DialogResult.OK)
                                {
                                    quantity = fps.Number;
                                }
                                fps.Dispose();
                            }
                            else
                            {
                                // Cancel here ends the order attempt. A confirmed dialog changes
                                // quantity and price only when DataChanged is set, so a plain OK
                                // keeps the defaults.
                                frmItemQty frmics = new frmItemQty(soi, false);
                                if (frmics.ShowDialog() == DialogResult.Cancel)
                                {
                                    frmics.Dispose();
                                    IsOrdering1 = false;
                                    return false;
                                }

                                if (frmics.DataChanged == true)
                                {
                                    quantity = frmics.NewQuantity;
                                    soi.UnitPrice = frmics.NewPrice;
                                }

                                frmics.Dispose();
                            }
                        }
                        else
                        {
                            // A number-pad quantity is already set and the product has a single
                            // price, so no quantity dialog opens. Only all-you-can-eat items still
                            // ask for a party size.
                            if (soi.IsAllYouCanEat)
                            {
                                string strHead2 = Language.Get("NOTABLE", "NO TABLE");
                                string cTableNumberName = Language.Get("TableNumberName", "Table#:");
                                if (App.CurrentTable != null)
                                {
                                    strHead2 = cTableNumberName + App.CurrentTable.Name;
                                }
                                //FormPartySize
                                App.CustomerQuantity = 1;
                                FrmPartySize fps = new FrmPartySize(App.CurrentTable);
                                if (fps.ShowDialog() == DialogResult.OK)
                                {
                                    quantity = fps.Number;
                                }
                                fps.Dispose();
                            }
                        }
                    }
                    else
                    {
                        //此处对ayce的数量进行判断
                        if (soi.IsAllYouCanEat)
                        {
                            string strHead2 = Language.Get("NOTABLE", "NO TABLE");
                            string cTableNumberName = Language.Get("TableNumberName", "Table#:");
                            if (App.CurrentTable != null)
                            {
                                strHead2 = cTableNumberName + App.CurrentTable.Name;
                            }
                            //FormPartySize
                            App.CustomerQuantity = 1;
                            FrmPartySize fps = new FrmPartySize(App.CurrentTable);
                            if (fps.ShowDialog() == DialogResult.OK)
                            {
                                quantity = fps.Number;
                            }
                            fps.Dispose();
                        }
                    }
                    // A preset price type always sets the item's PriceTypeID. The unit price
                    // changes only when the product has more than one price type and one of its
                    // current price items matches that type. For example, with a preset type of 2
                    // and items for types 1 and 2, the type-2 price is used.
                    if (CurrentPriceType != null)
                    {
                        soi.PriceTypeID = CurrentPriceType.ProductPriceTypeID;
                        ProductPrice pp = new ProductPrice(product);
                        if (pp.PriceTypeCount > 1)
                        {
                            foreach (BELVANIA.Business.ProductPriceItem ppi in pp.ItemsNow)
                            {
                                if (ppi.ProductPriceTypeID == CurrentPriceType.ProductPriceTypeID)
                                {
                                    soi.PriceTypeID = ppi.ProductPriceTypeID;
                                    soi.UnitPrice = ppi.Price;
                                }
                            }
                        }
                        CurrentPriceType = null;
                    }
                    // The flag is cleared before delegating because soi is a SalesOrderItem, so
                    // the call goes to the SalesOrderItem overload, which uses its own flag.
                    IsOrdering1 = false;
                    return OrderProduct(ref CurrentSalesOrder, soi, Rela, quantity);
                }
                catch { }
                IsOrdering1 = false;
                return false;
            }

            /// <summary>
            /// Orders a product directly with a given quantity. It creates the order if none exists
            /// and builds the line through OrderProductItem. It then runs the weighing,
            /// quantity-limit, options and restriction checks, and adds the line unless the order
            /// already holds it.
            /// </summary>
            public bool OrderProduct(ref SalesOrder CurrentSalesOrder, Product product, string Rela, decimal Quantity)
            {
                if (IsOrdering2) return false;//订单维护，此处要锁定，使此方法仅能执行一次
                IsOrdering2 = true;
                try
                {
                    // CheckTimeProduct receives the order by reference. Its false result stops the
                    // order before any order is created.
                    if (CheckTimeProduct(ref CurrentSalesOrder, product) == false)
                    {
                        IsOrdering2 = false;
                        return false;
                    }
                    // A missing order is created for the current table. If that creation also
                    // yields null, nothing can be added.
                    if (CurrentSalesOrder == null)
                    {
                        CurrentSalesOrder = App.AppPos.SalesOrderCreate(App.CurrentTable);
                    }
                    if (CurrentSalesOrder == null)
                    {
                        IsOrdering2 = false;
                        return false;
                    }
                    Utility.WriteLog(" Starting...", "OrderProduct.Product." + product.Name);
                    // The product is marked with the order's all-you-can-eat state before
                    // OrderProductItem builds the line from it.
                    product.CurrentOrderIsAyce = CurrentSalesOrder.IsAyce;
                    // A null result means a combo or modifier dialog was cancelled, or a combo has
                    // no selections. Execution then falls to the end of the method and returns
                    // false.
                    SalesOrderItem so = OrderProductItem(CurrentSalesOrder, product);
                    if (so != null)
                    {
                        // Rela is placed in front of the product name, so with Rela "*" and
                        // product "Tea" the line reads "*Tea".
                        so.ProductName = string.Format("{0}{1}", Rela, so.ProductName);
                        so.Quantity = Quantity;
                        //底数数量商品进行称重
                        if (product.ProductTypeCodeID == 5 && App.OrderStyle > 1)
                        {
                            // Products of type code 5, in order styles above 1, must be weighed.
                            // The scale dialog's quantity and price replace those passed in, and
                            // cancelling it drops the item.
                            frmWeightItem weightItem = new frmWeightItem(product);
                            DialogResult weightResul = weightItem.ShowDialog();
                            if (weightResul == DialogResult.OK)
                            {
                                so.Quantity = weightItem.Quantity;
                                so.UnitPrice = weightItem.Price;
                                weightItem.Dispose();
                            }
                            else
                            {
                                weightItem.Dispose();
                                IsOrdering2 = false;
                                return false;
                            }
                        }
                        string strA = string.Empty;
                        // Max below 1 means no allowance is left. Otherwise the Quantity argument
                        // is compared with it, so with Max 3 a request for 4 is refused. strA
                        // holds the explanation text that CheckMaxQty chose.
                        decimal Max = CheckMaxQty(CurrentSalesOrder, product, ref strA);
                        if (Max < 1 || Quantity > Max)
                        {
                            //!warning
                            string strHeadx = Language.Get("WarningMaxQuantityExceeded", "Warning : Max Quantity Exceeded");
                            InfoForm x = new InfoForm(strHeadx, strA, InformationType.Warn);
                            x.ShowDialog();
                            x.Dispose();
                            IsOrdering2 = false;
                            return false;
                        }
                        so.IsAyce = CurrentSalesOrder.IsAyce;
                        // Options open here only when the product's FlagAutoSetOption is set. When
                        // the flag is off, OrderProductItem may already have shown the same dialog
                        // on the modifier Ignore path.
                        if (product.FlagAutoSetOption)
                        {
                            if (so != null)
                            {
                                try
                                {
                                    FrmItemOption2 frmop = new FrmItemOption2(so);
                                    if (frmop.ShowDialog() == DialogResult.OK)
                                    {
                                        so.SetItemOptions(frmop.OptionItems);
                                        so.CalculateSelf();
                                    }
                                    frmop.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
                                }
                            }
                        }
                        // The line is recalculated again whether or not the options dialog changed
                        // anything, so the restriction check sees current totals.
                        so.CalculateSelf();
                        // A restricted item is refused only when FlagRestrictionQuantity is
                        // switched on; by default it is still added.
                        if (App.CheckRestriction(so))
                        {
                            if (AppConfiguration.GetValue("FlagRestrictionQuantity", false))
                            {
                                string strHead = Language.Get("WarningMaxQuantityExceeded", "Warning : Max Quantity Exceeded");

                                StringBuilder sb2 = new StringBuilder();
                                sb2.AppendLine(Language.Get("Item", "Item") + ": " + so.ProductName);
                                sb2.AppendLine(Language.Get("WarningMaxQuantityExceeded", "Warning : Max Quantity Exceeded"));
                                InfoForm x = new InfoForm(strHead, sb2.ToString(), InformationType.Warn);
                                x.ShowDialog();
                                x.Dispose();
                                IsOrdering2 = false;
                                return false;
                            }
                        }
                        // An item the order already holds is not added twice. In this overload
                        // AddItemList still runs for it.
                        if (CurrentSalesOrder != null && !CurrentSalesOrder.Items.Contains(so))
                        {
                            AddOrderItem(ref CurrentSalesOrder, so);
                        }
                        //添加菜品的字符根据组合整理到点菜单序列表中
                        Instruction.Order.AddItemList(so);
                        IsOrdering2 = false;
                        return true;
                    }
                }
                catch { }
                IsOrdering2 = false;
                // This end log entry is written only on paths that reach the bottom of the method.
                // The successful return above does not write it.
                Utility.WriteLog(" end...", "OrderProduct.Product." + product.Name);
                return false;
            }
            /// <summary>
            /// Orders a copy of a prepared line. A fresh item is built from im.RelatedProduct and
            /// takes im's price type, unit price, the given quantity and the order's
            /// all-you-can-eat state. The item im itself never goes on the order.
            /// </summary>
            public bool OrderProduct(ref SalesOrder CurrentSalesOrder, SalesOrderItem im, string Rela, decimal Quantity)
            {
                // The start entry is logged only after the re-entry check passes.
                if (IsOrdering3) return false;//订单维护，此处要锁定，使此方法仅能执行一次
                Utility.WriteLog(" Starting...", "OrderProduct.SalesOrderItem." + im.ProductName);
                IsOrdering3 = true;
                try
                {
                    if (CheckTimeProduct(ref CurrentSalesOrder, im.RelatedProduct) == false)
                    {
                        IsOrdering3 = false;
                        return false;
                    }
                    if (CurrentSalesOrder == null)
                    {
                        CurrentSalesOrder = App.AppPos.SalesOrderCreate(App.CurrentTable);
                    }
                    if (CurrentSalesOrder == null)
                    {
                        IsOrdering3 = false;
                        return false;
                    }
                    im.RelatedProduct.CurrentOrderIsAyce = CurrentSalesOrder.IsAyce;
                    SalesOrderItem so = OrderProductItem(CurrentSalesOrder, im.RelatedProduct);
                    if (so != null)
                    {
                        so.ProductName = string.Format("{0}{1}", Rela, so.ProductName);
                        // The caller's price type and unit price overwrite the values the fresh
                        // item was built with. This is how the price from the first overload
                        // reaches the order.
                        so.PriceTypeID = im.PriceTypeID;
                        so.UnitPrice = im.UnitPrice;
                        so.Quantity = Quantity;
                        so.IsAyce = CurrentSalesOrder.IsAyce;
                        //底数数量商品进行称重
                        if (im.RelatedProduct.ProductTypeCodeID == 5 && App.OrderStyle > 1)
                        {
                            // Weighing replaces both the quantity and the copied unit price, and
                            // cancelling drops the item, as in the Product overload.
                            frmWeightItem weightItem = new frmWeightItem(im.RelatedProduct);
                            DialogResult weightResul = weightItem.ShowDialog();
                            if (weightResul == DialogResult.OK)
                            {
                                so.Quantity = weightItem.Quantity;
                                so.UnitPrice = weightItem.Price;
                                weightItem.Dispose();
                            }
                            else
                            {
                                weightItem.Dispose();
                                IsOrdering3 = false;
                                return false;
                            }
                        }
                        // In this overload the options dialog runs before the quantity-limit
                        // check, so a user may choose options and then still have the item
                        // refused.
                        if (im.RelatedProduct.FlagAutoSetOption)
                        {
                            if (so != null)
                            {
                                try
                                {
                                    FrmItemOption2 frmop = new FrmItemOption2(so);
                                    if (frmop.ShowDialog() == DialogResult.OK)
                                    {
                                        so.SetItemOptions(frmop.OptionItems);
                                        so.CalculateSelf();
                                    }
                                    frmop.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
                                }
                            }
                        }

                        string strA = string.Empty;
                        // The limit is checked against the Quantity argument, not a weighed
                        // quantity. Max below 1, or Quantity above Max, refuses the item with the
                        // text from CheckMaxQty.
                        decimal Max = CheckMaxQty(CurrentSalesOrder, im.RelatedProduct, ref strA);
                        if (Max < 1 || Quantity > Max)
                        {
                            //!warning
                            string strHeadx = Language.Get("WarningMaxQuantityExceeded", "Warning : Max Quantity Exceeded");
                            InfoForm x = new InfoForm(strHeadx, strA, InformationType.Warn);
                            x.ShowDialog();
                            x.Dispose();
                            IsOrdering3 = false;
                            return false;
                        }
                        // Recalculation runs before the restriction check, which is controlled by
                        // FlagRestrictionQuantity as in the other overload.
                        so.CalculateSelf();
                        if (App.CheckRestriction(so))
                        {
                            if (AppConfiguration.GetValue("FlagRestrictionQuantity", false))
                            {
                                string strHead = Language.Get("WarningMaxQuantityExceeded", "Warning : Max Quantity Exceeded");

                                StringBuilder sb2 = new StringBuilder();
                                sb2.AppendLine(Language.Get("Item", "Item") + ": " + so.ProductName);
                                sb2.AppendLine(Language.Get("WarningMaxQuantityExceeded", "Warning : Max Quantity Exceeded"));
                                InfoForm x = new InfoForm(strHead, sb2.ToString(), InformationType.Warn);
                                x.ShowDialog();
                                x.Dispose();
                                IsOrdering3 = false;
                                return false;
                            }
                        }

                        // In this overload AddItemList runs only for an item not already on the
                        // order, after AddOrderItem has priced its combo selections. Its unit price
                        // then goes to the customer display.
                        if (CurrentSalesOrder != null && !CurrentSalesOrder.Items.Contains(so))
                        {
                            AddOrderItem(ref CurrentSalesOrder, so);
                            //添加菜品的字符根据组合整理到点菜单序列表中
                            BELVANIA.Instruction.Order.AddItemList(so);
                            //客显
                            DisplayPortData.CustomerDisplay.ShowPrice(so.UnitPrice);
                        }
                        // True also covers an item the order already held, where nothing was added
                        // or displayed.
                        IsOrdering3 = false;
                        return true;
                    }
                }
                catch { }
                IsOrdering3 = false;
                Utility.WriteLog(" end...", "OrderProduct.SalesOrderItem." + im.ProductName);
                return false;
            }

            /// <summary>
            /// Returns how much more of the product the order may take, and puts matching
            /// explanation text in MaxType. It returns decimal.MaxValue when limits are off or
            /// there is no order, and -1 when either limit has nothing left. The per-customer value
            /// is checked first, so when both are used up the customer text is reported.
            /// </summary>
            public decimal CheckMaxQty(SalesOrder CurrentSalesOrder, Product product, ref string MaxType)
            {
                if (Cache.MaxQuantityEnabled == false || CurrentSalesOrder == null) return decimal.MaxValue;
                StringBuilder maxCustomer = new StringBuilder();
                StringBuilder maxTable = new StringBuilder();
                // Both limits are measured against the quantity of this product already on the
                // order, passed as allQuantity.
                decimal allQuantity = CurrentSalesOrder.GetItemCount(product.Id);
                //按客人数
                decimal maxCustomerLeft = product.CheckMaxQtyCustomer(allQuantity, CurrentSalesOrder.NumberOfPeople);
                //按桌台数
                decimal maxTableLeft = product.CheckMaxQtyTable(allQuantity);
                maxCustomer.AppendLine();
                maxCustomer.AppendLine(Language.Get("Item", "Item") + ": " + product.Name);
                maxCustomer.AppendLine(Language.Get("MaxQtyPerson", "Max Qty Person") + ": " + product.MaxQtyCustomer.ToString());
                maxCustomer.AppendLine(Language.Get("NumberofCustomers", "Number of Customers") + ": " + CurrentSalesOrder.NumberOfPeople.ToString());
                // The total shown is people times the per-person maximum, so 4 customers with a
                // limit of 2 show 8.
                maxCustomer.AppendLine(Language.Get("TotalQtyAllowed", "Total Qty Allowed") + ": " + (CurrentSalesOrder.NumberOfPeople * product.MaxQtyCustomer).ToString());
                maxTable.AppendLine();
                maxTable.AppendLine(Language.Get("Item", "Item") + ": " + product.Name);
                maxTable.AppendLine(Language.Get("MaxQtyTable", "Max Qty Table") + ": " + product.MaxQtyTable.ToString());
                maxTable.AppendLine(Language.Get("TotalQtyAllowed", "Total Qty Allowed") + ": " + product.MaxQtyTable.ToString());
                if (maxCustomerLeft < 1)
                {
                    MaxType = maxCustomer.ToString();
                    return -1;
                }
                if (maxTableLeft < 1)
                {
                    MaxType = maxTable.ToString();
                    return -1;
                }
                // The smaller remaining value wins, along with its text. With 3 left per customer
                // and 5 per table, 3 is returned with the customer text. On a tie the table value
                // and table text are used.
                if (maxCustomerLeft < maxTableLeft)
                {
                    MaxType = maxCustomer.ToString();
                    return maxCustomerLeft;
                }
                else
                {
                    MaxType = maxTable.ToString();
                    return maxTableLeft;
                }
            }

            /// <summary>
            /// Builds an order line for the product, including combo children and their modifiers,
            /// and modifier children. Returns null when the product is null, a combo has no
            /// selections, or any of the selection dialogs is cancelled. It does not add the line
            /// to the order; the OrderProduct overloads do that.
            /// </summary>
            public SalesOrderItem OrderProductItem(SalesOrder CurrentSalesOrder, Product selectedProduct)
            {
                if (selectedProduct == null) return null;
                Utility.WriteLog(" Starting...", "OrderProductItem.Product." + selectedProduct.Name);

                SalesOrderItem newSalesOrderItem = InitSalesOrderItem(ref CurrentSalesOrder, selectedProduct);
                // Delivery and take-out lines are marked to go, and every combo child and combo
                // modifier copies this flag from the parent.
                if (App.OrderDispatchMode == DispatchMode.Delivery || App.OrderDispatchMode == DispatchMode.TakeOut)
                    newSalesOrderItem.FlagToGo = true;
                // This is a bit-flag test: OR-ing a flag into Type leaves Type unchanged only when
                // that bit is already set. A product with both the GeneralCombo and the WithModifier
                // bits passes this check and the one below, so it gets combo children and then
                // modifiers.
                if ((selectedProduct.Type | ProductType.GeneralCombo) == selectedProduct.Type)
                {
                    // A combo product with no combo selections cannot be ordered. The user is told
                    // so and null is returned.
                    if (selectedProduct.ComboSelections.Count > 0)
                    {
                        // A single selection whose minimum, maximum and item count are all equal
                        // leaves no choice. For example, min 3, max 3 and 3 items means every item
                        // is added without a dialog.
                        if (selectedProduct.ComboSelections.Count == 1 && selectedProduct.ComboSelections[0].MinimumSelection == selectedProduct.ComboSelections[0].MaximumSelection && selectedProduct.ComboSelections[0].MaximumSelection == selectedProduct.ComboSelections[0].Items.Count)
                        {
                            foreach (Product p in selectedProduct.ComboSelections[0].Items)
                            {

                                SalesOrderItem comboItem = InitSalesOrderItem(ref CurrentSalesOrder, p);
                                comboItem.FlagToGo = newSalesOrderItem.FlagToGo;
                                // A fixed combo item's preset modifiers become its children,
                                // linked back to it through ParentOrderItemGuid.
                                if (p.SelectedModifierItems != null && p.SelectedModifierItems.Count > 0)
                                {
                                    foreach (Product p2 in p.SelectedModifierItems)
                                    {
                                        SalesOrderItem comboDrinkItem = InitSalesOrderItem(ref CurrentSalesOrder, p2);
                                        comboDrinkItem.ParentOrderItemGuid = comboItem.GUID;
                                        comboDrinkItem.FlagToGo = newSalesOrderItem.FlagToGo;
                                        comboItem.AddModifierItem(comboDrinkItem);
                                    }
                                }
                                newSalesOrderItem.AddComboSelectionItem(comboItem);
                            }

                        }
                        else
                        {
                            // The layout table decides which picker opens. When no row has
                            // CategoryID 0, the plain combo form is used; otherwise the layout
                            // form is used.
                            DataTable dtCategory = new ComboSelection().GetLeyout(selectedProduct.Id);
                            if (dtCategory.Select("CategoryID=0").Length < 1)
                            {
                                frmComboProduct frmCombo = new frmComboProduct(selectedProduct);
                                // Cancelling the combo picker drops the whole product, not only
                                // the combo part.
                                if (frmCombo.ShowDialog() == DialogResult.Cancel) return null;

                                System.Collections.Generic.List<Product> SelectedProducts = frmCombo.SelectedProducts;
                                foreach (Product p in SelectedProducts)
                                {
                                    SalesOrderItem comboItem = InitSalesOrderItem(ref CurrentSalesOrder, p);
                                    comboItem.FlagToGo = newSalesOrderItem.FlagToGo;
                                    foreach (Product p2 in p.SelectedModifierItems)
                                    {
                                        SalesOrderItem comboDrinkItem = InitSalesOrderItem(ref CurrentSalesOrder, p2);
                                        comboDrinkItem.ParentOrderItemGuid = comboItem.GUID;
                                        comboDrinkItem.FlagToGo = newSalesOrderItem.FlagToGo;
                                        comboItem.AddModifierItem(comboDrinkItem);
                                    }
                                    newSalesOrderItem.AddComboSelectionItem(comboItem);
                                }
                                frmCombo.Dispose();
                            }
                            else
                            {
                                System.Collections.Generic.List<System.Collections.Generic.List<Product>> newPList = new System.Collections.Generic.List<System.Collections.Generic.List<Product>>();
                                // The layout form fills newPList, one list of products for each
                                // group, and every product in every list becomes a combo child.
                                frmComboProductLeyout frmCombo = new frmComboProductLeyout(selectedProduct, 0, newPList);
                                if (frmCombo.ShowDialog() == DialogResult.Cancel) return null;
                                foreach (System.Collections.Generic.List<Product> lp in newPList)
                                {
                                    foreach(Product p in lp)
                                    {
                                        SalesOrderItem comboItem = InitSalesOrderItem(ref CurrentSalesOrder, p);
                                        comboItem.FlagToGo = newSalesOrderItem.FlagToGo;
                                        foreach (Product p2 in p.SelectedModifierItems)
                                        {
                                            SalesOrderItem comboDrinkItem = InitSalesOrderItem(ref CurrentSalesOrder, p2);
                                            comboDrinkItem.ParentOrderItemGuid = comboItem.GUID;
                                            comboDrinkItem.FlagToGo = newSalesOrderItem.FlagToGo;
                                            comboItem.AddModifierItem(comboDrinkItem);
                                        }
                                        newSalesOrderItem.AddComboSelectionItem(comboItem);
                                    }
                                }
                                frmCombo.Dispose();

                            }
                        }
                    }
                    else
                    {
                        App.POSInfo(Language.Get("TheComboProductHasnTContainAnyCombo", Resources.TheComboProductHasnTContainAnyCombo));
                        return null;
                    }
                }
                // This runs after the combo block, so a product with both bits set gets combo
                // children first and then modifiers. A product with no modifier groups skips the
                // dialog.
                if ((selectedProduct.Type | ProductType.WithModifier) == selectedProduct.Type)
                {
                    if (selectedProduct.ModifierGroups.Count > 0)
                    {
                        frmPickModifier frmPickModifier = new frmPickModifier(selectedProduct);
                        DialogResult modifierFormDResult = frmPickModifier.ShowDialog();
                        if (modifierFormDResult == DialogResult.OK)
                        {
                            foreach (Product p in frmPickModifier.SelectedModifierItems)
                            {
                                SalesOrderItem modifierOrderItem = InitSalesOrderItem(ref CurrentSalesOrder, p);
                                // A modifier set to print with its product, or with no printer of
                                // its own, takes the parent line's printer.
                                if (modifierOrderItem.RelatedProduct.FlagPrintToProduct || modifierOrderItem.RelatedProduct.PrinterID < 1)
                                {
                                    modifierOrderItem.RelatedProduct.PrinterID = newSalesOrderItem.PrinterID;
                                }
                                newSalesOrderItem.AddModifierItem(modifierOrderItem);
                            }
                        }
                        else if (modifierFormDResult == DialogResult.Ignore)
                        {
                            // On Ignore, the options dialog opens here only when the caller will
                            // not open it. The OrderProduct overloads show it themselves when
                            // FlagAutoSetOption is set.
                            if (newSalesOrderItem.RelatedProduct.FlagAutoSetOption == false)
                            {
                                //自动弹出修改界面记录
                                try
                                {
                                    FrmItemOption2 frmop = new FrmItemOption2(newSalesOrderItem);
                                    if (frmop.ShowDialog() == DialogResult.OK)
                                    {
                                        newSalesOrderItem.SetItemOptions(frmop.OptionItems);
                                        newSalesOrderItem.CalculateSelf();
                                    }
                                    frmop.Dispose();
                                }
                                catch (Exception ex)
                                {
                                    App.POSError(Language.Get("Option", "Option") + ":" + ex.Message);
                                }
                            }
                        }
                        else
                        {
                            // Any other result from the modifier picker, such as cancel, drops the
                            // product.
                            return null;
                        }
                    }
                }
                newSalesOrderItem.CustomMadeClotheID = selectedProduct.ImageID;
                Utility.WriteLog(" end...", "OrderProductItem.Product." + selectedProduct.Name);
                return newSalesOrderItem;
            }

            /// <summary>
            /// True as soon as any line has been sent to the kitchen. An order with no items gives
            /// false.
            /// </summary>
            public bool HasSendItem(SalesOrder order)
            {
                foreach (SalesOrderItem item in order.Items)
                {
                    if (item.FlagSentToKitchen) return true;
                }
                return false;
            }
            /// <summary>
            /// Builds an unsaved settlement for one payment on the order. It has a new Guid, the
            /// current user and terminal, and a currency ID and exchange rate fixed at 1.
            /// </summary>
            public Settlement MakeSettlement(int SettlementTypeID, SalesOrder order, decimal amount, decimal paidAmount)
            {
                Settlement ss = new Settlement();
                ss.Id = Guid.NewGuid();
                ss.SettlementTypeID = SettlementTypeID;
                ss.SalesOrderID = order.Id;
                ss.ReceivedAmount = amount;
                ss.CurrencyID = 1;
                ss.ExchangeRate = 1;
                // Change is the amount paid minus the amount due, rounded to 2 places with
                // midpoints away from zero. For example, 20 paid on 17.345 gives 2.655, which
                // rounds to 2.66. Underpaying gives a negative value, so 10 paid on 12.50 gives
                // -2.50.
                ss.ChangeAmount = decimal.Round(paidAmount - amount, 2, MidpointRounding.AwayFromZero);
                ss.UserID = App.CurrentUser.Id;
                ss.TerminalNumber = App.LocalTerminal.TerminalNumber;
                ss.SettlementDateTime = GetSettlementDatetime(order);
                return ss;
            }

            /// <summary>
            /// Builds the heading text for an order from the dispatch mode and configuration: a
            /// ticket, delivery, bar or iSales number, a party name, or a table name with a seat
            /// suffix. The order's priority is added at the end when one is set. When no branch
            /// applies, the result is an empty string.
            /// </summary>
            public string GetTableName(SalesOrder order, BELVANIA.Model.TakeOutModel model)
            {
                // With no take-out model given, the app's current take-out supplies the ticket
                // number.
                if (model == null) model = App.CurrentTakeOut;
                string strHead = string.Empty;
                // a take-out picked up here or taken away (the dry-cleaning screen's 收衣) is headed by its ticket, as ExitPos takes both
                if (App.OrderDispatchMode == DispatchMode.TakeOut || App.OrderDispatchMode == DispatchMode.TakeAway)
                {
                    // This reads the OrderStyle setting from configuration, default 98, not
                    // App.OrderStyle. Style 98 shows the ticket number without padding.
                    if (AppConfiguration.Commom.Function.GetValue("OrderStyle", 98) == 98)
                    {
                        strHead = Language.Get("TakeoutNumberName", "Ticket #:") + model.TicketNumber.ToString();
                    }
                    else if (AppConfiguration.GetValue("FlagShowTicketNumber", true) == false && order != null)
                    {
                        strHead = Language.Get("TakeoutNumberName", "Ticket #:") + order.ShortID;
                    }
                    else
                    {
                        // The ticket number is padded to three digits, so ticket 7 shows as
                        // "Ticket #:007".
                        strHead = Language.Get("TakeoutNumberName", "Ticket #:") + model.TicketNumber.ToString().PadLeft(3, '0');
                    }
                }
                else if (App.OrderDispatchMode == DispatchMode.Delivery)
                {
                    // Delivery uses the ticket label in style 98 and the delivery label otherwise.
                    if (AppConfiguration.Commom.Function.GetValue("OrderStyle", 98) == 98)
                    {
                        strHead = Language.Get("TakeoutNumberName", "Ticket #:") + model.TicketNumber.ToString();
                    }
                    else if (AppConfiguration.GetValue("FlagShowTicketNumber", true) == false && order != null)
                    {
                        strHead = Language.Get("DeliveryNumberName", "Delivery #:") + order.ShortID;
                    }
                    else
                    {
                        strHead = Language.Get("DeliveryNumberName", "Delivery #:") + model.TicketNumber.ToString().PadLeft(3, '0');
                    }
                }
                else if (App.OrderDispatchMode == DispatchMode.Bar)
                {
                    // The bar number is the padded ticket, or empty without a model. It is
                    // replaced by the customer's full name when the order has a customer with a
                    // non-empty ID.
                    string tn = model == null == true ? string.Empty : model.TicketNumber.ToString().PadLeft(3, '0');
                    if (order != null)
                    {
                        if (order.Customer != null && order.Customer.ID != Guid.Empty)
                        {
                            tn = order.Customer.FullName;
                        }
                    }
                    strHead = Language.Get("BarNumberName", "Bar #:") + tn;
                }
                else if (App.OrderDispatchMode == DispatchMode.ISales)
                {
                    // The iSales heading reads order.ShortID, so this mode needs a non-null order.
                    strHead = Language.Get("iSalesNumberName", "iSales #:") + order.ShortID;
                }
                else
                {
                    // Party data, when present, takes the place of any table heading and supplies
                    // its OrderName entry.
                    if (BELVANIA.Instruction.Order.PartyDatas != null)
                    {
                        strHead = string.Format("{0}", Instruction.Order.PartyDatas["OrderName"]);
                    }
                    else
                    {
                        if (App.CurrentTable != null)
                        {
                            // App.OrderStyle 4 heads the order with its table ID padded to three
                            // digits, so table ID 5 shows as "#005".
                            if (App.OrderStyle == 4 && order != null) //單張訂單模式
                            {
                                strHead = string.Format("#{0}", order.TableID.ToString().PadLeft(3, '0'));
                            }
                            else
                            {
                                string cTableNumberName = Language.Get("TableNumberName", "Table#：");
                                // Tables in cost centre 7 use the room-number label instead of the
                                // table label.
                                if (App.CurrentTable != null  && App.CurrentTable.RelatedCostCentre.Id == 7)//房号
                                {
                                    cTableNumberName = "房号：";
                                }
                                try
                                {
                                    unchecked
                                    {
                                        cTableNumberName += App.CurrentTable.Name;
                                    }
                                    // The order's own multiple-order number is preferred. The
                                    // app-wide value set by SetMultOrderNumber is used only when
                                    // the order has none.
                                    if (order != null && order.MultipleOrderNumber > 0)
                                    {
                                        cTableNumberName += Cache.GetSeatNumberShowChar(order.MultipleOrderNumber);
                                    }
                                    else if (App.MultOrderNumber > 0)
                                    {
                                        cTableNumberName += Cache.GetSeatNumberShowChar(App.MultOrderNumber);

                                    }
                                        // Sub-orders get their seat number after a dash, so table
                                        // A1, seat 2 reads "A1 - 2" after the label.
                                        if (order != null && order.FlagSubSalesOrder == true)
                                    {
                                        cTableNumberName += string.Format(" - {0}", order.SeatNumber);
                                    }
                                }
                                catch { }
                                // If building the name threw an exception, the label built up to
                                // that point is still used.
                                strHead = cTableNumberName;
                            }
                        }
                    }
                }
                // Both branches need Priority to be non-empty before anything is added, so the Id
                // length test never changes the result. A priority "VIP" turns "Table#:5" into
                // "Table#:5 VIP".
                if (order != null)
                {
                    if (order.Id.Length > 10 || order.Priority.Length > 0)
                    {
                        string cr = order.Priority;
                        if (cr.Length > 0)
                        {
                            strHead = strHead + " " + cr;
                        }
                    }
                }
                return strHead;
            }

            /// <summary>
            /// Sets App.MultOrderNumber for the current table, which GetTableName falls back on.
            /// When a used-table record exists, the value comes from that record's terminal and the
            /// table ID; otherwise it is 1. App.CurrentTable must not be null.
            /// </summary>
            public void SetMultOrderNumber()
            {
                var table = App.CurrentTable;
                var usedTable = App.MonkeyUsedTable.GetByTableID(table.Id);
                if (usedTable != null)
                {
                    App.MultOrderNumber = (new Business.SalesOrder()).GetMultOrderNumber(usedTable.TerminalNumber, table.Id);
                }
                else
                {
                    App.MultOrderNumber = 1;
                }
            }
            /// <summary>
            /// Loads the UI language from the SelectLanguage setting, then applies it to the main
            /// form and refreshes its table info and version display.
            /// </summary>
            public static void SetLanguage()
            {
                string lang = AppConfiguration.GetValue("SelectLanguage", "繁体中文=TraditionalChinese,ProductName2;简体中文=SimplifiedChinese,ProductName2;English=English,ProductName");
                string[] langs = lang.Split(';');
                foreach (string l in langs)
                {
                    // Each entry splits on '=' and ',', so "English=English,ProductName" gives
                    // three parts: the display name, the language passed to Refresh, and the
                    // product-name field. Entries with fewer than three parts are skipped.
                    string[] ls = l.Split(new char[] { '=', ',' });
                    if (ls.Length > 2)
                    {
                        // When MenuLanguageType is 1, only entries whose field is ProductName are
                        // refreshed. Otherwise, every other entry is refreshed in turn, which with
                        // the default setting means both entries that use ProductName2.
                        if (Cache.MenuLanguageType == 1)
                        {
                            if (ls[2].Equals("ProductName", StringComparison.CurrentCultureIgnoreCase))
                            {
                                Language.Refresh(ls[1]);
                            }
                        }
                        else
                        {
                            if (!    ls[2].Equals("ProductName", StringComparison.CurrentCultureIgnoreCase))
                            {
                                Language.Refresh(ls[1]);
                            }
                        }
                    }
                }
                // The chosen language is then applied to the main form's controls, and its table
                // info and version display are redrawn.
                Language.Set(Program.FrmMain);
                Program.FrmMain.ShowTableInfo(null, null, null);
                Program.FrmMain.SetVer();
            }
            /// <summary>
            /// Does the same as the main-form overload, but applies the language and refreshes the
            /// given frmValnoLor form instead.
            /// </summary>
            public static void SetLanguage(frmValnoLor Obj)
            {
                string lang = AppConfiguration.GetValue("SelectLanguage", "繁体中文=TraditionalChinese,ProductName2;简体中文=SimplifiedChinese,ProductName2;English=English,ProductName");
                string[] langs = lang.Split(';');
                foreach (string l in langs)
                {
                    string[] ls = l.Split(new char[] { '=', ',' });
                    if (ls.Length > 2)
                    {
                        if (Cache.MenuLanguageType == 1)
                        {
                            if (ls[2].Equals("ProductName", StringComparison.CurrentCultureIgnoreCase))
                            {
                                Language.Refresh(ls[1]);
                            }
                        }
                        else
                        {
                            if (!ls[2].Equals("ProductName", StringComparison.CurrentCultureIgnoreCase))
                            {
                                Language.Refresh(ls[1]);
                            }
                        }
                    }
                }
                Language.Set(Obj);
                Obj.ShowTableInfo(null, null, null);
                Obj.SetVer();
            }
        }
    }
}
