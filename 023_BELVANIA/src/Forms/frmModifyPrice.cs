/*
 * Bulk-edits up to three prices for each product in a list. Load builds one grid row per product,
 * showing the old prices in columns 1, 3 and 5, and stores the ProductPriceItem behind each price
 * in the Tag of the new-price cell beside it. tPrice holds an offset that OK adds to every
 * non-empty, nonzero old price in the visible rows. tKey hides rows whose name does not contain
 * the typed text. Save checks every filled new-price cell first, then writes each one through
 * ProductPriceItem.Update. The ismp flag keeps OK's own edits from being coloured as manual ones.
 */
#region using

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using BELVANIA.Business;
using BELVANIA.Data;

#endregion

namespace BELVANIA.Forms
{
    /// <summary>
    /// 批量修改商品显示价格
    /// </summary>
    public class frmModifyPrice : Form
    {
        #region Control Define
        private System.Windows.Forms.TextBox tPrice;
        private System.Windows.Forms.Label lblTypeName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnOldPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNewPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNewPrice2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice3;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNewPrice3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tKey;
        #endregion

        #region InitializeComponent
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModifyPrice));
            this.tPrice = new System.Windows.Forms.TextBox();
            this.lblTypeName = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOldPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNewPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrice2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNewPrice2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrice3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNewPrice3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnSave = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tKey = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // tPrice
            // 
            resources.ApplyResources(this.tPrice, "tPrice");
            this.tPrice.Name = "tPrice";
            this.tPrice.TextChanged += new System.EventHandler(this.txtTypeName_TextChanged);
            // 
            // lblTypeName
            // 
            resources.ApplyResources(this.lblTypeName, "lblTypeName");
            this.lblTypeName.Name = "lblTypeName";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgv, "dgv");
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.ColumnOldPrice,
            this.ColumnNewPrice,
            this.ColumnPrice2,
            this.ColumnNewPrice2,
            this.ColumnPrice3,
            this.ColumnNewPrice3});
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersVisible = false;
            // 
            // ColumnName
            // 
            resources.ApplyResources(this.ColumnName, "ColumnName");
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // ColumnOldPrice
            // 
            resources.ApplyResources(this.ColumnOldPrice, "ColumnOldPrice");
            this.ColumnOldPrice.Name = "ColumnOldPrice";
            this.ColumnOldPrice.ReadOnly = true;
            // 
            // ColumnNewPrice
            // 
            resources.ApplyResources(this.ColumnNewPrice, "ColumnNewPrice");
            this.ColumnNewPrice.Name = "ColumnNewPrice";
            // 
            // ColumnPrice2
            // 
            resources.ApplyResources(this.ColumnPrice2, "ColumnPrice2");
            this.ColumnPrice2.Name = "ColumnPrice2";
            this.ColumnPrice2.ReadOnly = true;
            // 
            // ColumnNewPrice2
            // 
            resources.ApplyResources(this.ColumnNewPrice2, "ColumnNewPrice2");
            this.ColumnNewPrice2.Name = "ColumnNewPrice2";
            // 
            // ColumnPrice3
            // 
            resources.ApplyResources(this.ColumnPrice3, "ColumnPrice3");
            this.ColumnPrice3.Name = "ColumnPrice3";
            this.ColumnPrice3.ReadOnly = true;
            // 
            // ColumnNewPrice3
            // 
            resources.ApplyResources(this.ColumnNewPrice3, "ColumnNewPrice3");
            this.ColumnNewPrice3.Name = "ColumnNewPrice3";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // tKey
            // 
            resources.ApplyResources(this.tKey, "tKey");
            this.tKey.Name = "tKey";
            this.tKey.TextChanged += new System.EventHandler(this.tKey_TextChanged);
            // 
            // frmModifyPrice
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tKey);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tPrice);
            this.Controls.Add(this.lblTypeName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmModifyPrice";
            this.Load += new System.EventHandler(this.frmModifyPrice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion

        #region Constructors
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Products to show, in grid-row order. The constructor replaces this empty list with the
        /// caller's list.
        /// </summary>
        private List<Product> _productList = new List<Product>();
        /// <summary>
        /// Set while OK writes cells, so dgv_CellValueChanged skips its manual-edit colour during a
        /// bulk fill.
        /// </summary>
        private bool ismp = false;
        /// <summary>
        /// Colours for each OK press in turn. cindex walks through them and starts again at 0 after
        /// the last one, so each batch of offset prices can be told apart.
        /// </summary>
        private Color[] Crs = { Color.Green, Color.Blue, Color.YellowGreen, Color.SpringGreen, Color.Silver, Color.Green, Color.Orange, Color.Blue, Color.YellowGreen, Color.SpringGreen, Color.Silver, Color.Green, Color.Orange, Color.Blue, Color.YellowGreen, Color.SpringGreen, Color.Silver};
        private int cindex = 0;
        public frmModifyPrice(List<Product> productList)
        {
            _productList = productList;
            InitializeComponent();
            Language.Set(this);
        }
        #endregion

        private void frmModifyPrice_Load(object sender, EventArgs e)
        {
            btnOK.Enabled = false;
            btnSave.Enabled = false;
            // n follows the index of the row just added, because Load adds the only rows, in list
            // order.
            int n = 0;
            foreach (Product p in _productList)
            {
                // Missing prices stay as empty strings, so a product with one price shows blank
                // second and third columns.
                string[] prcs = { "", "", "" };
                List<ProductPriceItem> ppis = new ProductPriceItem().GetProductPricesByProductForIC(p);
                for (int i = 0; i < ppis.Count; i++)
                {
                    prcs[i] = ((double)ppis[i].Price).ToString();
                }
                // The new-price columns 2, 4 and 6 start empty. Save skips them until OK or the
                // user fills them in.
                dgv.Rows.Add(p.Name, prcs[0], "", prcs[1], "", prcs[2], "");
                if (ppis.Count > 0)
                {
                    // Only cells that get a Tag are saved, so a price column with no
                    // ProductPriceItem behind it is never written.
                    dgv.Rows[n].Cells[2].Tag = ppis[0];
                }
                if (ppis.Count > 1)
                {
                    dgv.Rows[n].Cells[4].Tag = ppis[1];
                }
                if (ppis.Count > 2)
                {
                    dgv.Rows[n].Cells[6].Tag = ppis[2];
                }
                n++;
            }
            // Attached after the rows are added, so loading the grid does not colour any cells.
            dgv.CellValueChanged += new DataGridViewCellEventHandler(dgv_CellValueChanged);
        }

        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (ismp) { return; }
            // Marks a cell the user edited by hand in sky blue.
            dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.SkyBlue;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ismp = true;
            btnSave.Enabled = false;
            double pv = 0;
            if (Double.TryParse(tPrice.Text.Trim(), out pv))
            {
                if (!(cindex < Crs.Length))
                    cindex = 0;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Rows hidden by the tKey filter are left unchanged.
                    if (dgv.Rows[i].Visible)
                    {
                        // An empty or "0" old price is skipped, so its new-price cell keeps
                        // whatever it held. For example, an old price of 12.5 with an offset of -2
                        // gives 10.5.
                        if (dgv.Rows[i].Cells[1].Value.ToString().Length > 0&&dgv.Rows[i].Cells[1].Value.ToString()!="0")
                        {
                            dgv.Rows[i].Cells[2].Value = Convert.ToDouble(dgv.Rows[i].Cells[1].Value) + pv;
                            dgv.Rows[i].Cells[2].Style.BackColor = Crs[cindex];
                        }
                        if (dgv.Rows[i].Cells[3].Value.ToString().Length > 0 && dgv.Rows[i].Cells[3].Value.ToString() != "0")
                        {
                            dgv.Rows[i].Cells[4].Value = Convert.ToDouble(dgv.Rows[i].Cells[3].Value) + pv;
                            dgv.Rows[i].Cells[4].Style.BackColor = Crs[cindex];
                        }
                        if (dgv.Rows[i].Cells[5].Value.ToString().Length > 0 && dgv.Rows[i].Cells[5].Value.ToString() != "0")
                        {
                            dgv.Rows[i].Cells[6].Value = Convert.ToDouble(dgv.Rows[i].Cells[5].Value) + pv;
                            dgv.Rows[i].Cells[6].Style.BackColor = Crs[cindex];
                        }
                        dgv.ClearSelection();
                        // Moves the current cell to each updated row in turn, which leaves the
                        // grid scrolled to the last visible row.
                        dgv.CurrentCell = dgv.Rows[i].Cells[0];
                    }
                }
                btnSave.Enabled = true;
                ismp = false;
                // The next OK press uses the next colour.
                cindex++;
            }
        }

        private void txtTypeName_TextChanged(object sender, EventArgs e)
        {
            if (tPrice.Text.Trim().Length > 0)
            {
                decimal price = 0;
                // OK is enabled only while the offset text parses as a decimal. It is disabled
                // when the box is empty or holds anything else.
                if (Decimal.TryParse(tPrice.Text.Trim(), out price))
                {
                    btnOK.Enabled = true;
                }
                else { btnOK.Enabled = false; }
            }
            else { btnOK.Enabled = false; }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The first pass only validates, so no price is written if any cell is bad. The first
            // bad cell found is made visible and selected, even if the filter had hidden it, and
            // saving stops.
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // c takes the values 2, 4 and 6, the three new-price columns.
                for (int c = 2; c <= 6; c += 2)
                {
                    if (dgv.Rows[i].Cells[c].Tag == null || Convert.ToString(dgv.Rows[i].Cells[c].Value).Length == 0)
                        continue;
                    try
                    {
                        Convert.ToDecimal(dgv.Rows[i].Cells[c].Value);
                    }
                    catch (FormatException)
                    {
                        dgv.Rows[i].Visible = true;
                        dgv.CurrentCell = dgv.Rows[i].Cells[c];
                        return;
                    }
                }
            }
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Saving makes every row visible again, so the filter is dropped.
                dgv.Rows[i].Visible = true;
                ProductPriceItem ppi;
                if (dgv.Rows[i].Cells[2].Tag != null && Convert.ToString(dgv.Rows[i].Cells[2].Value).Length > 0)
                {
                    ppi = dgv.Rows[i].Cells[2].Tag as ProductPriceItem;
                    ppi.Price = Convert.ToDecimal(dgv.Rows[i].Cells[2].Value);
                    ppi.Update();
                    // Turns each saved cell red. DoEvents lets the grid repaint between updates,
                    // so progress shows cell by cell.
                    dgv.Rows[i].Cells[2].Style.BackColor = Color.Red;
                    Application.DoEvents();
                }
                if (dgv.Rows[i].Cells[4].Tag != null && Convert.ToString(dgv.Rows[i].Cells[4].Value).Length > 0)
                {
                    ppi = dgv.Rows[i].Cells[4].Tag as ProductPriceItem;
                    ppi.Price = Convert.ToDecimal(dgv.Rows[i].Cells[4].Value);
                    ppi.Update();
                    dgv.Rows[i].Cells[4].Style.BackColor = Color.Red;
                    Application.DoEvents();
                }
                if (dgv.Rows[i].Cells[6].Tag != null && Convert.ToString(dgv.Rows[i].Cells[6].Value).Length > 0)
                {
                    ppi = dgv.Rows[i].Cells[6].Tag as ProductPriceItem;
                    ppi.Price = Convert.ToDecimal(dgv.Rows[i].Cells[6].Value);
                    ppi.Update();
                    dgv.Rows[i].Cells[6].Style.BackColor = Color.Red;
                    Application.DoEvents();
                }

                dgv.ClearSelection();
                dgv.CurrentCell = dgv.Rows[i].Cells[0];
            }
        }

        private void tKey_TextChanged(object sender, EventArgs e)
        {
            string skey = tKey.Text.Trim();
            if (skey.Length > 0)
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // Shows a row when the search text appears anywhere in its product name, using
                    // the default string comparison, which is case-sensitive.
                    if (dgv.Rows[i].Cells[0].Value.ToString().IndexOf(skey) >= 0)
                    {
                        dgv.Rows[i].Visible = true;
                    }
                    else
                    {
                        dgv.Rows[i].Visible = false;
                    }
                }
            }
            else
            {
                // An empty or blank key shows every row again.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    dgv.Rows[i].Visible = true;
                }
            }
        }
    }

}
