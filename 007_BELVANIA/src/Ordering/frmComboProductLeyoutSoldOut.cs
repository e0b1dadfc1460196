/*
 * Load creates one button per combo selection group and a fixed 5 by 5 page of item buttons.
 * ShowItems then highlights the current group and refills the item page from that group's
 * products. Group clicks change _CurComboSelectionIndex and go back to page 0, and paging shifts
 * pageIndex. Both feed the same ShowItems repaint. An item click saves the product's sold-out
 * state, reloads the SoldOut id list, logs the result and repaints. The fresh list is what both
 * the log text and the button marks are based on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    /// <summary>
    /// Sets or clears sold-out on the parts of a combo: the combo's selection groups along the top, the
    /// chosen group's products below, sold-out ones marked; touching a product toggles its sold-out state on
    /// every terminal (App.AppPos.SaveSoldOut) and logs it, as the product panels do in sold-out mode.
    /// </summary>
    public partial class frmComboProductLeyoutSoldOut : Form
    {
        private Product _ComboProduct = null;
        private int _CurComboSelectionIndex = 0;
        /// <summary>
        /// Product ids currently sold out; reloaded after every change rather than edited in place.
        /// </summary>
        private List<int> SoldOut = new List<int>();
        private List<Button> groupButtons = new List<Button>();
        private List<Button> itemButtons = new List<Button>();
        /// <summary>
        /// Zero-based page within the current group; shared by all groups and reset when the group
        /// changes.
        /// </summary>
        private int pageIndex = 0;

        public frmComboProductLeyoutSoldOut(Product ComboProduct, int CurComboSelectionIndex)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            _ComboProduct = ComboProduct;
            _CurComboSelectionIndex = CurComboSelectionIndex;
            lblTitle.Text = ComboProduct.Name;
        }

        private void frmComboProductLeyoutSoldOut_Load(object sender, EventArgs e)
        {
            SoldOut = new Product().GetSlodOut() ?? new List<int>();
            List<ComboSelection> groups = _ComboProduct.ComboSelections;
            // On the 676-wide panel, 3 groups give 676/3 - 4 = 221, which is capped at 150, and 8
            // groups give 84 - 4 = 80. With no groups the width is 0 and the loop adds nothing.
            int width = groups.Count > 0 ? Math.Min(150, pnlGroups.Width / groups.Count - 4) : 0;
            for (int i = 0; i < groups.Count; i++)
            {
                Button b = new Button();
                b.Size = new Size(width, pnlGroups.Height - 4);
                b.Location = new Point(i * (width + 4), 0);
                b.Font = new Font(this.Font.FontFamily, 12, FontStyle.Bold);
                b.Text = groups[i].SelectionName;
                b.Tag = i;
                b.Click += new EventHandler(groupButton_Click);
                App.DecorateButton(b);
                pnlGroups.Controls.Add(b);
                groupButtons.Add(b);
            }
            int cols = 5, rows = 5, gap = 4;
            // Each item cell is 676/5 - 4 = 131 wide and 400/5 - 4 = 76 high.
            int w = pnlItems.Width / cols - gap, h = pnlItems.Height / rows - gap;
            for (int i = 0; i < cols * rows; i++)
            {
                Button b = new Button();
                b.Size = new Size(w, h);
                b.Location = new Point((i % cols) * (w + gap), (i / cols) * (h + gap));
                b.Font = new Font(this.Font.FontFamily, 12, FontStyle.Bold);
                b.Click += new EventHandler(itemButton_Click);
                App.DecorateButton(b);
                pnlItems.Controls.Add(b);
                itemButtons.Add(b);
            }
            // An incoming index outside the group list falls back to the first group, so ShowItems
            // can index ComboSelections directly.
            if (_CurComboSelectionIndex < 0 || _CurComboSelectionIndex >= groups.Count) _CurComboSelectionIndex = 0;
            ShowItems();
        }

        private void ShowItems()
        {
            for (int i = 0; i < groupButtons.Count; i++)
            {
                groupButtons[i].BackColor = i == _CurComboSelectionIndex ? Color.Yellow : Color.Lavender;
            }
            // With no group buttons the item list is empty, so every item button is hidden and
            // both paging buttons are disabled.
            List<Product> items = groupButtons.Count > 0 ? _ComboProduct.ComboSelections[_CurComboSelectionIndex].Items : new List<Product>();
            for (int i = 0; i < itemButtons.Count; i++)
            {
                int index = pageIndex * itemButtons.Count + i;
                Button b = itemButtons[i];
                b.Visible = index < items.Count;
                if (!b.Visible) continue;
                b.Tag = items[index];
                b.Text = new BELVANIA.POS.Commom().GetProductName(items[index]);
                // The color is reset on each repaint before App.SetSoldOut runs, so a reused
                // button starts from the default.
                b.BackColor = Color.Lavender;
                App.SetSoldOut(b, SoldOut, items[index]);
            }
            btnUp.Enabled = pageIndex > 0;
            btnDown.Enabled = (pageIndex + 1) * itemButtons.Count < items.Count;
        }

        private void groupButton_Click(object sender, EventArgs e)
        {
            // Tag holds the group's position, set when the group buttons were built.
            _CurComboSelectionIndex = (int)((Button)sender).Tag;
            // The new group may have fewer items, so a page kept from the old group could show
            // nothing.
            pageIndex = 0;
            ShowItems();
        }

        private void itemButton_Click(object sender, EventArgs e)
        {
            Product product = ((Button)sender).Tag as Product;
            if (product == null) return;
            App.AppPos.SaveSoldOut(product.Id, App.CurrentUser.Id);
            // The list is reloaded before logging, so the Contains check reports the state after
            // the save: "SetSoldOut." if the id is now listed, "ClearSoldOut." if not.
            SoldOut = new Product().GetSlodOut() ?? new List<int>();
            Utility.WriteLog(product.Name + " ID." + product.Id.ToString(), (SoldOut.Contains(product.Id) ? "SetSoldOut." : "ClearSoldOut.") + App.CurrentUser.FullName);
            ShowItems();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            pageIndex--;
            ShowItems();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            pageIndex++;
            ShowItems();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing always returns OK, because each change has already been saved when its item
            // was touched.
            DialogResult = DialogResult.OK;
        }
    }
}
