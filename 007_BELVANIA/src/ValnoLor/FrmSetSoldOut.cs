/*
 * Shows the POS products in a grid with a sold-out column and toggles the mark on the chosen row.
 * The product list is read once at Load into _Products. ShowProducts rebuilds the grid from that
 * list each time, filtering by the search text and re-reading the sold-out ids. Both the search
 * box and the toggle button call it, so the marks follow the latest stored state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Business;

namespace BELVANIA.ValnoLor
{
    /// <summary>
    /// Sold-out products (management panel "soldout"): the POS products with their sold-out mark, found by
    /// name, number or pinyin; the button sets or clears the mark of the selected product through
    /// App.AppPos.SetSoldOut, which writes it on every terminal.
    /// </summary>
    public class FrmSetSoldOut : Form
    {
        private TextBox tSearch;
        private DataGridView dgv;
        private Panel pnlTop;
        private Panel pnlBottom;
        private Button btnSoldOut;
        private Button btnClose;
        /// <summary>
        /// Filled only at Load; searching and toggling never reload it, so the product set stays as
        /// it was when the form opened.
        /// </summary>
        private List<Product> _Products;

        public FrmSetSoldOut()
        {
            InitializeComponent();
            Language.Set(this);
        }

        private void FrmSetSoldOut_Load(object sender, EventArgs e)
        {
            _Products = Product.GetProductAllForPOSByCategory();
            ShowProducts();
        }

        private void ShowProducts()
        {
            dgv.Rows.Clear();
            if (_Products == null) return;
            // Read again on every rebuild, so a toggle shows in the column right after it.
            List<int> soldOut = new Product().GetSlodOut();
            string key = tSearch.Text.Trim().ToUpper();
            foreach (Product p in _Products)
            {
                // An empty key keeps every row. Otherwise a row stays if the upper-cased key
                // occurs in the upper-cased Name or ProductNumber, or in PinYin as stored; e.g.
                // key "ab" becomes "AB" and matches the name "Cab" through "CAB".
                if (key.Length > 0 && p.Name.ToUpper().IndexOf(key) < 0 && p.ProductNumber.ToUpper().IndexOf(key) < 0 && p.PinYin.IndexOf(key) < 0) continue;
                int i = dgv.Rows.Add(p.ProductNumber, p.Name, soldOut.Contains(p.Id) ? Language.Get("SoldOut", "Sold Out") : "");
                // Tag carries the Product so the button can hand it to SetSoldOut.
                dgv.Rows[i].Tag = p;
            }
        }

        private void tSearch_TextChanged(object sender, EventArgs e)
        {
            ShowProducts();
        }

        private void btnSoldOut_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow == null) return;
            // The position is saved because ShowProducts clears the grid; with the same list and
            // filter, the same index points at the same product again.
            int index = dgv.CurrentRow.Index;
            App.AppPos.SetSoldOut((Product)dgv.CurrentRow.Tag, App.CurrentUser.Id);
            ShowProducts();
            if (index < dgv.Rows.Count) dgv.CurrentCell = dgv.Rows[index].Cells[0];
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.pnlTop = new Panel();
            this.tSearch = new TextBox();
            this.dgv = new DataGridView();
            this.pnlBottom = new Panel();
            this.btnSoldOut = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            this.pnlTop.Controls.Add(this.tSearch);
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 50;
            this.pnlTop.Name = "pnlTop";
            this.tSearch.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold);
            this.tSearch.Location = new Point(12, 10);
            this.tSearch.Name = "tSearch";
            this.tSearch.Size = new Size(300, 29);
            this.tSearch.TextChanged += new EventHandler(this.tSearch_TextChanged);
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersVisible = false;
            this.dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv.Dock = DockStyle.Fill;
            this.dgv.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.dgv.Name = "dgv";
            this.dgv.RowTemplate.Height = 36;
            this.dgv.Columns.Add("ColumnNumber", "No.");
            this.dgv.Columns.Add("ColumnName", "Product");
            this.dgv.Columns.Add("ColumnSoldOut", "Sold Out");
            this.pnlBottom.Controls.Add(this.btnSoldOut);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 60;
            this.pnlBottom.Name = "pnlBottom";
            this.btnSoldOut.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnSoldOut.Location = new Point(12, 8);
            this.btnSoldOut.Name = "btnSoldOut";
            this.btnSoldOut.Size = new Size(160, 44);
            this.btnSoldOut.Text = "Sold Out / Resume";
            this.btnSoldOut.Click += new EventHandler(this.btnSoldOut_Click);
            this.btnClose.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.btnClose.Location = new Point(468, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(120, 44);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.ClientSize = new Size(600, 560);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "FrmSetSoldOut";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sold Out";
            this.Load += new EventHandler(this.FrmSetSoldOut_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
