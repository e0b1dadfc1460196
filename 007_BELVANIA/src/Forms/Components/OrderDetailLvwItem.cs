/*
 * Builds one order-detail row for a WinForms ListView from two sales order items. The shown item
 * supplies the caption, the status mark, the strikeout and the line total, while the first item
 * supplies the quantity, unit price, seat and text colour. The constructor stores both items and
 * the logo string, then calls Refresh, which rebuilds every subitem and finishes with SetColor.
 * Several choices read AppConfiguration settings, so the visible columns and the totals depend on
 * configuration as well as on the items.
 */
using System;
using System.Windows.Forms;
using BELVANIA.Business;
namespace BELVANIA.Forms.Components
{
    /// <summary>
    /// Subitems are added in the order quantity, optional price, line total, optional seat, status;
    /// when a setting turns a column off it is left out rather than blanked, so the columns after
    /// it shift left.
    /// </summary>
    public class OrderDetailLvwItem : ListViewItem
    {
        #region Param

        /// <summary>
        /// These subitem objects are kept as fields and reused, because Refresh only clears the
        /// collection and re-adds them; a field that is not reassigned keeps its earlier text, as
        /// price does when UnitPrice is zero.
        /// </summary>
        private ListViewItem.ListViewSubItem qty = new ListViewItem.ListViewSubItem();
        private ListViewItem.ListViewSubItem price = new ListViewItem.ListViewSubItem();
        private ListViewItem.ListViewSubItem sum = new ListViewItem.ListViewSubItem();
        private ListViewItem.ListViewSubItem seat = new ListViewItem.ListViewSubItem();
        private ListViewItem.ListViewSubItem status = new ListViewItem.ListViewSubItem();

        private SalesOrderItem salesOrderItem = null;
        private SalesOrderItem _ShowItem = null;
        private string logo = string.Empty;
        #endregion Param

        #region public
        /// <summary>
        /// ShowItem must be non-null because Refresh reads its amounts before any check;
        /// salesOrderItem and its RelatedProduct are also read without null checks.
        /// </summary>
        public OrderDetailLvwItem(SalesOrderItem salesOrderItem, SalesOrderItem ShowItem, string Logo)
        {
            this.salesOrderItem = salesOrderItem;
            this._ShowItem = ShowItem;
            this.logo = Logo;
            
            this.Refresh();
        }
        
        public SalesOrderItem SalesOrderItem
        {
            get { return salesOrderItem; }
            set { salesOrderItem = value; }
        }
        #endregion public

        #region Methods

        public void Refresh()
        {
            
            this.SubItems.Clear();

            // dismount is the sum of discount and promotion on the shown item, and it is used only
            // when item discounts are hidden, to net the line total.
            decimal dismount= this._ShowItem.DiscountAmount + this._ShowItem.PromotionAmount;

            // Copies up to three leading digits of logo into ll and strips them from logo, so
            // "12AB" gives ll "12" and logo "AB"; a logo that starts with a non-digit leaves both
            // unchanged.
            int lll = 0;
            String ll = string.Empty;
            while (lll < 3 && lll < logo.Length)
            {
                if (Char.IsDigit(logo, lll))
                {
                    ll += logo[lll].ToString();
                }
                else
                {
                    break;
                }
                lll++;
            }
            logo = logo.Substring(ll.Length);

            try
            {
                // With the setting on (default true), product and package items with a non-empty
                // product number get it after the digit prefix padded to three characters, so "12"
                // and "A7" give "12 A7"; any exception leaves ll as it was.
                if (AppConfiguration.GetValue("FlagShowProductNumberOnOrderingScreen", true))
                {
                    if (this._ShowItem.RelatedProduct != null)
                    {
                        if ((this._ShowItem.Type == ProductType.Product || this._ShowItem.Type == ProductType.Package)
                            && this._ShowItem.RelatedProduct.ProductNumber.Length > 0)
                        {
                            ll = ll.PadRight(3, ' ') + this._ShowItem.RelatedProduct.ProductNumber;
                        }
                    }
                }
            }
            catch { }

            
            try
            {
                // Appends the price unit in brackets when the product has more than one price
                // type; a failure while building ProductPrice is swallowed and no unit is added.
                ProductPrice productPrice = new ProductPrice(this._ShowItem.RelatedProduct);

                if (productPrice.PriceTypeCount > 1)
                {
                    ll = ll + " [" + this._ShowItem.PriceUnit + "]";
                }
            }
            catch { }
            
            

            try
            {
                // Open items get the logo, a '#', a space and the name, and other items get the
                // logo followed directly by the name; ampersands are doubled only when there is no
                // related product or when an exception occurs.
                if (this._ShowItem.RelatedProduct != null)
                {
                    if (this._ShowItem.RelatedProduct.FlagOpenItem)
                    {
                        ll += String.Format("{0}# {1}",logo, this._ShowItem.ProductName);
                    }
                    else
                    {
                        ll = ll + logo + this._ShowItem.ProductName;
                    }
                }
                else
                {
                    ll = ll + logo + this._ShowItem.ProductName.Replace("&", "&&");
                }
            }
            catch
            {
                ll = ll + logo + this._ShowItem.ProductName.Replace("&", "&&");
            }
            this.Text =ll;

       
            string stu = string.Empty;
            
            
            // Status marks are set only when OrderStyle is above 1, checked in order: X for
            // deleted, H for hold, then kitchen state; in every other case the status column stays
            // empty.
            if (App.OrderStyle > 1)
            {
                if (this._ShowItem.FlagBeDeleted)
                    stu = "X";
                else if (this._ShowItem.Hold)
                    stu = "H";
                else if (this._ShowItem.FlagSentToKitchen)
                {
                    bool flag1 = false;
                    // With MobileEnabled on, an item sent to the kitchen shows a check mark if the
                    // main form's ItemConfirm table holds a row whose SalesOrderDetailID equals
                    // this item's GUID, and K otherwise.
                    if (AppConfiguration.GetValue("MobileEnabled",false))
                    {
                        if (BELVANIA.Program.FrmMain != null && BELVANIA.Program.FrmMain.ItemConfirm != null && BELVANIA.Program.FrmMain.ItemConfirm.Rows.Count > 0)
                        {
                            System.Data.DataRow[] dd = BELVANIA.Program.FrmMain.ItemConfirm.Select(string.Format("SalesOrderDetailID='{0}'", this._ShowItem.GUID));
                            if (dd.Length > 0)
                            {
                                flag1=true;
                            }

                        }
                    }

                    if (flag1)
                    {
                        stu = "√";
                    }
                    else
                    {
                        stu = "K";
                    }

                }   
            }
            // For product type code 5, when the WeightRecognitionCount setting is above zero and
            // the item has no recognition count, a positive quantity shows with its unit and zero
            // or less shows dashes; every other case shows the bare quantity.
            if (salesOrderItem.RelatedProduct.ProductTypeCodeID == 5)
            {
                if (AppConfiguration.GetValue("WeightRecognitionCount", 1) > 0)
                {
                    if (salesOrderItem.WeightRecognitionCount == 0)
                    {
                        if (salesOrderItem.Quantity > 0)
                            qty.Text = String.Format("{0}{1}", salesOrderItem.Quantity, salesOrderItem.ProductUnit);
                        else
                            qty.Text = "---";
                    }
                    else
                    {
                        qty.Text = String.Format("{0}", salesOrderItem.Quantity);
                    }
                }
                else
                {
                    qty.Text = String.Format("{0}", salesOrderItem.Quantity);
                }
            }
            else if (salesOrderItem.RelatedProduct.ProductTypeCodeID == 7)
            {
                // Type 7 shows the quantity divided by 60 and rounded to one decimal place, so 120
                // shows 2.
                qty.Text = Math.Round((salesOrderItem.Quantity) / 60, 1).ToString();
            }
            else
            {
                // Other types show QuantityForShow only for positive quantities, and a single
                // space otherwise.
                qty.Text = salesOrderItem.Quantity > 0 ? salesOrderItem.QuantityForShow : " ";
            }

            if (salesOrderItem.UnitPrice != 0)
            {
                price.Text = System.Convert.ToDouble(salesOrderItem.UnitPrice).ToString();
            }

            // With item discounts shown (default), the total is the gross SalesAmount; otherwise
            // dismount is subtracted, so 20 with discount 2 and promotion 1 shows 17.
            if (AppConfiguration.GetValue("FlagShowItemDiscount", true))
            {
                sum.Text = System.Convert.ToDouble(this._ShowItem.SalesAmount).ToString();
            }
            else
            {
                sum.Text = System.Convert.ToDouble(this._ShowItem.SalesAmount - dismount).ToString();
            }
            seat.Text = salesOrderItem.SeatNumber > 0 ? salesOrderItem.SeatNumber.ToString() : " ";
            status.Text = stu;


            this.SubItems.Add(qty);

            if (AppConfiguration.GetValue("FlagShowProductPrice", true))
            {
                this.SubItems.Add(price);
            }
            this.SubItems.Add(sum);
            if (AppConfiguration.GetValue("FlagShowSeatNumber", true))
            {
                this.SubItems.Add(seat);
            }
            this.SubItems.Add(status);
            
            this.Text = ll;

            // The new font is derived from the current one with only Strikeout set.
            if (this._ShowItem.FlagDeletion|| this._ShowItem.FlagBeDeleted)
                Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Strikeout);
            
            this.SetColor();
        }
        
        /// <summary>
        /// Chooses one colour by priority: hold red, to-go blue, modifier dark slate blue, options
        /// or a comment cornflower blue, open item deep pink. When none of these apply ForeColor is
        /// left as it was, and Comment must be non-null for the check to run.
        /// </summary>
        private void SetColor()
        {


            if (salesOrderItem.Hold)
                this.ForeColor = System.Drawing.Color.Red;
            else if(salesOrderItem.FlagToGo)
                this.ForeColor = System.Drawing.Color.Blue;
            else if (salesOrderItem.FlagIsModifier)
                this.ForeColor = System.Drawing.Color.DarkSlateBlue;
            else if (salesOrderItem.IsWithOption || salesOrderItem.Comment.Length > 0)
                this.ForeColor = System.Drawing.Color.CornflowerBlue;
            else if (salesOrderItem.RelatedProduct != null&& salesOrderItem.RelatedProduct.FlagOpenItem)
            {
                this.ForeColor = System.Drawing.Color.DeepPink;
            }
  
        }

        #endregion Methods
    }
}
