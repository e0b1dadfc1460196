/*
 * Shows the products related to one product as a page of coloured buttons and orders the product
 * the user touches. LoadProductList fills two parallel lists, builds the button grid once and
 * binds a page of products to it. bindProductToButton maps currentPageIndex onto the buttons and
 * enables the paging buttons. A click orders the product through App.AppPos.OrderProduct on the
 * panel's own CurrentSalesOrder. The host must call RefreshOrder whenever it swaps orders, because
 * the panel keeps its own reference to the order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms.Controls
{
    /// <summary>
    /// The related-product pane that takes the category pane's place after a product with related products
    /// (Product.FlagShowRelatedProduct) is ordered: it pages through that product's RelatedProductGroupDetails
    /// (in their SortOrder, with their colour), orders the touched product into the order and raises
    /// ProductClick with sender new object[] { order, product }, as the product panels do. Back hides it and
    /// shows the category pane again.
    /// </summary>
    public partial class RelatedProductPanel : UserControl
    {
        private SalesOrder CurrentSalesOrder = null;
        /// <summary>
        /// productList and colorList are parallel lists: an index in one always names the same
        /// entry in the other.
        /// </summary>
        private List<Product> productList = new List<Product>();
        private List<Color> colorList = new List<Color>();
        private List<Button> buttonList = new List<Button>();
        /// <summary>
        /// Ids of sold-out products, reloaded on every LoadProductList call.
        /// </summary>
        private List<int> SoldOut = new List<int>();
        private int currentPageIndex = 0;
        /// <summary>
        /// Stops a second touch from starting another order while one is in progress or while
        /// FrmOpenProduct is open.
        /// </summary>
        private bool IsOrdering = false;

        public event EventHandler ProductClick;

        /// <summary>
        /// The ref parameter only copies the caller's reference at construction, so later
        /// reassignments by the caller are not seen here.
        /// </summary>
        public RelatedProductPanel(ref SalesOrder _CurrentSalesOrder)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            // The panel starts hidden; LoadProductList shows it.
            Visible = false;
        }

        public void RefreshOrder(SalesOrder _CurrentSalesOrder)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
        }

        /// <summary>
        /// Shows the products related to the product just ordered, from the first page.
        /// </summary>
        public void LoadProductList(Product product)
        {
            productList.Clear();
            colorList.Clear();
            if (product != null)
            {
                DataTable rows = new Product().GetRelatedProductGroups(product.Id);
                Product ptmp = new Product();
                foreach (DataRow row in rows.Rows)
                {
                    Product related = ptmp.Get(Convert.ToInt32(row["ProductID"]));
                    // Missing or inactive products are skipped before either list is appended, so
                    // the two lists stay aligned.
                    if (related == null || !related.FlagActiveProduct) continue;
                    string color = Convert.ToString(row["Color"]);
                    productList.Add(related);
                    // A colour code of one character or none falls back to Lavender.
                    colorList.Add(color.Length > 1 ? Utility.GetColorFromCode(color) : Color.FromName("Lavender"));
                }
            }
            // A null result becomes an empty list, so later Contains calls need no null check.
            SoldOut = new Product().GetSlodOut() ?? new List<int>();
            currentPageIndex = 0;
            // fillButtonList must run before binding: bindProductToButton returns without doing
            // anything while no buttons exist.
            fillButtonList();
            bindProductToButton();
            Visible = true;
            // Puts this pane above its sibling panes in the parent.
            BringToFront();
        }

        /// <summary>
        /// Redraws the captions, e.g. after the menu language changed.
        /// </summary>
        public void bindProductToButtonForLanguage()
        {
            bindProductToButton();
        }

        private void fillButtonList()
        {
            // The grid is built only once, so configuration changes made later do not resize it.
            if (buttonList.Count > 0) return;
            int rows = AppConfiguration.GetValue("OrderingScreenCategoryMenuRows", 3);
            int cols = AppConfiguration.GetValue("OrderingScreenCategoryMenuCols", 8);
            float size = AppConfiguration.GetValue("OrderingScreenProductFontSize", 15);
            int gap = 2;
            // With the defaults of 8 columns and 3 rows: 529 / 8 − 2 = 64 wide and 245 / 3 − 2 =
            // 79 high. Column 1 then starts at x = 1 × 66 + 2 = 68.
            int width = pnlBtns.Width / cols - gap;
            int height = pnlBtns.Height / rows - gap;
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    Button b = new Button();
                    b.Size = new Size(width, height);
                    b.Location = new Point(j * (width + gap) + gap, i * (height + gap) + gap);
                    b.Font = new Font(this.Font.FontFamily, size);
                    b.Click += new EventHandler(productButton_Click);
                    pnlBtns.Controls.Add(b);
                    App.DecorateButton(b);
                    buttonList.Add(b);
                }
            }
        }

        private void bindProductToButton()
        {
            if (buttonList.Count == 0) return;
            int pageSize = buttonList.Count;
            for (int i = 0; i < pageSize; i++)
            {
                int index = currentPageIndex * pageSize + i;
                Button b = buttonList[i];
                if (index < productList.Count)
                {
                    // The caption is fetched on every bind, which is why
                    // bindProductToButtonForLanguage can simply rebind.
                    b.Text = new BELVANIA.POS.Commom().GetProductName(productList[index]);
                    b.Tag = productList[index];
                    b.BackColor = colorList[index];
                    b.Visible = true;
                    App.SetSoldOut(b, SoldOut, productList[index]);
                }
                else
                {
                    b.Text = string.Empty;
                    b.Tag = null;
                    b.Visible = false;
                }
            }
            btnPageUp.Enabled = currentPageIndex > 0;
            // With 24 buttons and 30 products, page 0 enables this button (24 < 30) and page 1
            // disables it (48 < 30 is false).
            btnPageDown.Enabled = (currentPageIndex + 1) * pageSize < productList.Count;
        }

        private void productButton_Click(object sender, EventArgs e)
        {
            if (IsOrdering) return;
            Product product = ((Button)sender).Tag as Product;
            if (product == null) return;
            // A sold-out product is refused with a message and never ordered.
            if (SoldOut.Contains(product.Id))
            {
                App.POSInfo(product.Name + " 已沽清了！");
                return;
            }
            IsOrdering = true;
            try
            {
                bool ordered;
                // An open item goes through FrmOpenProduct first. Only OK orders frm.NewProduct,
                // with quantity 1; cancelling leaves ordered false.
                if (product.FlagOpenItem)
                {
                    ordered = false;
                    BELVANIA.Forms.POS.FrmOpenProduct frm = new BELVANIA.Forms.POS.FrmOpenProduct(product);
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        ordered = App.AppPos.OrderProduct(ref CurrentSalesOrder, frm.NewProduct, 1);
                    }
                    frm.Dispose();
                }
                else if (App.POS.QuantityDefault > 0)
                {
                    // A positive QuantityDefault sets the quantity; otherwise the OrderProduct
                    // overload without a quantity is used.
                    ordered = App.AppPos.OrderProduct(ref CurrentSalesOrder, product, App.POS.QuantityDefault);
                }
                else
                {
                    ordered = App.AppPos.OrderProduct(ref CurrentSalesOrder, product);
                }
                if (ordered && ProductClick != null)
                {
                    // The sender is the order as it stands after OrderProduct, which may have
                    // reassigned the ref field, together with the product. Handlers must cast
                    // sender to object[].
                    ProductClick(new object[] { CurrentSalesOrder, product }, e);
                }
            }
            catch (Exception ex)
            {
                // Failures are only logged, and no ProductClick is raised for them.
                Utility.WriteErrorLog(ex.Message, "RelatedProductPanel.productButton_Click");
            }
            // Sits after the catch, so the guard is cleared both after a normal return and after
            // an exception caught above.
            IsOrdering = false;
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // Clamps at page 0.
            if (currentPageIndex > 0) currentPageIndex--;
            bindProductToButton();
        }

        private void btnPageDown_Click(object sender, EventArgs e)
        {
            currentPageIndex++;
            bindProductToButton();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            Visible = false;
            if (Parent != null)
            {
                // Shows every sibling control in the parent, not only the category pane.
                foreach (Control c in Parent.Controls)
                {
                    if (c != this) c.Visible = true;
                }
            }
        }
    }
}
