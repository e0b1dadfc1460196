/*
 * Shows one category's products on a grid of buttons, pages through them, and adds a clicked
 * product to the current sales order. LoadProductList fetches the products and their ProductButton
 * layout, caching both by category Id, and then bindProductToButton fills buttonList for the
 * current page. The paging buttons change currentProductPageIndex, and the Regular/A.Y.C.E buttons
 * change showid; both then rebind. productButton_Click reads the Product kept in a button's Tag
 * and either marks it sold out or orders it through App.AppPos, then redraws the order in the
 * hosting POSForm. ShowQty labels are paired with buttonList by index to show quantities.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELVANIA.Business;
using BELVANIA.Forms.POS;
using BELVANIA.Properties;

namespace BELVANIA.Forms.Controls
{
    public partial class PanelButtonList : UserControl
    {
        /// <summary>
        /// The order that products are added to. It is passed by ref to OrderProduct, so that call
        /// may replace the object this field refers to.
        /// </summary>
        SalesOrder CurrentSalesOrder = null;

        Button selectedButton = null;

        /// <summary>
        /// The product slots of the grid. ShowQty must hold a label at every index used here,
        /// because both lists are read with the same i.
        /// </summary>
        List<Button> buttonList = new List<Button>();

        List<ProductButton> ProductButtons = new List<ProductButton>();

        ProductCategory currentProductCategory = null;
        List<Product> productList = null;
        Product selectedProduct = null;

        /// <summary>
        /// Product Ids the custom layout may show. Any slot whose ProductID is not in this list
        /// stays Lavender and blank.
        /// </summary>
        List<int> showid = new List<int>();

        /// <summary>
        /// Quantities per product Id from the last ShowQuantityOnButton call, kept so that each
        /// rebind can show them again.
        /// </summary>
        Dictionary<int, decimal> _ProductCount = new Dictionary<int, decimal>();
        List<Label> ShowQty = new List<Label>();
        List<int> SoldOut = new List<int>();

        int currentProductPageIndex = 0;
        int productPageCount = 1;

        #region Product Button list button click

        public PanelButtonList(ref SalesOrder _CurrentSalesOrder)
        {
            CurrentSalesOrder = _CurrentSalesOrder;
            InitializeComponent();
            // Lets the control take a transparent BackColor, so the parent form shows through
            // behind the buttons.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);
            this.BackColor = Color.Transparent;


            // Both arrows stay off until LoadProductList has worked out how many pages there are.
            btnPageUp.Enabled = false;
            btnPageDown.Enabled = false;

            // At a table service table, the two filter buttons appear only for an AYCE table, and
            // they stay disabled until products are loaded. Take-out, over-counter and delivery
            // hide them. Any other mode keeps the designer's settings.
            switch (App.OrderDispatchMode)
            {
                case DispatchMode.TableService:
                    btnGeneral.Visible = App.CurrentTable.IsAyce;
                    btnAyce.Visible = App.CurrentTable.IsAyce;
                    btnGeneral.Enabled = false;
                    btnAyce.Enabled = false;
                    break;
                case DispatchMode.TakeOut:
                case DispatchMode.OverCounter:
                case DispatchMode.Delivery:
                    btnGeneral.Visible = false;
                    btnAyce.Visible = false;
                    break;
            }

        }

        private void ProductPanel_Load(object sender, EventArgs e)
        {
            fillButtonList();
            
            App.DecorateButton(this.btnPageUp, 1);
            App.DecorateButton(this.btnPageDown, 1);
        }

        #endregion

        /// <summary>
        /// Display the products of the given category
        /// </summary>
        /// <param name="category"></param>
        public void LoadProductList(ProductCategory category)
        {
            try
            {
                // A new category always opens on its first page.
                currentProductPageIndex = 0;
                currentProductCategory = category;

                //load product
                string getString = string.Format("Product.{0}", currentProductCategory.Id);
                // The value is read before the key is checked. If the key exists but holds null,
                // productList keeps whatever the previous category left in it.
                object value = Cache.Get(getString);
                if (!Cache.ContainsKey(getString))
                {
                    // On a cache miss the products come from GetProductsForPOSByCategory and are
                    // stored under "Product.{Id}". Later loads of the same category reuse that
                    // list.
                    productList = new Product().GetProductsForPOSByCategory(currentProductCategory);
                    Cache.Set(getString, productList);
                }
                else
                {
                    if (value != null)
                    {
                        productList = (List<Product>)value;
                    }
                }

                //load product button
                getString = string.Format("ProductButton.{0}", currentProductCategory.Id);
                value = Cache.Get(getString);
                if (!Cache.ContainsKey(getString))
                {
                    // Same caching pattern as for the products, under "ProductButton.{Id}". These
                    // entries give the custom layout's slot positions.
                    ProductButtons = ProductButton.GetProductButtonsByCategory(currentProductCategory.Id);
                    Cache.Set(getString, ProductButtons);
                }
                else
                {
                    if (value != null)
                    {
                        ProductButtons = (List<ProductButton>)value;
                    }
                }
                // The sold-out Ids are fetched again on every load and are not cached, so status
                // changes made elsewhere show up.
                SoldOut = new Product().GetSlodOut();
                // Every product of the category is added to showid, so that before any filter is
                // chosen the custom layout can show them all.
                for (int i = 0; i < productList.Count; i++)
                {
                    showid.Add(productList[i].Id);
                }
                bindProductToButton();
                // The filter buttons are usable only when the category has products. Their
                // highlight colour is cleared so that neither filter looks chosen.
                if(productList.Count>0)
                {
                    btnGeneral.Enabled = true;
                    btnAyce.Enabled = true;
                    btnAyce.BackColor = Color.Empty;
                    btnGeneral.BackColor = Color.Empty;
                }
                else
                {
                    btnGeneral.Enabled = false;
                    btnAyce.Enabled = false;                     
                }
                setPageUpDownButtonStatus();
            }
            catch (Exception ex)
            {
                // Any failure here, such as a null category or duplicate ProductButton Ids, ends
                // the load and is shown in a message box.
                MessageBox.Show(ex.Message, Language.Get("Error", Resources.Error), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ShowQuantityOnButton(Dictionary<int, decimal> ProductCount)
        {
            // The counts are stored before drawing, so bindProductToButton can show them again
            // after a page change.
            _ProductCount = ProductCount;
            ShowQuantityOnButton();
        }

        /// <summary>
        /// Product count display
        /// </summary>
        private void ShowQuantityOnButton()
        {
            // Counts are drawn only when App.FlagShowProductCount is on. When it is off, the
            // labels hidden during binding stay hidden.
            if (!App.FlagShowProductCount) return;
                          
            for (int i = 0; i < buttonList.Count; i++)
            {
                // Blank slots have no Tag, so their labels are left as the rebind set them, which
                // is hidden.
                if (buttonList[i].Tag != null)
                {
                    Product p = (Product)buttonList[i].Tag;
                    if (_ProductCount.ContainsKey(p.Id))
                    {
                        // A product with an entry gets its label set to the count. For example, an
                        // entry of 2 for the product's Id makes the label read "2".
                        this.ShowQty[i].Text = _ProductCount[p.Id].ToString();
                        this.ShowQty[i].Visible = true;
                    }
                    else
                    {
                        this.ShowQty[i].Visible = false;
                    }                        

                }
            }
        }

        private void fillButtonList()
        {
        }

        /// <summary>
        /// Custom Product Layout
        /// Display the products of the current page on the buttons
        /// </summary>
        private void bindProductToButton()
        {
            // Nothing is bound before LoadProductList has set a category.
            if (currentProductCategory == null) return;

            for (int i = 0; i < buttonList.Count; i++)
            {
                // Every slot is cleared and its count label hidden first, so nothing from the
                // previous page remains.
                cleanButton(buttonList[i]);
                this.ShowQty[i].Visible = false;
            }
            
            int startProductId = 0;
            int maxProductId = 0;
            Dictionary<int, ProductButton> Dic = new Dictionary<int, ProductButton>();
            foreach (ProductButton item in ProductButtons)
            {
                // Dic.Add throws if two ProductButtons share an Id. maxProductId ends as the
                // highest slot Id, which sets the page count.
                Dic.Add(item.Id, item);
                if (item.Id > maxProductId) maxProductId = item.Id;
            }
            // In the custom layout, page count comes from the highest ProductButton Id, not from how
            // many products there are. For example, a highest Id of 25 with 12 buttons gives
            // ceil(25/12) = 3 pages. The default layout counts the products instead.
            productPageCount = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(App.Config_CustomProductLayout ? maxProductId : productList.Count) / buttonList.Count));
            if (App.Config_CustomProductLayout)
            {
                for (int i = 0; i < buttonList.Count; i++)
                {
                    // In the custom layout a ProductButton's Id is its 1-based position across all
                    // pages. With 12 buttons, page index 1 and i = 0, the slot looks up Id 13.
                    startProductId = (currentProductPageIndex * buttonList.Count) + i + 1;
                    ProductButton pb = null;
                    if (Dic.ContainsKey(startProductId))
                    {
                        pb = Dic[startProductId];
                    }
                    try
                    {
                        // Lavender marks a slot that has no ProductButton, or whose product is
                        // filtered out by showid.
                        buttonList[i].BackColor = Color.FromName("Lavender");
                        if (pb != null)
                        {
                            //if product has been Voided,Behind the show
                            if (showid.Contains(pb.ProductID))
                            {
                                buttonList[i].BackColor = pb.BackColor;

                                Product PT = pb.RelatedProduct;
                                if (PT != null)
                                {
                                    // Only active products that are not modifiers get text and a
                                    // Tag. Other slots keep the layout colour but stay blank, so
                                    // clicks on them are ignored.
                                    if (PT.FlagActiveProduct && PT.FlagModifier == false)
                                    {
                                        // "&" is doubled because a single "&" in Button.Text marks
                                        // a mnemonic and is not drawn.
                                        buttonList[i].Text = PT.Name.Replace("&", "&&");
                                        buttonList[i].Tag = PT;
                                        App.SetSoldOut(buttonList[i], SoldOut, pb.RelatedProduct);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Utility.WriteErrorLog(string.Format("product button {0} set error,ERRORS:{1},", pb.ProductID, ex.Message), "bindProductToButton");
                    }
                }
            }
            else
            {
                // The default layout takes products in list order. With 12 buttons, page index 2
                // and i = 5, it binds product 29. The loop stops at the end of the list, so later
                // slots stay blank.
                for (int i = 0; i < buttonList.Count && currentProductPageIndex * buttonList.Count + i < productList.Count; i++)
                {
                    int pdtIndex = currentProductPageIndex * buttonList.Count + i;
                    productList[pdtIndex].BindToButton(buttonList[i]);
                    App.SetSoldOut(buttonList[i], SoldOut, productList[pdtIndex]);
                }
            }
            ShowQuantityOnButton();
        }

        private void cleanButton(Button btn)
        {
            // Each slot starts blank, untagged and enabled. The empty Text is what
            // productButton_Click checks to ignore blank slots.
            btn.Tag = null;
            btn.Text = string.Empty;
            btn.BackColor = new Product().OriginalBackColor;
            btn.Enabled = true;
        }

        private Product buttonIsSelected(Button btn)
        {
            // Only the default layout highlights the clicked button. The new button is coloured
            // first, and then the previous selection is restored to the normal colour.
            if (!App.Config_CustomProductLayout)
            {
                btn.BackColor = new Product().IsSelectedBackColor;

                if (selectedButton != null) selectedButton.BackColor = new Product().OriginalBackColor;
            }
            selectedButton = btn;
            // A button without a Product in its Tag gives null.
            return btn.Tag as Product;
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            // Focus moves to the first product slot so that the arrow button does not keep it.
            btnProduct1.Focus();
            if (currentProductPageIndex > 0)
            {
                currentProductPageIndex--;
                bindProductToButton();

                setPageUpDownButtonStatus();
            }
            // After moving up there is always a later page, so page down is turned back on.
            btnPageDown.Enabled = true;
        }

        private void btnPageDown_Click(object sender, EventArgs e)
        {
            btnProduct1.Focus();
            // productPageCount - 1 is the last valid index. For example, with 3 pages the index
            // stops at 2.
            if (currentProductPageIndex < productPageCount - 1)
            {
                currentProductPageIndex++;
                bindProductToButton();

                setPageUpDownButtonStatus();
            }
            btnPageUp.Enabled = true;
        }

        private void setPageUpDownButtonStatus()
        {
            // With one page or none, both arrows are off. Otherwise each arrow is enabled only
            // when there is a page in its direction.
            if (productPageCount > 1)
            {
                if (currentProductPageIndex == 0)
                {
                    //First page
                    btnPageUp.Enabled = false;
                }
                else
                {
                    btnPageUp.Enabled = true;
                }

                if (currentProductPageIndex >= productPageCount - 1)
                {
                    //Last page
                    btnPageDown.Enabled = false;
                }
                else
                {
                    btnPageDown.Enabled = true;
                }
            }
            else
            {
                btnPageUp.Enabled = false;
                btnPageDown.Enabled = false;
            }

        }



        private void productButton_Click(object sender, EventArgs e)
        {
            Button thisButton = sender as Button;
            // Blank slots have empty Text and are ignored.
            if (thisButton.Text != string.Empty)
            {
                selectedProduct = buttonIsSelected(thisButton);
                if (selectedProduct != null)
                {
                    #region Drive through marked sold out
                    // In SoldOut mode a click records the product as sold out for the current
                    // user, reloads the sold-out Ids and redraws the page. Nothing is ordered.
                    if (App.OrderDispatchMode == DispatchMode.SoldOut)
                    {
                        App.AppPos.SetSoldOut(selectedProduct, App.CurrentUser.Id);
                        SoldOut = new Product().GetSlodOut();
                        bindProductToButton();
                        return;
                    }
                    #endregion
                    //check if is shortcut                    
                    if (selectedProduct.FlagIsShortcut)
                    {
                        // A shortcut maps product Ids to quantities. Each product is loaded by Id
                        // and ordered with its own quantity.
                        Dictionary<int, int> dictionary = selectedProduct.GetShortcut();
                        foreach (int productid in dictionary.Keys)
                        {
                            Product p = new Product().Get(productid);
                            SetProduct(p, dictionary[productid]);
                        }
                    }
                    else
                    {
                        SetProduct(selectedProduct);
                    }
                    ((POSForm)(TopLevelControl)).SalesOrderContainer.Display(CurrentSalesOrder);
                }
            }
        }

        

        private void SetProduct(Product PT)
        {
            // An open item first asks for its details in FrmOpenProduct. Only an OK result orders
            // the product the dialog returns, at quantity one. Cancel orders nothing.
            if (PT.FlagOpenItem)
            {
                using (FrmOpenProduct ProductPrice = new FrmOpenProduct(PT))
                {
                    DialogResult r = ProductPrice.ShowDialog();
                    if (r == DialogResult.OK)
                    {
                        Product Newproduct = ProductPrice.NewProduct;

                        App.AppPos.OrderProduct(ref CurrentSalesOrder, Newproduct, Decimal.One);
                    }
                }
            }
            else
            {
                // A normal product uses the OrderProduct overload that takes no quantity.
                App.AppPos.OrderProduct(ref CurrentSalesOrder, PT);
            }
        }


        /// <summary>
        /// The shortcut variant. Open items are still ordered at quantity one after the dialog,
        /// whatever Quantity asks; other products use Quantity.
        /// </summary>
        private void SetProduct(Product PT, decimal Quantity)
        {
            if (PT.FlagOpenItem)
            {
                using (FrmOpenProduct ProductPrice = new FrmOpenProduct(PT))
                {
                    DialogResult r = ProductPrice.ShowDialog();
                    if (r == DialogResult.OK)
                    {
                        Product Newproduct = ProductPrice.NewProduct;

                        App.AppPos.OrderProduct(ref CurrentSalesOrder, Newproduct, Decimal.One);
                    }
                }
            }
            else
            {
                App.AppPos.OrderProduct(ref CurrentSalesOrder, PT, Quantity);
            }
        }

       

        private void btnGeneral_Click(object sender, EventArgs e)
        {
            // The chosen filter's button is disabled and the other is shown green as the one to
            // switch to.
            btnGeneral.Enabled = false;
            btnAyce.Enabled = true;
            btnGeneral.BackColor = Color.Empty;
            btnAyce.BackColor = Color.Green;
            //如果没有数据返回
            if (productList == null || productList.Count < 1) return;
            // Only non-AYCE products are kept in showid. Only the custom layout reads showid, so
            // the default layout shows the same products either way.
            showid = (from p in productList where p.IsAyce == false select p.Id).ToList();
            bindProductToButton();
        }

        private void btnAyce_Click(object sender, EventArgs e)
        {
            btnGeneral.Enabled = true;
            btnAyce.Enabled = false;
            btnGeneral.BackColor = Color.Green;
            btnAyce.BackColor = Color.Empty;
            //如果没有数据返回
            if (productList == null || productList.Count < 1) return;
            // The AYCE filter keeps only products flagged IsAyce, and the page is then rebound.
            // currentProductPageIndex is not reset.
            showid = (from p in productList where p.IsAyce == true select p.Id).ToList();
            bindProductToButton();
        }
    }
}
