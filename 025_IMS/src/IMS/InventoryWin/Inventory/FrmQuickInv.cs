/*
 * A Windows Forms window for quick stock entry by material category. On load it fills the category
 * grid; clicking a category reloads the product grid with that category's materials, and each
 * product row keeps its source DataRow in Tag. The user types a price and a purchase quantity, and
 * the save button writes one inventory transaction for each row whose quantity is nonzero and
 * whose price parses. The issave flag links the category click and the save button, deciding
 * whether switching categories first offers to save pending entries. Double-clicking a product
 * opens a detail dialog for that material.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELVANIA;

using System.Data;
using Utility.Entity;
using IMS.InventoryBusiness;
using IMS.InventoryEntity;


namespace IMS.InventoryWin.Inventory
{
    public class FrmQuickInv : Form
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The caller's constants replace the instance made by the field initializer, and
        /// _ClassName is set on them. The fixed Size applied after InitializeComponent overrides
        /// the designer's ClientSize.
        /// </summary>
        public FrmQuickInv(Utility.Entity.TableSystemConstants _systemConstants)
        {
            InitializeComponent();
            Size = new System.Drawing.Size(1024, 768); 
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "FrmQuickInv";

        }
        private void FrmQuickInv_Load(object sender, EventArgs e)
        {

            // The handlers are attached here rather than in the designer code, and the
            // double-click event is routed to a method named dgvProduct_CellClick.
            dgvCate.CellClick += new DataGridViewCellEventHandler(dgvCate_CellClick);
            dgvProduct.CellDoubleClick += new DataGridViewCellEventHandler(dgvProduct_CellClick);
            initCate();
        }
        private void initCate()
        {
            DataTable datatable = EntryMaterialData._RetrieveAllMaterialCategory(_systemConstants);
            DataRow[] datarows = datatable.Select();
            for (int i = 0; i < datarows.Length; i++)
            {
                dgvCate.Rows.Add(datarows[i]["EnglishName"]);
                // The grid starts empty and rows are added in order, so grid row i matches
                // datarows[i]. Tag holds the category ID that dgvCate_CellClick reads.
                dgvCate.Rows[i].Tag = datarows[i]["CodeMaterialCategoryID"];
                dgvCate.Rows[i].Height = 40;
            }
 
        }
        /// <summary>
        /// 入货单材料的双击事件
        /// </summary>
        private void dgvProduct_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is the column header; rows without a DataRow in Tag are ignored.
            if (e.RowIndex < 0) return;
            if (dgvProduct.Rows[e.RowIndex].Tag == null) return;
            // Any failure in the ID conversion or in the dialog is swallowed without a message.
            try
            {
                DataRow rw = dgvProduct.Rows[e.RowIndex].Tag as DataRow;
                int intMaterialDataID =System.Convert.ToInt32(rw["MaterialDataID"]);
                InventoryDetail abc = new InventoryDetail(_systemConstants,rw["MaterialDataName"].ToString(), intMaterialDataID);
               
                abc.ShowDialog();
            }
            catch
            {
 
            }  
        }
        private void dgvCate_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // issave is false unless the save button was pressed since the last category switch.
            // On the first click the product grid is empty, so checkChange returns at once.
            if (!issave)
            {
                checkChange();
            }
            issave = false;
            // A null Tag formats to an empty string; in that case the product grid is left as it
            // was.
            string str = string.Format("{0}", dgvCate.Rows[e.RowIndex].Tag);
            if (str.Length > 0)
            {
                dgvProduct.Rows.Clear();
                DataTable datatable = EntryMaterialData._RetrieveAllMaterialForAdjustmentByCategory(Convert.ToInt32(str), _systemConstants);
                DataRow[] datarows = datatable.Select();
                int iRowIndex = 0;
                foreach (DataRow row in datarows)
                {
                    string strPrice = string.Empty;
                    double dPrice = 0;
                    // A failed parse leaves 0, so a price that is zero, negative, DBNull or
                    // unparsable shows as blank. For example, "12.5" shows 12.5 and "0" shows
                    // nothing.
                    double.TryParse(string.Format("{0}", row["Price"]), out dPrice);
                    if (dPrice > 0) strPrice = dPrice.ToString();

                    string strQty = string.Empty;
                    double dQty = 0;
                    double.TryParse(string.Format("{0}", row["RecipeQuantity"]), out dQty);
                    if (dQty > 0) strQty = dQty.ToString();


                    // Columns in order are name, price, stock quantity (from RecipeQuantity), an
                    // empty purchase quantity, and unit.
                    dgvProduct.Rows.Add(row["MaterialDataName"], strPrice, strQty, "", row["RecipeUnitName"]);

                    // Only the editable price and purchase-quantity cells get the green selection
                    // color.
                    dgvProduct.Rows[iRowIndex].Cells[1].Style.SelectionBackColor = System.Drawing.Color.Green;
                    dgvProduct.Rows[iRowIndex].Cells[3].Style.SelectionBackColor = System.Drawing.Color.Green;
                    // The DataRow kept in Tag supplies MaterialDataID and RecipeUnitID to the
                    // double-click handler and to btnOK_Click.
                    dgvProduct.Rows[iRowIndex].Tag = row;
                    dgvProduct.Rows[iRowIndex].Height = 30;
                    iRowIndex++;
                }
            }

        }
        /// <summary>
        /// Prompts at each row that has a nonzero quantity and a parsable price. Yes saves every
        /// row through btnOK_Click and stops; No moves on, so the user may be asked again for a
        /// later row.
        /// </summary>
        private void checkChange()
        {
            if (dgvProduct.Rows.Count < 1) return;
            for (int i = 0; i < dgvProduct.Rows.Count; i++)
            {
                decimal price = 0;
                decimal qty = 0;
                // Quantity must be non-empty text that parses as a decimal and is not zero. "abc"
                // or "0" skips the row.
                if (dgvProduct.Rows[i].Cells[3].Value.ToString().Length > 0 && decimal.TryParse(dgvProduct.Rows[i].Cells[3].Value.ToString(), out qty))
                {
                    if (qty != 0)
                    {
                        if (dgvProduct.Rows[i].Cells[1].Value.ToString().Length > 0 && decimal.TryParse(dgvProduct.Rows[i].Cells[1].Value.ToString(), out price))
                        {
                            DialogResult dr = MessageBox.Show("录入了新材料，是否要保存？", "保存", MessageBoxButtons.YesNo);
                            if (dr == System.Windows.Forms.DialogResult.Yes)
                            {
                                btnOK_Click(null, null);
                                return;
                            }
                        }
                    }
                }
            }

        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Set before any checks, so pressing save even with nothing to save suppresses the
            // next switch prompt.
            issave = true;
            if (dgvProduct.Rows.Count < 1) return;
            for (int i = 0; i < dgvProduct.Rows.Count; i++)
            {
                DataRow orw = dgvProduct.Rows[i].Tag as DataRow;
                int MaterialID = Convert.ToInt32(orw["MaterialDataID"]);
                int CodeMaterialUnitID = Convert.ToInt32(orw["RecipeUnitID"]);

                decimal price = 0;
                decimal qty = 0;
                if (dgvProduct.Rows[i].Cells[3].Value.ToString().Length > 0 && decimal.TryParse(dgvProduct.Rows[i].Cells[3].Value.ToString(), out qty))
                {
                    if (qty != 0)
                    {
                        if (dgvProduct.Rows[i].Cells[1].Value.ToString().Length > 0 && decimal.TryParse(dgvProduct.Rows[i].Cells[1].Value.ToString(), out price))
                        {
                            Save(MaterialID, CodeMaterialUnitID, price, qty);
                            // Clearing the quantity stops a second press from saving the row
                            // again, and the red selection marks it as saved. DoEvents repaints
                            // the grid between saves.
                            dgvProduct.Rows[i].Cells[3].Value = "";
                            dgvProduct.Rows[i].Cells[3].Style.SelectionBackColor = System.Drawing.Color.Red;
                            System.Windows.Forms.Application.DoEvents();
                        }
                    }
                }
            }

        }
        private void Save(int MaterialID, int CodeMaterialUnitID, decimal Price, decimal Qty)
        {
            // A zero quantity writes nothing.
            if (Qty == 0) return;
            InventoryTransactionData trdata = new InventoryTransactionData();
            // If an assignment throws, such as a non-numeric login ID, a data-error message is
            // shown and nothing is saved.
            try
            {

                trdata.InventoryTransactionTypeID = 9;
                trdata.CodeMaterialUnitID = CodeMaterialUnitID;
                trdata.CountUnitTypeID = 3;
                trdata.MaterialID = MaterialID;
                trdata.Quantity = Qty;
                trdata.Price = Price;

                trdata.EventDateTime = DateTime.Now;

                // The "0" prefix turns an empty ID into 0; "15" becomes "015", which converts to
                // 15.
                trdata.UserID = Convert.ToInt32("0" + _systemConstants._LoginUserInfoID);
                trdata.Reason = "采购";
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(BELVANIA.Language.Get("DataError", "Data error!"));
                return;
            }
            // This call is outside the try, so failures while saving propagate to the caller.
            InventoryTransaction._SaveToInventoryTransaction(_systemConstants, trdata);

        }
        #region Component Designer generated code
        private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();
        /// <summary>
        /// Reset to false on every category click and set to true by the save button.
        /// </summary>
        private bool issave = false;
        private System.Windows.Forms.DataGridView dgvCate;
        private System.Windows.Forms.DataGridView dgvProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCateName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnProduct;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInvQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnInvUnit;
        private System.Windows.Forms.Button btnOK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.dgvCate = new System.Windows.Forms.DataGridView();
            this.ColumnCateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvProduct = new System.Windows.Forms.DataGridView();
            this.ColumnProduct = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInvQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnInvUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduct)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvCate
            // 
            this.dgvCate.AllowUserToAddRows = false;
            this.dgvCate.AllowUserToDeleteRows = false;
            this.dgvCate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgvCate.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCate.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnCateName});
            this.dgvCate.Location = new System.Drawing.Point(2, 2);
            this.dgvCate.Name = "dgvCate";
            this.dgvCate.RowHeadersVisible = false;
            this.dgvCate.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvCate.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCate.Size = new System.Drawing.Size(250, 348);
            this.dgvCate.TabIndex = 0;
            // 
            // ColumnCateName
            // 
            this.ColumnCateName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnCateName.HeaderText = "分类";
            this.ColumnCateName.Name = "ColumnCateName";
            this.ColumnCateName.ReadOnly = true;
            // 
            // dgvProduct
            // 
            this.dgvProduct.AllowUserToAddRows = false;
            this.dgvProduct.AllowUserToDeleteRows = false;
            this.dgvProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvProduct.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProduct.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnProduct,
            this.ColumnPrice,
            this.ColumnInvQty,
            this.ColumnQty,
            this.ColumnInvUnit});
            this.dgvProduct.Location = new System.Drawing.Point(252, 2);
            this.dgvProduct.Name = "dgvProduct";
            this.dgvProduct.RowHeadersVisible = false;
            this.dgvProduct.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvProduct.Size = new System.Drawing.Size(699, 348);
            this.dgvProduct.TabIndex = 1;
            // 
            // ColumnProduct
            // 
            this.ColumnProduct.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnProduct.HeaderText = "材料名称";
            this.ColumnProduct.Name = "ColumnProduct";
            this.ColumnProduct.ReadOnly = true;
            // 
            // ColumnPrice
            // 
            this.ColumnPrice.HeaderText = "价格";
            this.ColumnPrice.Name = "ColumnPrice";
            // 
            // ColumnInvQty
            // 
            this.ColumnInvQty.HeaderText = "库存数量";
            this.ColumnInvQty.Name = "ColumnInvQty";
            this.ColumnInvQty.ReadOnly = true;
            // 
            // ColumnQty
            // 
            this.ColumnQty.HeaderText = "采购数量";
            this.ColumnQty.Name = "ColumnQty";
            // 
            // ColumnInvUnit
            // 
            this.ColumnInvUnit.HeaderText = "单位";
            this.ColumnInvUnit.Name = "ColumnInvUnit";
            this.ColumnInvUnit.ReadOnly = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(850, 356);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(92, 40);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "保存";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmQuickInv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(954, 401);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvProduct);
            this.Controls.Add(this.dgvCate);
            this.Name = "FrmQuickInv";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "快速录入";
            this.Load += new System.EventHandler(this.FrmQuickInv_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProduct)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
