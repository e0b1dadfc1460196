/*
 * Lets the user build, for each product and optionally each of its price types, a list of
 * materials with a quantity and unit, and store that list. Load fetches the lookup tables and
 * builds a product tree and a material tree from them. Clicking a product leaf loads its stored
 * rows into the grid; clicking a material leaf appends it, and double-clicking removes it; Edit
 * opens a dialog that changes a row's quantity and unit. Save deletes stored rows missing from the
 * grid and then inserts every grid row. The handlers share gbSelected.Tag (current product ID),
 * per-row tags and the IsEdited flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Utility.Entity;
using IMS.InventoryBusiness;
using IMS.InventoryData;
using IMS.InventoryEntity;

namespace IMS.InventoryWin.Material
{
    public partial class EntryProductMaterialConversion : Form
    {
        /// <summary>
        /// The passed constants object replaces the one created by the field initializer, and its
        /// class name is set on it. Localization runs after InitializeComponent so that the
        /// controls it translates already exist.
        /// </summary>
        public EntryProductMaterialConversion(TableSystemConstants _systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            this._systemConstants = _systemConstants;
            this._systemConstants._ClassName = "EntryProductMaterialConversion";
        }
        /// <summary>
        /// Lookup tables filled in Load. _productMaterialDataTable holds the stored rows of the
        /// currently selected product, and btnSave_Click compares the grid against it to decide
        /// what to delete.
        /// </summary>
        DataTable _productCategoryDataTable = new DataTable();
        DataSet _productDataSet = new DataSet();
        DataTable _productDataTable = new DataTable();

        DataTable _materialCategoryDataTable = new DataTable();
        DataSet _materialDataSet = new DataSet();
        DataTable _materialDataTable = new DataTable();

        DataTable _unitDataTable = new DataTable();
        DataTable _productMaterialDataTable = new DataTable();

        /// <summary>
        /// Set true whenever the grid gains, loses or changes a row; a later product click offers
        /// to save first, and btnSave_Click clears it.
        /// </summary>
        bool IsEdited = false;

        /// <summary>
        /// All buttons start disabled until a product or a grid row is chosen.
        /// </summary>
        private void EntryProductMaterialConversion_Load(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;
            btnDel.Enabled = false;
            btnEdit.Enabled = false;
            btnSave.Enabled = false;
            _unitDataTable = EntryMaterialData._RetrieveAllMaterialUnit(_systemConstants,0);
            _productCategoryDataTable = EntryProductMaterialComversion._RetrieveAllProductCategory(_systemConstants);
            _productDataTable = EntryProductMaterialComversion._RetrieveProductData(_systemConstants);
         

            _materialCategoryDataTable = EntryMaterialData._RetrieveAllMaterialCategory(_systemConstants);
            _materialDataTable = EntryProductMaterialComversion._RetrieveMaterialData(_systemConstants);

            // Splits the width above the grid between the two tree groups. Example: gbSelected
            // width 664 at left 12 gives w = 307 and gbInventory.Left = 664 + 12 - 307 = 369,
            // lining its right edge up with the grid's.
            int w = gbSelected.Width / 2 - 25;
            gbProduct.Width = w;
            gbInventory.Width = w;
            gbInventory.Left = gbSelected.Width + gbSelected.Left - w;

            // The trees are built only after the lookups above are loaded, because both filter
            // those tables.
            initProduct();
            initMaterial();
            
        }

        #region Product
        /// <summary>
        /// Builds the tree category -&gt; product -&gt; price type. Category nodes carry Tag 0. A
        /// product's tag is its bare ProductID, or "ProductID,PriceTypeID" when the lookup returns
        /// exactly one price type; any exception during the lookup is swallowed and leaves the bare
        /// ID.
        /// </summary>
        private void initProduct()
        {
            DataRow[] drs1 = _productCategoryDataTable.Select();

            foreach (DataRow dr1 in drs1)
            {
                string productCategoryName = dr1["ProductCategoryName"].ToString();
                int productCategoryID = Convert.ToInt32(dr1["ProductCategoryID"]);
                TreeNode tn1 = new TreeNode();                
                tn1.Text = productCategoryName;
                tn1.Tag = 0;

                // The ID is compared as a quoted literal inside the DataTable filter expression.
                DataRow[] drProducts = _productDataTable.Select(string.Format("ProductCategoryID='{0}'",productCategoryID),"");
                 
                foreach (DataRow drProduct in drProducts)
                {
                    TreeNode tnProduct = new TreeNode();
                    tnProduct.Text = drProduct["ProductName"].ToString();
                    tnProduct.Tag = drProduct["ProductID"];
                    tn1.Nodes.Add(tnProduct);

                    //価格タイプ情報の取得。
                    if (drProducts.Length > 0)
                    {
                        try
                        {
                            DataSet dsPriceTypes = TableMaterialData.GetPriceTypesByProduct(_systemConstants, Convert.ToInt32(drProduct["ProductID"]))._RetrieveDataSet;
                            if (dsPriceTypes != null && dsPriceTypes.Tables.Count > 0)
                            {
                                DataTable dtPriceTypes = new DataTable();
                                dtPriceTypes = dsPriceTypes.Tables[0];
                                DataRow[] drs = dtPriceTypes.Select();

                                // With several price types the product becomes a parent with one
                                // child per type, tagged for example "7,1" and "7,2" for product
                                // 7; the product node itself stays tagged 7, and clicking it loads
                                // nothing.
                                if (drs.Length > 1)
                                {
                                    for (int i = 0; i < drs.Length; i++)
                                    {
                                        TreeNode tnPriceType = new TreeNode();
                                        tnPriceType.Text = drs[i]["ProductPriceTypeName"].ToString();
                                        tnPriceType.Tag = string.Format("{0},{1}", drProduct["ProductID"], drs[i]["ProductPriceTypeID"]);
                                        tnProduct.Nodes.Add(tnPriceType);
                                    }
                                }
                                else
                                {
                                    tnProduct.Tag = string.Format("{0},{1}", drProduct["ProductID"], drs[0]["ProductPriceTypeID"]);
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                        }
                    }

                    
                }
                tvProduct.Nodes.Add(tn1);               
            }
            // Attached once the tree is built.
            tvProduct.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvProduct_NodeMouseClick);
        }

        /// <summary>
        /// Switches the grid to the clicked product or price type, offering to save unsaved changes
        /// to the previous one first.
        /// </summary>
        private void tvProduct_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (IsEdited)
            {
                if (DialogResult.Yes == MessageBox.Show(BELVANIA.Language.Get("DoYouWantToSaveMmodified", "Do You Want To Save Mmodified?"), BELVANIA.Language.Get("Prompt", "Prompt"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                {
                    btnSave_Click(null, null);
                }
            }
            // Everything is reset before parsing, so a category click leaves an empty grid and no
            // selection.
            IsEdited = false;
            dgv.Rows.Clear();
            btnDel.Enabled = false;
            btnEdit.Enabled = false;
            btnSave.Enabled = false;
            lblError.Text = string.Empty;
            int productID = 0;
            int priceTypeID = 0;
            try
            {
                //製品の場合はproductID　製品の価格タイプノードをクリックしている場合 productIDとproductPriceTypeIDで識別する
                string strValues = e.Node.Tag.ToString();
                // Example: tag "7,2" gives productID 7 and priceTypeID 2; tag "7" gives 7 and 0; a
                // category's 0 gives productID 0. A parse failure leaves both at 0.
                string[] Values = strValues.Split(',');
                productID = Convert.ToInt32(Values[0]);
                if (Values.Length > 1)
                {
                    priceTypeID = Convert.ToInt32(Values[1]);
                }
            }
            catch
            {
            }
            //カテゴリの場合はproductIDが0で返されます
            if (productID == 0)
            {
                gbSelected.Text = "Selected product / material";
                gbSelected.Tag = 0;
            }
            else
            {
                // Clears the highlight from every node, recursively, so that only the clicked node
                // stays highlighted.
                foreach (TreeNode tn in tvProduct.Nodes)
                {
                    SetBackColor(tn);
                }
                e.Node.BackColor = Color.LightBlue;

                // A product with price-type children is only a grouping; Tag 0 makes material
                // clicks refuse to add rows.
                if (e.Node.Nodes.Count > 0)
                {
                    //親ノードをクリックしている場合、子ノードのデータは取得しません。
                    gbSelected.Text = "Selected product / material";
                    gbSelected.Tag = 0;
                    return;
                }
                // gbSelected.Text takes the form "Parent---Node"; btnEdit_Click later passes the
                // part after "---" to the dialog. gbSelected.Tag carries the product ID used by
                // material clicks, Save and Delete.
                btnSave.Enabled = true;
                gbSelected.Text = string.Format("{0}---{1}", e.Node.Parent.Text, e.Node.Text);
                gbSelected.Tag = productID;
                string message = string.Empty;
                try
                {
                    // If this throws, the table keeps the previous product's rows, and those are
                    // what the loop below shows.
                    _productMaterialDataTable = EntryProductMaterialComversion._RetrieveProductMaterialComversionByProductID(_systemConstants, productID,priceTypeID,out message);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("RetrieveProductMaterialComversionByProductID:" + ex.Message);
                }


                DataRow[] drs = _productMaterialDataTable.Select();
                int i = 0;
                try
                {
                    for (int x = 0; x < drs.Length; x++)
                    {
                        // Names are resolved through GetName: material ID -> category ID ->
                        // category name, material ID -> material name, unit ID -> unit name. Any
                        // ID that has no match yields an empty string.
                        string CodeMaterialCategoryID = GetName(_materialDataTable, "CodeMaterialCategoryID", "MaterialDataID", drs[x]["MaterialDataID"].ToString());
                        string MaterialCategoryName = GetName(_materialCategoryDataTable, "EnglishName", "CodeMaterialCategoryID", CodeMaterialCategoryID);
                        string MaterialDataName = GetName(_materialDataTable, "MaterialEnglishName", "MaterialDataID", drs[x]["MaterialDataID"].ToString());
                        string UnitName = GetName(_unitDataTable, "EnglishName", "CodeMaterialUnitID", drs[x]["MaterialUnitID"].ToString());
                        string priceTypeName = priceTypeID > 0 ? e.Node.Text : string.Empty;
                        dgv.Rows.Add(MaterialCategoryName, MaterialDataName, Convert.ToDouble(drs[x]["QuantityPerUnit"].ToString()), UnitName, priceTypeName);

                        // Hidden row keys that Save, Delete, Edit and the duplicate check read
                        // back: Row.Tag is MaterialDataID, Cells[3].Tag the unit ID, Cells[4].Tag
                        // the price type ID. Because users cannot add rows, i matches the index of
                        // the row just added.
                        dgv.Rows[i].Tag = drs[x]["MaterialDataID"];
                        dgv.Rows[i].Cells[3].Tag = drs[x]["MaterialUnitID"];
                        dgv.Rows[i].Cells[4].Tag = priceTypeID;

                        // Rows whose unit name was found are painted red.
                        if (UnitName.Length > 0)
                        {
                            dgv.Rows[i].DefaultCellStyle.BackColor = Color.Red;
                        }
                        i += 1;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("ShowData:" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Depth-first: resets the node's children first, then the node itself.
        /// </summary>
        private void SetBackColor(TreeNode tn)
        {
            if (tn.Nodes != null && tn.Nodes.Count > 0)
            {
                foreach (TreeNode t in tn.Nodes)
                {
                    SetBackColor(t);
                }
            }
            tn.BackColor = Color.Empty;

        }


        #endregion

        #region Material
        /// <summary>
        /// Builds the tree category -&gt; material. Category nodes carry Tag 0; material nodes
        /// carry their MaterialDataID as a string, which the click handlers parse back.
        /// </summary>
        private void initMaterial()
        {
            if (_materialCategoryDataTable != null && _materialCategoryDataTable.Rows.Count > 0)
            {
                DataRow[] drs1 = _materialCategoryDataTable.Select();

                foreach (DataRow dr1 in drs1)
                {

                    TreeNode tn1 = new TreeNode();
                    tn1.Text = dr1["EnglishName"].ToString();
                    tn1.Tag = 0;

                    // Matches materials to the category by a quoted-literal filter on
                    // CodeMaterialCategoryID.
                    DataRow[] drs = _materialDataTable.Select(string.Format("CodeMaterialCategoryID='{0}'", dr1["CodeMaterialCategoryID"]));

                    if (drs.Length > 0)
                    {
                        foreach (DataRow dr in drs)
                        {

                            TreeNode tn = new TreeNode();
                            tn.Text = dr["MaterialEnglishName"].ToString();
                            tn.Tag = string.Format("{0}", dr["MaterialDataID"]);
                            tn1.Nodes.Add(tn);
                        }

                    }
                    tvInventory.Nodes.Add(tn1);
                   }
            }
            // The grid's double-click reuses the Edit action.
            tvInventory.NodeMouseClick += new TreeNodeMouseClickEventHandler(tvMaterial_NodeMouseClick);
            tvInventory.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(tvMaterial_NodeMouseDoubleClick);
            dgv.Click += new EventHandler(dgv_Click);
            dgv.DoubleClick += new EventHandler(btnEdit_DoubleClick);
        }

        /// <summary>
        /// Appends the clicked material to the grid for the selected product, once only.
        /// </summary>
        private void tvMaterial_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            btnDel.Enabled = false;
            btnEdit.Enabled = false;
            // Prefixing "0" keeps Convert working when Tag is null: null -> "0" -> 0, 0 -> "00" ->
            // 0, 7 -> "07" -> 7.
            if (Convert.ToInt32("0" + gbSelected.Tag) == 0)
            {
                lblError.Text = "Please select a product first!";
            }
            else
            {
                // A null Parent means a category node, which adds nothing.
                if (e.Node != null && e.Node.Parent != null && e.Node.Tag != null) 
                {
                    bool IsIn = false;
                    // Scans the grid so that each material appears at most once per product.
                    int i = dgv.Rows.Count;
                    int materialDataID = Convert.ToInt32(e.Node.Tag.ToString());
                    for (int x = 0; x < i; x++)
                    {
                        int materialID = Convert.ToInt32(dgv.Rows[x].Tag.ToString());
                        if (materialID == materialDataID)
                        {
                            IsIn = true;
                            break;
                        }
                    }
                    if (!IsIn)
                    {
                        DataSet ds = TableMaterialData._RetrieveMaterialDataUnitConversionByMaterialID(materialDataID, _systemConstants)._RetrieveDataSet;
                        if (ds != null)
                        {
                            if (ds.Tables.Count > 0)
                            {
                                // The default unit is the first conversion row with UnitType 3; if
                                // the material has none, no row is added.
                                DataRow[] drs = ds.Tables[0].Select("UnitType='3'");
                                if (drs.Length > 0)
                                {
                                    string unitName = string.Format("{0}", drs[0]["UnitName"]);
                                    
                                    // The price type comes from the product tree's selected node
                                    // tag, in the same "ProductID,PriceTypeID" format parsed on
                                    // product click.
                                    string strValues = tvProduct.SelectedNode.Tag.ToString();
                                    string[] Values = strValues.Split(',');
                                    IsEdited = true;
                                    // New rows start with quantity 1; they land at index i, the
                                    // row count before the add.
                                    dgv.Rows.Add(e.Node.Parent.Text, e.Node.Text, 1, unitName, Values.Length > 1 ? tvProduct.SelectedNode.Text :string.Empty);
                                    dgv.Rows[i].Tag = materialDataID;
                                    dgv.Rows[i].Cells[3].Tag = drs[0]["UnitID"].ToString();
                                    // Stored here as a string but as an int on load; Save and
                                    // Delete call ToString, so both forms work.
                                    dgv.Rows[i].Cells[4].Tag = Values.Length>1? Values[1]:"0";

                                    if (unitName.Length > 0)
                                    {
                                        dgv.Rows[i].DefaultCellStyle.BackColor = Color.Red ;
                                    }
                                }
                            }
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Removes the material from the grid only; the database changes when Save runs.
        /// </summary>
        private void tvMaterial_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            btnDel.Enabled = false;
            btnEdit.Enabled = false;
            lblError.Text = string.Empty;

            if (e.Node == null || e.Node.Tag == null) {
                return;
            }
            int materialDataID = Convert.ToInt32(e.Node.Tag.ToString());
            RemoveMaterial(materialDataID);

        }

        /// <summary>
        /// Removes the first row whose Row.Tag matches; with no match the grid is left unchanged.
        /// </summary>
        private void RemoveMaterial(int MaterialID) 
        {
            int i = dgv.Rows.Count;
            for (int x = 0; x < i; x++)
            {
                int materialID = Convert.ToInt32(dgv.Rows[x].Tag.ToString());
                if (materialID == MaterialID)
                {
                    IsEdited = true;
                    dgv.Rows.RemoveAt(x);
                    return;
                }
            }
        }
        /// <summary>
        /// Delete and Edit are enabled only while the grid has a current row.
        /// </summary>
        private void dgv_Click(object sender, EventArgs e)
        {
            lblError.Text = string.Empty;
            if (dgv.CurrentRow != null)
            {
                btnDel.Enabled = true;
                btnEdit.Enabled = true;
            }
            else
            {
                btnDel.Enabled = false;
                btnEdit.Enabled = false;
            }
        }
        #endregion

        /// <summary>
        /// Two phases. First, each stored row of this product whose material is no longer in the
        /// grid is deleted; then every grid row is inserted. Example: stored A and B, grid B and C
        /// -&gt; delete A, insert B and C.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
             string Message = string.Empty;
            DataRow[] drs = _productMaterialDataTable.Select();
            foreach (DataRow dr in drs)
            {
                bool IsIn = false;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    // A stored row counts as kept only if its ProductID equals the current product
                    // and its material appears in some grid row.
                    if (dr["ProductID"].ToString() == gbSelected.Tag.ToString() && dr["MaterialDataID"].ToString() == dgv.Rows[i].Tag.ToString())
                    {
                        IsIn = true;
                        break;
                    }
                }
                if (!IsIn)
                {
                    // Uses the stored row's own PriceTypeID, not the grid's.
                    TableProductMaterialConversion._DeleteProductMaterialComversion(_systemConstants, dr["ProductID"].ToString(), dr["MaterialDataID"].ToString(), dr["PriceTypeID"].ToString());
                    Message = "Delete Successfully!";
                }
            }

            if (dgv.Rows.Count > 0)
            {
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    string ProductID = gbSelected.Tag.ToString();
                    string MaterialDataID = dgv.Rows[i].Tag.ToString();
                    string MaterialUnitID = dgv.Rows[i].Cells[3].Tag.ToString();
                    // The quantity is sent as the cell's text, the value either loaded from the
                    // database, set to 1 on add, or set by the edit dialog.
                    string QuantityPerUnit = dgv.Rows[i].Cells[2].Value.ToString();
                    // A null price type tag is stored as "0".
                    string priceTypeID = dgv.Rows[i].Cells[4].Tag != null ? dgv.Rows[i].Cells[4].Tag.ToString() : "0";
                    TableProductMaterialConversion._InsertProductMaterialComversion(_systemConstants, ProductID, MaterialDataID, MaterialUnitID, QuantityPerUnit, priceTypeID);
                    
                }
                Message = "Save Successfully!";
            }
            // With nothing deleted and an empty grid, no message is shown.
            if (Message.Length > 0)
            {
                MessageBox.Show(Message);
            }
            // Also reached from the product click with null arguments.
            IsEdited = false;
        }

        /// <summary>
        /// Deletes the current row in the database at once, then removes it from the grid; IsEdited
        /// makes the next product switch prompt, and that save inserts the remaining rows again.
        /// </summary>
        private void btnDel_Click(object sender, EventArgs e)
        {
            if (dgv.CurrentRow != null)
            {
                string ProductID = gbSelected.Tag.ToString();
                string MaterialDataID = dgv.CurrentRow.Tag.ToString();
                TableProductMaterialConversion._DeleteProductMaterialComversion(_systemConstants, ProductID, MaterialDataID, dgv.CurrentRow.Cells[4].Tag.ToString());
                IsEdited = true;
                dgv.Rows.Remove(dgv.CurrentRow);
            }
        }

        private void btnEdit_DoubleClick(object sender, EventArgs e)
        {
            btnEdit_Click(null, null);
        }

        /// <summary>
        /// Opens the modify dialog with the material's unit conversions, the current unit ID, price
        /// type text, the label after "---", the row's name cell and its quantity. On OK it writes
        /// the returned quantity, unit name and unit ID back into the row; storage waits for Save.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e) 
        {
            if (dgv.CurrentRow != null)
            {
                // Cells[3].Tag and Cells[1]/Cells[2] values are read as strings for the dialog;
                // the variable named ProductName actually holds the material column.
                DataSet ds = TableMaterialData._RetrieveMaterialDataUnitConversionByMaterialID(Convert.ToInt32(dgv.CurrentRow.Tag), _systemConstants)._RetrieveDataSet;
                string UnitID = dgv.CurrentRow.Cells[3].Tag.ToString();
                string priceTypeName = string.Format("{0}",dgv.CurrentRow.Cells[4].Value);
                string ProductName = dgv.CurrentRow.Cells[1].Value.ToString();
                string Quantity = dgv.CurrentRow.Cells[2].Value.ToString();
                FrmProductMaterialModify FrmProductMaterialModify = new FrmProductMaterialModify(ds.Tables[0], UnitID, priceTypeName,gbSelected.Text.Substring(gbSelected.Text.IndexOf("---") + 3), ProductName, Quantity);
                if (FrmProductMaterialModify.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        dgv.CurrentRow.Cells[2].Value = FrmProductMaterialModify.Quantity;
                        dgv.CurrentRow.Cells[3].Value = FrmProductMaterialModify.UnitName;
                        dgv.CurrentRow.Cells[3].Tag = FrmProductMaterialModify.UnitID;
                        IsEdited = true;

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Returns FieldName from the first row whose ColumnName equals ColumnValue, or an empty
        /// string when no row matches. The value is embedded in a quoted filter expression.
        /// </summary>
        private string GetName(DataTable dt, string FieldName, string ColumnName, string ColumnValue) 
        {
            DataRow[] drs = dt.Select(string.Format("{0}='{1}'", ColumnName, ColumnValue));
            string Name = string.Empty;
            if (drs.Length > 0)
            {
                Name = drs[0][FieldName].ToString();
            }
            return Name;
        }
    }
}
