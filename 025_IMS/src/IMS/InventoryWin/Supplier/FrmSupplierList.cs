/*
 * Loads supplier and lookup data from the business layer into seven grids, one per tab, and opens
 * editor dialogs from each tab's Add and Edit buttons. Every loader follows one path: fetch a
 * DataTable, clear the grid, add one grid row per table row, and store the source DataRow in that
 * grid row's Tag. Edit buttons read the Tag back and pass the DataRow to the editor. After a
 * dialog returns OK, or after the nation and continent editors close, the affected grid is
 * reloaded. The constants object given to the constructor is passed to every retrieval call and
 * every editor.
 */
using System;
using System.Windows.Forms;
using System.Data; 
using IMS.InventoryBusiness;
using Utility.Entity;
namespace IMS.InventoryWin.Supplier
{
    public partial class FrmSupplierList : Form
    {
       /// <summary>
       /// The default object built here is replaced in the constructor, so retrievals and editors
       /// use the caller's object.
       /// </summary>
       private TableSystemConstants _systemConstants = TableSystemConstants._InitializeTableSystemConstants();
       private ProgressModes.Modes _modes = ProgressModes.Modes.Normal;
        public FrmSupplierList(TableSystemConstants _systemConstants)
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
            this._systemConstants = _systemConstants;
            // _ClassName is written after the assignment, so it is set on the stored object rather
            // than on the default built by the field initializer.
            this._systemConstants._ClassName = "FrmSupplier";
            // Wired here rather than in the designer; it fires only when the selected tab changes,
            // so the first tab is filled by the Load handler instead.
            this.tabControlSupplier.SelectedIndexChanged += new EventHandler(tabControlSupplier_SelectedIndexChanged);
        }

        #region --FormEvent--

        private void FrmSupplier_Load(object sender, EventArgs e)
        {
            // Only the supplier grid is filled at load; each other grid stays empty until its tab
            // is first selected.
            this.InitSupplier();
            // The Click handlers are attached after the first fill, and each one governs the Edit
            // button of its own grid.
            this.dgv_City.Click += new EventHandler(dgv_City_Click);
            this.dgv_Continent.Click += new EventHandler(dgv_Continent_Click);
            this.dgv_Nation.Click += new EventHandler(dgv_Nation_Click);
            this.dgv_Province.Click += new EventHandler(dgv_Province_Click);
            this.dgv_Supplier.Click += new EventHandler(dgv_Supplier_Click);
            this.dgv_SupplierAccount.Click += new EventHandler(dgv_SupplierAccount_Click);            
            this.dgv_SupplierCategroy.Click += new EventHandler(dgv_SupplierCategroy_Click);
        }

        private void tabControlSupplier_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The case numbers follow the order in which the designer adds the tab pages: 0
            // Supplier Data, 1 Supplier Account, 2 Supplier Categroy, 3 City, 4 Province, 5
            // Nation, 6 Continent. Reordering the tabs requires changing these cases, and every
            // reselection of a tab reloads its grid from the data source.
            switch (tabControlSupplier.SelectedIndex)
            {
                case 0: this.InitSupplier(); break;
                case 1: this.InitSupplierAccount(); break;
                case 2: this.InitSupplierCategroy(); break;
                case 3: this.InitCity(); break;
                case 4: this.InitProvince(); break;
                case 5: this.InitNation(); break;
                case 6: this.InitContinent(); break;
             }
        }
        #endregion

        #region --Initialize Data--

        private void InitSupplier()
        {
             DataTable bDataTable = EntrySupplierData._RetrieveAllSupplierDataForEdit(_systemConstants);
             // Clearing first keeps grid row i aligned with table row i, which the Tag assignment
             // below depends on; AllowUserToAddRows is false, so no placeholder row shifts the
             // indexes.
             this.dgv_Supplier.Rows.Clear();
             for (int i = 0; i < bDataTable.Rows.Count; i++)
             {
                 DataRow Drow = bDataTable.Rows[i];
                 // The values must stay in the designer's column order: name, phone, fax, toll
                 // free, address, contact, cell, email, home page, IsActive. For example, swapping
                 // Phone and Fax here would show each value under the other's header.
                 this.dgv_Supplier.Rows.Add(Drow["SupplierEnglishName"], Drow["Phone"], Drow["Fax"], Drow["TollFree"], Drow["Address"], Drow["ContactName"], Drow["Cell"], Drow["SupplierEMail"], Drow["SupplierHomePage"], Drow["IsActive"]);
                 // The stored DataRow is what the Edit handler casts and passes to the editor, and
                 // what the Click handler checks for null.
                 this.dgv_Supplier.Rows[i].Tag = Drow;
             }
        }

        private void InitSupplierAccount()
        {
             string errorMessage = null;
             // Unlike the code-table loaders below, this retrieval returns its message through an
             // out parameter rather than ref.
             DataTable bDataTable = EntrySupplierData._RetrieveAllSupplierAccount(_systemConstants, out errorMessage);
             this.dgv_SupplierAccount.Rows.Clear();
            for (int i = 0; i < bDataTable.Rows.Count; i++)
             {
                 DataRow Drow = bDataTable.Rows[i];
                 this.dgv_SupplierAccount.Rows.Add(Drow["SupplierAccountName"], Drow["SupplierAccountEnglishName"]);
                 this.dgv_SupplierAccount.Rows[i].Tag = Drow;
             }
        }

        private void InitSupplierCategroy()
        {
             DataTable bDataTable = EntrySupplierData._RetrieveAllSupplierCategory(_systemConstants);
             this.dgv_SupplierCategroy.Rows.Clear();
             for (int i = 0; i < bDataTable.Rows.Count; i++)
             {
                 DataRow Drow = bDataTable.Rows[i];
                 // The category name and description columns are filled from the EnglishName and
                 // EnglishDescription fields.
                 this.dgv_SupplierCategroy.Rows.Add(Drow["EnglishName"], Drow["EnglishDescription"]);
                 this.dgv_SupplierCategroy.Rows[i].Tag = Drow;
             }
        }

        private void InitCity()
        {
             string errorMessage = null;
             // The retrieval returns each city together with its province and nation names, which
             // fill the three city columns.
             DataTable bDataTable = Utility.Business.TableCodeCity._RetrieveAllCodeCityWithProvinceAndNation(_systemConstants, ref errorMessage);
             this.dgv_City.Rows.Clear();
             for (int i = 0; i < bDataTable.Rows.Count; i++)
             {
                 DataRow Drow = bDataTable.Rows[i];
                 this.dgv_City.Rows.Add(Drow["CityEnglishName"], Drow["ProvinceEnglishName"], Drow["NationEnglishName"]);
                 this.dgv_City.Rows[i].Tag = Drow;
             }
        }

        private void InitProvince()
        {
             string errorMessage = null;
             DataTable bDataTable = Utility.Business.TableCodeProvince._RetrieveAllCodeProvinceWithNation(_systemConstants, ref errorMessage);
             this.dgv_Province.Rows.Clear();
             for (int i = 0; i < bDataTable.Rows.Count; i++)
             {
                 DataRow Drow = bDataTable.Rows[i];
                 this.dgv_Province.Rows.Add(Drow["ProvinceEnglishName"], Drow["NationEnglishName"]);
                 this.dgv_Province.Rows[i].Tag = Drow;
             }
        }

        private void InitNation()
        {
             string errorMessage = null;
             // Each nation row carries its continent's English name for the second column.
             DataTable bDataTable = Utility.Business.TableCodeNation._RetrieveAllCodeNationWithContinent(_systemConstants, ref errorMessage);
             this.dgv_Nation.Rows.Clear();
             for (int i = 0; i < bDataTable.Rows.Count; i++)
             {
                 DataRow Drow = bDataTable.Rows[i];
                 this.dgv_Nation.Rows.Add(Drow["NationEnglishName"], Drow["ContinentEnglishName"]);
                 this.dgv_Nation.Rows[i].Tag = Drow;
             }
        }

        private void InitContinent()
        {
             string errorMessage = null;
             DataTable bDataTable = Utility.Business.TableCodeContinent._RetrieveAllCodeContinent(_systemConstants, ref errorMessage);
             this.dgv_Continent.Rows.Clear();
             for (int i = 0; i < bDataTable.Rows.Count; i++)
             {
                 DataRow Drow = bDataTable.Rows[i];
                 // The continent grid has a single column, so only the name is added.
                 this.dgv_Continent.Rows.Add(Drow["ContinentEnglishName"]);
                 this.dgv_Continent.Rows[i].Tag = Drow;
             }
        }

        #endregion
         
        #region --EnabledControll--

        private void dgv_City_Click(object sender, EventArgs e)
        {
            // Edit is enabled only when the grid has a current row that carries a Tag. Every row
            // added by the loaders gets a Tag, so clicking any loaded row enables the button.
            this.btnCity_Edit.Enabled = this.dgv_City.CurrentRow != null && this.dgv_City.CurrentRow.Tag != null;
        }

        private void dgv_Continent_Click(object sender, EventArgs e)
        {
            this.btnContinent_Edit.Enabled = this.dgv_Continent.CurrentRow != null && this.dgv_Continent.CurrentRow.Tag != null;
        }

        private void dgv_Nation_Click(object sender, EventArgs e)
        {
            this.btnNation_Edit.Enabled = this.dgv_Nation.CurrentRow != null && this.dgv_Nation.CurrentRow.Tag != null;
        }
        
        private void dgv_Province_Click(object sender, EventArgs e)
        {
            this.btnProvince_Edit.Enabled = this.dgv_Province.CurrentRow != null && this.dgv_Province.CurrentRow.Tag != null;
        }

        private void dgv_Supplier_Click(object sender, EventArgs e)
        {
            this.btnSupplier_Edit.Enabled = this.dgv_Supplier.CurrentRow != null && this.dgv_Supplier.CurrentRow.Tag != null;
        }

        private void dgv_SupplierAccount_Click(object sender, EventArgs e)
        {
            this.btnSupplierAccount_Edit.Enabled = this.dgv_SupplierAccount.CurrentRow != null && this.dgv_SupplierAccount.CurrentRow.Tag != null;
        }

        private void dgv_SupplierCategroy_Click(object sender, EventArgs e)
        {
            this.btnSupplierCategroy_Edit.Enabled = this.dgv_SupplierCategroy.CurrentRow != null && this.dgv_SupplierCategroy.CurrentRow.Tag != null;
        }
 
        #endregion

        #region Supplier

        private void btnSupplier_Add_Click(object sender, EventArgs e)
        {
            FrmSupplier_Add bFrmSupplier_Add = new FrmSupplier_Add(this._systemConstants);
            // Only an OK result reloads the grid; cancelling or closing the dialog leaves the grid
            // as it is.
            if (bFrmSupplier_Add.ShowDialog() == DialogResult.OK)
            {
                this.InitSupplier();
            }
        }

        private void btnSupplier_Edit_Click(object sender, EventArgs e)
        {
            // The same dialog type serves for editing when it is given the current row's DataRow;
            // the cast relies on the Tag set in InitSupplier.
            FrmSupplier_Add bFrmSupplier_Add = new FrmSupplier_Add(this._systemConstants, (DataRow)this.dgv_Supplier.CurrentRow.Tag);
            if (bFrmSupplier_Add.ShowDialog() == DialogResult.OK)
            {
                this.InitSupplier();
            }
        }
        #endregion

        #region SupplierAccount

        private void btnSupplierAccount_Add_Click(object sender, EventArgs e)
        {            
             
        }

        private void btnSupplierAccount_Edit_Click(object sender, EventArgs e)
        {  
            
        } 
        #endregion

        #region SupplierCategroy

        private void btnSupplierCategroy_Add_Click(object sender, EventArgs e)
        {
             FrmSupplierCate_Add bFrmSupplierCate_Add = new FrmSupplierCate_Add(this._systemConstants);
             // The category grid is refreshed only when the dialog reports OK.
             if (bFrmSupplierCate_Add.ShowDialog() == DialogResult.OK)
            {
                this.InitSupplierCategroy();
            }
        }

        private void btnSupplierCategroy_Edit_Click(object sender, EventArgs e)
        {
            // The selected category's DataRow, stored by InitSupplierCategroy, is handed to the
            // editor.
            FrmSupplierCate_Add bFrmSupplierCate_Add = new FrmSupplierCate_Add(this._systemConstants, (DataRow)this.dgv_SupplierCategroy.CurrentRow.Tag);
            if (bFrmSupplierCate_Add.ShowDialog() == DialogResult.OK)
            {
                this.InitSupplierCategroy();
            }
        } 
        #endregion

        #region City

        private void btnCity_Add_Click(object sender, EventArgs e)
        {
            
        }

        private void btnCity_Edit_Click(object sender, EventArgs e)
        {
            
        }
        #endregion

        #region Region

        private void btnProvince_Add_Click(object sender, EventArgs e)
        {
            // The province editor is opened without a row here, which is the adding case.
            FrmProvince bFrmProvince = new FrmProvince(this._systemConstants);
            if (bFrmProvince.ShowDialog() == DialogResult.OK)
            {
                this.InitProvince();
            }
        }

        private void btnProvince_Edit_Click(object sender, EventArgs e)
        {
            // The province editor receives the Tag DataRow of the selected province row.
            FrmProvince bFrmProvince = new FrmProvince(this._systemConstants, (DataRow)this.dgv_Province.CurrentRow.Tag);
            if (bFrmProvince.ShowDialog() == DialogResult.OK)
            {
                this.InitProvince();
            }
        }

        /// <summary>
        /// The nation and continent editors keep their own list and are closed with Exit, so the
        /// grid is reloaded whenever they close.
        /// </summary>
        private void btnNation_Add_Click(object sender, EventArgs e)
        {
            EntryCodeNation bEntryCodeNation = new EntryCodeNation(this._systemConstants);
            bEntryCodeNation.ShowDialog();
            this.InitNation();
        }

        private void btnNation_Edit_Click(object sender, EventArgs e)
        {
            // The editor is opened with only the constants, the same as for Add, so no selected
            // nation row is passed to it.
            EntryCodeNation bEntryCodeNation = new EntryCodeNation(this._systemConstants);
            bEntryCodeNation.ShowDialog();
            this.InitNation();
        }

        private void btnContinent_Add_Click(object sender, EventArgs e)
        {
            
            EntryCodeContinent bEntryCodeContinent = new EntryCodeContinent(this._systemConstants);
            bEntryCodeContinent.ShowDialog();
            this.InitContinent();
        }

        private void btnContinent_Edit_Click(object sender, EventArgs e)
        {
            
            // As with Add, the editor receives only the constants and the continent grid is
            // reloaded once it closes.
            EntryCodeContinent bEntryCodeContinent = new EntryCodeContinent(this._systemConstants);
            bEntryCodeContinent.ShowDialog();
            this.InitContinent();
        }
        #endregion
    }
}
