/*
 * Runs a four-tab inventory counting form: entering counted quantities per batch, editing count
 * sheets and their detail lines, and keeping the lists of locations and areas. Every load, save
 * and delete calls a static method of TableInventoryTransactionData with the shared
 * _systemConstants, and the writes return an error string that is treated as success when null or
 * empty. One ID field holds the key of the row last clicked in any grid, and the save methods
 * treat an ID above zero as an update and zero as an insert. CurrentBatchID and
 * CurrentCountSheetID link the batch and sheet combo boxes to the grids they reload. Grid rows
 * carry their source DataRow or key in Tag, so later handlers can read them back.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using IMS.InventoryEntity;
using IMS.InventoryData;
using IMS.InventoryWin.Inventory;

namespace IMS.InventoryWin
{
    public class InventoryCounting : System.Windows.Forms.Form
    {
        /// <summary>
        /// Starts from _InitializeTableSystemConstants, but the constructor replaces it with the
        /// caller's instance, and that reference is what every data call receives.
        /// </summary>
        private Utility.Entity.TableSystemConstants _systemConstants = Utility.Entity.TableSystemConstants._InitializeTableSystemConstants();
        private System.Windows.Forms.Label LblCategory;
        private System.Windows.Forms.TabControl tabControlCounting;
        private System.Windows.Forms.TabPage tabPageCounting;
        private System.Windows.Forms.TabPage tabPageCountSheet;
        private System.Windows.Forms.TabPage tabPageLocation;
        private System.Windows.Forms.TabPage tabPageArea;
        private System.Windows.Forms.Label lblCountSheet;
        /// <summary>
        /// Sheet picker on the counting tab, bound by InitCountingSheet to the sheets for
        /// CurrentBatchID.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCountingSheet;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Sheet picker on the count sheet tab, bound by initCountSheet to all sheets.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCountSheet;
        private System.Windows.Forms.DataGridView dgv_CountSheetDetail;
        private System.Windows.Forms.DataGridView dgv_Location;
        private System.Windows.Forms.Label LblLocationName;
        private System.Windows.Forms.TextBox tLocation;
        private System.Windows.Forms.Button btnLocationAdd;
        private System.Windows.Forms.Button btnAreaAdd;
        private System.Windows.Forms.TextBox tArea;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.DataGridView dgv_Area;
        private System.Windows.Forms.Button btnAddCountSheet;
        private System.Windows.Forms.Button btnCountingSave;
        /// <summary>
        /// Panel for adding, renaming and deleting count sheets; hidden until btnAddCountSheet
        /// shows it.
        /// </summary>
        private System.Windows.Forms.GroupBox gbCountsheetAdd;
        private System.Windows.Forms.Button btnCountSheetOK;
        private System.Windows.Forms.TextBox tCountSheet;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dgv_CountSheet;
        private System.Windows.Forms.Button btnCloseCountSheet;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.Button btnDelDetail;
        private System.Windows.Forms.Button btnEditDetail;
        private System.Windows.Forms.Button btnAddDetail;
        private System.Windows.Forms.GroupBox gbCountingItem;
        private System.Windows.Forms.DataGridView dgv_counting;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// Count time written with the batch by SaveCounting and SavePost, and filled from a stored
        /// batch when one is chosen.
        /// </summary>
        private System.Windows.Forms.DateTimePicker Dtp;
        private System.Windows.Forms.Label lblCountBatch;
        /// <summary>
        /// Its Tag keeps the DataRow array of stored batches, which is used to map a selected index
        /// back to a row.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbCountBatch;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnBatchNew;
        private System.Windows.Forms.Button btnPost;
        /// <summary>
        /// Column 0 of dgv_counting, the only editable column; SaveCounting reads the typed
        /// quantity from it.
        /// </summary>
        private DataGridViewTextBoxColumn dataGridViewCheckBoxColumn1;
        private DataGridViewTextBoxColumn CountingUnit;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn CountUnit;
        private DataGridViewTextBoxColumn Location;
        private DataGridViewTextBoxColumn Area;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Button btnDeleteLocation;
        private Button btnDeleteArea;
        private Button btnDeleteSheet;

        /// <summary>
        /// Sheet whose details were loaded last, from whichever sheet combo changed last. The
        /// detail add, edit and delete handlers do nothing while it is 0.
        /// </summary>
        private int CurrentCountSheetID = 0;
        /// <summary>
        /// Batch that counts are loaded for and saved under. It starts at 1, is reread from
        /// cmbCountBatch text, and btnBatchNew sets it to one past the first stored batch.
        /// </summary>
        private int CurrentBatchID = 1;

        /// <summary>
        /// Detail table loaded last by initCountSheetDetail or initCountingCountSheetDetail; it is
        /// handed to FrmCountSheetDetail, so the table loaded last is the one the dialog gets.
        /// </summary>
        private System.Data.DataTable CountSheetDetails = null;
        /// <summary>
        /// Key of the last clicked row in the area, location, sheet or detail grid. Every tab
        /// switch clears it, so a key picked on one tab cannot drive a save or delete on another.
        /// </summary>
        private int ID = 0;

        private System.ComponentModel.Container components = null;
        
        public InventoryCounting(Utility.Entity.TableSystemConstants SystemConstants)
        {
            // Replaces the field's own initial value, so the whole form works with the caller's
            // constants.
            _systemConstants = SystemConstants;        
        
            InitializeComponent();
            // Runs after InitializeComponent because the controls must exist before their texts
            // can be set.
            BELVANIA.Language.Set(this);
            // The add panel is made to fill its tab and hidden, so it covers the detail view only
            // while it is shown.
            gbCountsheetAdd.Dock = DockStyle.Fill;
            gbCountsheetAdd.Visible = false;
        }
        /// <summary>
        /// Wires the tab and grid click handlers at load time. Batches load first. Selecting index
        /// 0 sets CurrentBatchID through SelectedIndexChanged. The handler is then also called
        /// directly so the counting sheets get bound even when the batch list is empty and no event
        /// fired. Only after that is a sheet selected.
        /// </summary>
        private void InventoryCounting_Load(object sender, System.EventArgs e)
        {
            tabControlCounting.SelectedIndexChanged += new EventHandler(tabControlCounting_SelectedIndexChanged);
            dgv_Area.Click += new EventHandler(dgv_Area_Click);
            dgv_Location.Click += new EventHandler(dgv_Location_Click);
            // The count-sheet grid reacts to a single click, through the handler named
            // dgv_CountSheet_DoubleClick.
            dgv_CountSheet.Click += new EventHandler(dgv_CountSheet_DoubleClick);

            dgv_CountSheetDetail.Click += new EventHandler(dgv_CountSheetDetail_Click);

            initCountingBatch();
            if (cmbCountBatch.Items.Count > 0)
            {
                cmbCountBatch.SelectedIndex = 0;
            }
            cmbCountBatch_SelectedIndexChanged(null, null);
            
            // Selecting the first sheet raises cmbCountingCountSheet_SelectedIndexChanged, which
            // fills the counting grid.
            if (cmbCountingSheet.Items.Count > 0)
            {
                cmbCountingSheet.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Each tab is reloaded from the data layer when it is selected, so edits made on one tab,
        /// such as a new location, show up when the user switches back.
        /// </summary>
        private void tabControlCounting_SelectedIndexChanged(object sender, EventArgs e)
        {
            ID = 0;
            switch (tabControlCounting.SelectedIndex)
            {
                case 0:
                    InitCountingSheet();
                    break;
                case 1:
                    initCountSheet();
                    break;
                case 2:
                    initLocation();
                    break;
                case 3:
                    initArea();
                    break;
                case 4: break;
            }
        }

        /// <summary>
        /// With no current row or no Tag, Delete is disabled and ID cleared. Otherwise the name is
        /// copied into tArea and ID takes the row's AreaID, so the next Add renames that area
        /// instead of inserting a new one.
        /// </summary>
        private void dgv_Area_Click(object sender, EventArgs e)
        {
            if (dgv_Area.CurrentRow == null || dgv_Area.CurrentRow.Tag == null)
            {
                btnDeleteArea.Enabled = false;
                ID = 0;
            }
            else
            {
                tArea.Text = dgv_Area.CurrentRow.Cells[0].Value.ToString();
                ID = Convert.ToInt32(dgv_Area.CurrentRow.Tag);
                btnDeleteArea.Enabled = true;
            }
        }

        /// <summary>
        /// Same selection rule as dgv_Area_Click; the next Add on this tab renames the picked
        /// location.
        /// </summary>
        private void dgv_Location_Click(object sender, EventArgs e)
        {
            if (dgv_Location.CurrentRow == null || dgv_Location.CurrentRow.Tag == null)
            {
                btnDeleteLocation.Enabled = false;
                ID = 0;
            }
            else
            {
                tLocation.Text = dgv_Location.CurrentRow.Cells[0].Value.ToString();
                ID = Convert.ToInt32(dgv_Location.CurrentRow.Tag);
                btnDeleteLocation.Enabled = true;
            }
        }

        /// <summary>
        /// Same selection rule for the count-sheet list; the next ok on the add panel renames the
        /// picked sheet.
        /// </summary>
        private void dgv_CountSheet_DoubleClick(object sender, EventArgs e)
        {
            if (dgv_CountSheet.CurrentRow == null || dgv_CountSheet.CurrentRow.Tag == null)
            {
                btnDeleteSheet.Enabled = false;
                ID = 0;
            }
            else
            {
                tCountSheet.Text = dgv_CountSheet.CurrentRow.Cells[0].Value.ToString();
                ID = Convert.ToInt32(dgv_CountSheet.CurrentRow.Tag);
                btnDeleteSheet.Enabled = true;
            }
        }

        /// <summary>
        /// Here Tag is the whole DataRow rather than a key. ID takes its CountSheetDetailID, which
        /// the edit and delete detail handlers then use, and the up, down, edit and delete buttons
        /// are enabled only while a row is picked.
        /// </summary>
        private void dgv_CountSheetDetail_Click(object sender, EventArgs e)
        {
            if (dgv_CountSheetDetail.CurrentRow == null || dgv_CountSheetDetail.CurrentRow.Tag == null)
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                btnEditDetail.Enabled = false;
                btnDelDetail.Enabled = false;
                ID = 0;
            }
            else
            {
                DataRow r = (DataRow)dgv_CountSheetDetail.CurrentRow.Tag;
                ID = Convert.ToInt32(r["CountSheetDetailID"]);
                btnEditDetail.Enabled = true;
                btnDelDetail.Enabled = true;
                btnUp.Enabled = true;
                btnDown.Enabled = true;
            }
        }

        private void btnArea_Click(object sender, EventArgs e)
        {
            SaveArea();
        }

        private void btnLocation_Click(object sender, EventArgs e)
        {
            SaveLocation();
        }

        /// <summary>
        /// ID is cleared so that ok inserts a new sheet unless a row in the sheet list is clicked
        /// first. The detail buttons are hidden while the panel covers the detail grid.
        /// </summary>
        private void btnAddCountSheet_Click(object sender, EventArgs e)
        {
            ID = 0;
            gbCountsheetAdd.Visible = true;
            btnAddCountSheet.Visible = false;
            btnAddDetail.Visible = false;
            btnEditDetail.Visible = false;
            btnDelDetail.Visible = false;
            btnUp.Visible = false;
            btnDown.Visible = false;
        }

        private void btnCountSheetAdd_Click(object sender, EventArgs e)
        {
            SaveCountSheet();
        }

        /// <summary>
        /// Restores the detail view. Edit and delete stay disabled until a detail row is clicked
        /// again, because ID was cleared.
        /// </summary>
        private void btnCloseCountSheet_Click(object sender, EventArgs e)
        {
            ID = 0;
            btnEditDetail.Enabled = false;
            btnDelDetail.Enabled = false;
            gbCountsheetAdd.Visible = false;
            btnAddCountSheet.Visible = true;
            btnAddDetail.Visible = true;
            btnEditDetail.Visible = true;
            btnDelDetail.Visible = true;
            btnUp.Visible = true;
            btnDown.Visible = true;
        }


        /// <summary>
        /// Fills the counting grid with one row per detail of the sheet, with the quantities stored
        /// for the given batch. Each grid row keeps its DataRow in Tag, and SaveCounting compares
        /// the typed quantity with that row to find changes.
        /// </summary>
        private void initCountingCountSheetDetail(int CountSheetID, int CountBatch)
        {
            System.Data.DataTable dt = TableInventoryTransactionData._GetInventoryCountSheetDetailByCountSheetIDAndCountBatchID(CountSheetID, CountBatch, _systemConstants);
            CountSheetDetails = dt;
            DataRow[] dr = dt.Select();
            dgv_counting.Rows.Clear();
            for (int i = 0; i < dr.Length; i++)
            {
                // The value order must match the designer's column order: quantity, count unit,
                // material, location, area, count sheet.
                dgv_counting.Rows.Add(
                     dr[i]["Quantity"],
                     dr[i]["CountUnit"],
                     dr[i]["Material"],
                     dr[i]["LocationName"],
                     dr[i]["AreaName"],
                    dr[i]["CountSheetName"]);
                // Index i is the row just added because Rows was cleared first and
                // AllowUserToAddRows is off, so no extra new row shifts the indexes.
                dgv_counting.Rows[i].Tag = dr[i];
            }
        }

        /// <summary>
        /// Fills the count sheet tab's detail grid for one sheet, with the DataRow in each Tag.
        /// SetSortOrder swaps a row with its neighbour by grid index, so the displayed order is
        /// what up and down act on.
        /// </summary>
        private void initCountSheetDetail(int CountSheetID)
        {
            System.Data.DataTable dt = TableInventoryTransactionData._GetInventoryCountSheetDetailByCountSheetID(CountSheetID, _systemConstants);
            CountSheetDetails = dt;
            System.Data.DataRow[] dr = dt.Select();
            dgv_CountSheetDetail.Rows.Clear();
            for (int i = 0; i < dr.Length; i++)
            {
                dgv_CountSheetDetail.Rows.Add(
                  dr[i]["Material"],
                  dr[i]["CountUnit"],
                  dr[i]["LocationName"],
                  dr[i]["AreaName"],
                  dr[i]["CountSheetName"]                 
                    );
                dgv_CountSheetDetail.Rows[i].Tag = dr[i];
            }
        }

        /// <summary>
        /// Rebuilds the batch list from the stored batches. If CurrentBatchID equals the first
        /// row's ID plus one, that unsaved number is listed first: with rows 7, 6 and
        /// CurrentBatchID 8 the items are 8, 7, 6. With no stored batches the list stays empty and
        /// Tag keeps its earlier value.
        /// </summary>
        private void initCountingBatch()
        {
            System.Data.DataTable dt = new DataTable();
            cmbCountBatch.Items.Clear();
            dt = TableInventoryTransactionData._GetInventoryCountBatch(_systemConstants);
            DataRow[] dr = dt.Select();
            if (dr.Length > 0)
            {
                int ii = Convert.ToInt32(dr[0]["InventoryCountBatchID"])+1 ;
                if (CurrentBatchID == ii)
                {
                    cmbCountBatch.Items.Add(ii.ToString());
                }
                for (int i = 0; i < dr.Length; i++)
                {
                    int j = Convert.ToInt32(dr[i]["InventoryCountBatchID"]);
                    cmbCountBatch.Items.Add(j.ToString());
                }
                // Kept for the index mapping in cmbCountBatch_SelectedIndexChanged and for
                // numbering in btnBatchNew_Click.
                cmbCountBatch.Tag = dr;
            } 
        }
        /// <summary>
        /// Binds the counting sheet combo to the sheets returned for CurrentBatchID, showing
        /// CountSheetName and using CountSheetID as the value that
        /// cmbCountingCountSheet_SelectedIndexChanged converts.
        /// </summary>
        private void InitCountingSheet()
        {
            System.Data.DataTable dt = new DataTable();

            dt = TableInventoryTransactionData._GetInventoryCountSheet(_systemConstants, CurrentBatchID);

            cmbCountingSheet.DataSource = dt;
            cmbCountingSheet.DisplayMember = "CountSheetName";
            cmbCountingSheet.ValueMember = "CountSheetID";
            cmbCountingSheet.Update();
            cmbCountingSheet.Refresh();       
        }

        /// <summary>
        /// Disables the detail buttons until a detail row is clicked and lists all sheets with
        /// CountSheetID in each Tag. It then binds cmbCountSheet to the same table, selects the
        /// first sheet and calls the change handler directly. With no sheets, SelectedValue is
        /// null, Convert.ToInt32 gives 0, and CurrentCountSheetID 0 turns the detail add, edit and
        /// delete into no-ops.
        /// </summary>
        private void initCountSheet()
        {
            btnUp.Enabled = false;
            btnDown.Enabled = false;
            btnEditDetail.Enabled = false;
            btnDelDetail.Enabled = false;

            System.Data.DataTable dt = TableInventoryTransactionData._GetInventoryCountSheet(_systemConstants);
            System.Data.DataRow[] dr = dt.Select();
            dgv_CountSheet.Rows.Clear();
            for (int i = 0; i < dr.Length; i++)
            {
                dgv_CountSheet.Rows.Add(
                    dr[i]["CountSheetName"]
                    );
                dgv_CountSheet.Rows[i].Tag = dr[i]["CountSheetID"];
            }

            cmbCountSheet.DataSource = dt;
            cmbCountSheet.DisplayMember = "CountSheetName";
            cmbCountSheet.ValueMember = "CountSheetID";
            cmbCountSheet.Update();
            cmbCountSheet.Refresh();

            if (cmbCountSheet.Items.Count > 0)
            {
                cmbCountSheet.SelectedIndex = 0;
            }
            cmbCountSheet_SelectedIndexChanged(null, null);
        }



        /// <summary>
        /// Lists locations with LocationID in each Tag for dgv_Location_Click.
        /// </summary>
        private void initLocation()
        {
            System.Data.DataTable dt = TableInventoryTransactionData._GetInventoryLocation(_systemConstants);
            System.Data.DataRow[] dr = dt.Select();
            dgv_Location.Rows.Clear();
            for (int i = 0; i < dr.Length; i++)
            {
                dgv_Location.Rows.Add(
                    dr[i]["LocationName"]
                    );
                dgv_Location.Rows[i].Tag = dr[i]["LocationID"];
            }
        }
        /// <summary>
        /// Lists areas with AreaID in each Tag for dgv_Area_Click.
        /// </summary>
        private void initArea()
        {
            System.Data.DataTable dt = TableInventoryTransactionData._GetInventoryArea(_systemConstants);
            System.Data.DataRow[] dr = dt.Select();
            dgv_Area.Rows.Clear();
            for (int i = 0; i < dr.Length; i++)
            {
                dgv_Area.Rows.Add(
                    dr[i]["AreaName"]
                    );
                dgv_Area.Rows[i].Tag = dr[i]["AreaID"];
            }
        }

        /// <summary>
        /// A blank or whitespace-only name returns without a call. With a clicked ID the area is
        /// renamed, and with ID 0 it is inserted. On success the ID and text are cleared and the
        /// grid reloaded. On failure the message is shown and both are kept, so the user can retry.
        /// </summary>
        private void SaveArea()
        {
            string err;
            string Area = tArea.Text.Trim();
            if (Area.Length < 1)
                return;


            InventoryArea ia = new InventoryArea();
            ia.AreaID = ID;
            ia.AreaName = Area;
            if (ID > 0)
            {
                err = TableInventoryTransactionData._UpdateInventoryArea(_systemConstants, ia);
            }
            else
            {
                err = TableInventoryTransactionData._InsertNewInventoryArea(_systemConstants, ia);
            }

            if (err != null && err.Length > 0)
            {
                MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + err);
            }
            else
            {
                ID = 0;
                tArea.Text = string.Empty;
                initArea();
            }
        }
        /// <summary>
        /// With ID 0 no call is made and err stays null, so it takes the success branch: the text
        /// is cleared and the grid reloaded.
        /// </summary>
        private void DeleteArea()
        {
            string err;
            InventoryArea ia = new InventoryArea();
            ia.AreaID = ID;
            if (ID > 0)
            {
                err = TableInventoryTransactionData._DeleteInventoryArea(_systemConstants, ia);
            }
            else err = null;

            if (err != null && err.Length > 0)
            {
                MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + err);
            }
            else
            {
                ID = 0;
                tArea.Text = string.Empty;
                initArea();
            }
        }

        /// <summary>
        /// Same insert-or-update rule as SaveArea, applied to locations.
        /// </summary>
        private void SaveLocation()
        {
            string err;
            string Location = tLocation.Text.Trim();

            if (Location.Length < 1)
                return;

            InventoryLocation il = new InventoryLocation();
            il.LocationID = ID;
            il.LocationName = Location;
            if (ID > 0)
            {
                err = TableInventoryTransactionData._UpdateInventoryLocation(_systemConstants, il);
            }
            else
            {
                err = TableInventoryTransactionData._InsertNewInventoryLocation(_systemConstants, il);
            }

            if (err != null && err.Length > 0)
            {
                MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + err);
            }
            else
            {
                ID = 0;
                tLocation.Text = string.Empty;
                initLocation();
            }
        }
        /// <summary>
        /// Same as DeleteArea for locations; ID 0 only clears and reloads.
        /// </summary>
        private void DeleteLocation()
        {
            string err;
            InventoryLocation il = new InventoryLocation();
            il.LocationID = ID;
            if (ID > 0)
            {
                err = TableInventoryTransactionData._DeleteInventoryLocation(_systemConstants, il);
            }
            else err = null;

            if (err != null && err.Length > 0)
            {
                MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + err);
            }
            else
            {
                ID = 0;
                tLocation.Text = string.Empty;
                initLocation();
            }
        }

        /// <summary>
        /// Same insert-or-update rule for count sheets. On success initCountSheet rebinds
        /// cmbCountSheet, so the selection returns to the first sheet.
        /// </summary>
        private void SaveCountSheet()
        {
            string err;
            string CountSheet = tCountSheet.Text.Trim();
           
            if (CountSheet.Length < 1)
                return;

            InventoryCountSheet ics = new InventoryCountSheet();
            ics.CountSheetID = ID;
            ics.CountSheetName = CountSheet;
            if (ID > 0)
            {
                err = TableInventoryTransactionData._UpdateInventoryCountSheet(_systemConstants,ics);
            }
            else
            {
                err = TableInventoryTransactionData._InsertNewInventoryCountSheet(_systemConstants, ics);
            }

            if (err != null && err.Length > 0)
            {
                MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:")+err);
            }
            else
            {
                ID = 0;
                tCountSheet.Text = string.Empty;
                initCountSheet();
            }
        }
        /// <summary>
        /// Same as DeleteArea for count sheets. A successful delete rebinds the sheet combo and
        /// reloads the details of the first sheet.
        /// </summary>
        private void DeleteCountSheet()
        {
            string err;
            InventoryCountSheet ics = new InventoryCountSheet();
            ics.CountSheetID = ID;
            if (ID > 0)
            {
                err = TableInventoryTransactionData._DeleteInventoryCountSheet(_systemConstants, ics);
            }
            else err = null;
           
            if (err != null && err.Length > 0)
            {
                MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + err);
            }
            else
            {
                ID = 0;
                tCountSheet.Text = string.Empty;
                initCountSheet();
            }
        }

        /// <summary>
        /// Returns true when nothing needs saving or everything saved, and false after showing an
        /// error; btnPost_Click posts only on true. A row counts as changed when its typed text
        /// differs from the loaded Quantity as text. Loaded 5 and typed 5 is skipped, but typed 5.0
        /// is saved again. A conversion failure in any row aborts before anything is written.
        /// </summary>
        private bool SaveCounting()
        {
            int count = dgv_counting.Rows.Count;

            // An empty grid counts as success, so a batch with no rows can still be posted.
            if (count < 1)
                return true;
            
            System.Collections.Generic.List<InventoryCount> list= new System.Collections.Generic.List<InventoryCount>();

            try
            {
                // Empty or non-numeric batch text gives 0 in cmbCountBatch_SelectedIndexChanged,
                // and such counts are saved under batch 1.
                if (CurrentBatchID == 0) CurrentBatchID = 1;

                for (int i = 0; i < count ; i++)
                {
                    try
                    {
                        string newqty = dgv_counting.Rows[i].Cells[0].Value.ToString();
                       
                        string oldqty = string.Empty;
                        DataRow d = (DataRow)dgv_counting.Rows[i].Tag;

                        // A DataRow field holds DBNull rather than null, and DBNull turns into an
                        // empty string. So a never-counted row that stays blank is not a change,
                        // and any typed value is.
                        if (d["Quantity"]!= null)
                        {
                            oldqty = d["Quantity"].ToString();
                        }
                        if (newqty != oldqty)
                        {
                            InventoryCount ic = new InventoryCount();
                            // Prefixing "0" makes DBNull read as 0, and 12 becomes "012", which is
                            // still 12. A negative value would become "0-3", which fails to parse,
                            // and the save fails.
                            ic.InventoryCountID = Convert.ToInt32("0" + d["InventoryCountID"]);
                            ic.CountUnitTypeID = Convert.ToInt32("0" + d["CountUnitTypeID"]);
                            ic.AreaID = Convert.ToInt32("0" + d["AreaID"]);
                            ic.InventoryCountBatchID = CurrentBatchID;
                            ic.LocationID = Convert.ToInt32("0" + d["LocationID"]);
                            ic.MaterialDataID = Convert.ToInt32("0" + d["MaterialDataID"]);
                            ic.CountSheetDetailID = Convert.ToInt32("0" + d["CountSheetDetailID"]);
                            ic.CodeMaterialUnitID = Convert.ToInt32("0" + d["CodeMaterialUnitID"]);
                            // Parsed with the current culture; text that is not a number throws,
                            // and the outer catch shows the message and returns false.
                            ic.Quantity = Convert.ToDouble(newqty);
                            ic.UserID = Convert.ToInt32("0" + _systemConstants._LoginUserInfoID);
                            list.Add(ic);
                        }
                    }
                    catch { throw; }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return false;
            }
            // With no changed rows nothing is written, not even the batch record.
            if (list.Count < 1)
            {
                return true;
            }

            string err = null;

            // The batch record, with the picker's time and the user, is saved before any count
            // that refers to it.
            InventoryCountBatch icb = new InventoryCountBatch();
            icb.InventoryCountBatchID = CurrentBatchID;
            icb.InventoryCountDateTime = Dtp.Value;
            icb.UserID = Convert.ToInt32("0" + _systemConstants._LoginUserInfoID);
            err =TableInventoryTransactionData._SaveInventoryCountBatch(_systemConstants, icb);
            if (err != null && err.Length > 0)
            {
                MessageBox.Show(BELVANIA.Language.Get("SaveFail", "save fail,Error:") + err);
                return false;
            }

            // Counts are saved one at a time. The first failure returns false, and the counts
            // saved before it stay written.
            foreach (InventoryCount ic in list)
            {
                err = TableInventoryTransactionData._SaveInventoryCount(_systemConstants, ic);
                if (err != null && err.Length > 0)
                {
                    MessageBox.Show(BELVANIA.Language.Get("SaveFail", "save fail,Error:") + err);
                    return false;
                }
            }

            if (err == null)
            {
                // Reloading the grid rereads the stored quantities, so the next save compares
                // against what was just written.
                cmbCountingCountSheet_SelectedIndexChanged(null, null);
                MessageBox.Show(BELVANIA.Language.Get("SaveSuccessfully", "save successfully!"));
            }
            // Rebuilt so a batch number saved for the first time now appears as a stored batch.
            initCountingBatch();
            return true;
        }

        /// <summary>
        /// Marks CurrentBatchID as posted by updating the batch with PostDateTime set to now, along
        /// with the picker time and the user. Errors are only shown; btnPost_Click does the refresh
        /// afterwards.
        /// </summary>
        private void SavePost()
        {
            string err;

            InventoryCountBatch icb = new InventoryCountBatch();
            icb.InventoryCountBatchID = CurrentBatchID;
            icb.InventoryCountDateTime = Dtp.Value;
            icb.PostDateTime = DateTime.Now;
            icb.UserID = Convert.ToInt32("0" + _systemConstants._LoginUserInfoID);
            err=TableInventoryTransactionData._UpdateInventoryCountBatch(_systemConstants, icb);
            if (err != null && err.Length > 0)
            {
                MessageBox.Show(BELVANIA.Language.Get("SaveFail", "save fail,Error:") + err);
                return;
            }
            
        }

        /// <summary>
        /// Opens the detail dialog for the current sheet with the loaded detail table. Only an OK
        /// result reloads the details, through cmbCountSheet_SelectedIndexChanged.
        /// </summary>
        private void btnAddDetail_Click(object sender, EventArgs e)
        {
            if (CurrentCountSheetID < 1)
            {
                return;
            }
            FrmCountSheetDetail f = new FrmCountSheetDetail(_systemConstants, CurrentCountSheetID,CountSheetDetails);
            if (DialogResult.OK == f.ShowDialog())
            {
                cmbCountSheet_SelectedIndexChanged(null, null);
            }
        }

        /// <summary>
        /// Passes ID and the selected row's display values into the dialog. Any exception, such as
        /// a missing current row, is swallowed. In every case edit and delete end up disabled, so a
        /// row must be clicked again.
        /// </summary>
        private void btnEditDetail_Click(object sender, EventArgs e)
        {
            if (CurrentCountSheetID == 0)
            {
                return;
            }
            try
            {
                DataRow dr = (DataRow)dgv_CountSheetDetail.CurrentRow.Tag;
                FrmCountSheetDetail f = new FrmCountSheetDetail(_systemConstants, 
                    CurrentCountSheetID,                   
                    ID,
                    dr["Material"].ToString(),
                    dr["CountUnit"].ToString(),
                    dr["CountUnitType"].ToString(),
                    dr["LocationName"].ToString(),
                    dr["AreaName"].ToString(),
                    CountSheetDetails
                    );
                if (DialogResult.OK == f.ShowDialog())
                {
                    cmbCountSheet_SelectedIndexChanged(null, null);
                }
            }
            catch { }
            btnDelDetail.Enabled = false;
            btnEditDetail.Enabled = false;

        }

        /// <summary>
        /// After confirmation, deletes the detail whose key is in ID and reloads the sheet's
        /// details on success. Edit and delete are disabled afterwards, whatever the outcome.
        /// </summary>
        private void btnDelDetail_Click(object sender, EventArgs e)
        {

            if (CurrentCountSheetID == 0)
            {
                return;
            }
            if(DialogResult.Cancel 
                == MessageBox.Show(BELVANIA.Language.Get("DoYouWantToDeleteTheRecord", "Do you want to delete the record?"),BELVANIA.Language.Get("DELETE", "DELETE"), MessageBoxButtons.OKCancel) )
                {
                    return;
                }
            
            string err=null;
            try
            {
                 err = TableInventoryTransactionData._DeleteInventoryCountSheetDetail(_systemConstants,ID);
                    if (err != null && err.Length > 0)
                    {
                        MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + err);
                    }
                    else
                    { 
                        cmbCountSheet_SelectedIndexChanged(null, null);
                    }
            }
            catch { }
            btnDelDetail.Enabled = false;
            btnEditDetail.Enabled = false;
        }

        /// <summary>
        /// A null SelectedValue converts to 0 and loads the details of sheet 0. A value that cannot
        /// be converted throws, and the grid is left as it was.
        /// </summary>
        private void cmbCountSheet_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                CurrentCountSheetID = Convert.ToInt32(cmbCountSheet.SelectedValue);
                initCountSheetDetail(CurrentCountSheetID);
            }
            catch {}
        }

        /// <summary>
        /// Uses CurrentBatchID, so the counting grid shows the quantities of the batch selected in
        /// cmbCountBatch.
        /// </summary>
        private void cmbCountingCountSheet_SelectedIndexChanged(object sender, EventArgs e)
        {
             try
            {
                CurrentCountSheetID = Convert.ToInt32(cmbCountingSheet.SelectedValue);
                initCountingCountSheetDetail(CurrentCountSheetID, CurrentBatchID);
            }
            catch {}
        }

        private void btnCountingSave_Click(object sender, EventArgs e)
        {
            SaveCounting();
        }

        /// <summary>
        /// Save and Post start enabled, and the batch number comes from the text with a "0" prefix,
        /// so empty text gives 0. If the item maps to a stored row, its count time is shown. If its
        /// PostDateTime also converts, both buttons are disabled because the batch is posted. With
        /// no selection the picker is set to now.
        /// </summary>
        private void cmbCountBatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnCountingSave.Enabled = true;
            btnPost.Enabled = true;
            CurrentBatchID = Convert.ToInt32("0" + cmbCountBatch.Text);
            int i = cmbCountBatch.SelectedIndex;
            if (i >= 0)
            {
                try
                {
                    DataRow[] dr = (DataRow[])cmbCountBatch.Tag;
                    // An unsaved current batch listed first has no stored row, so later items sit one
                    // index past their rows.
                    i -= cmbCountBatch.Items.Count - dr.Length;
                    // With items 8, 7, 6 and two stored rows, choosing 7 (index 1) gives 1 - (3 -
                    // 2) = 0, the row for 7. Choosing the unsaved 8 gives -1, which throws, so the
                    // batch stays editable and the picker is unchanged.
                    Dtp.Value = Convert.ToDateTime(dr[i]["InventoryCountDateTime"]);
                    // Converting PostDateTime acts as the posted test: a DBNull value throws here
                    // and skips the two lines that lock the batch.
                    DateTime p = Convert.ToDateTime(dr[i]["PostDateTime"]);
                    btnCountingSave.Enabled = false;
                    btnPost.Enabled = false;
                }
                catch { }
            }
            else
            {
                Dtp.Value = DateTime.Now;
            }
            // Rebinds the counting sheets for the batch just chosen.
            InitCountingSheet();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            SetSortOrder(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            SetSortOrder(1);
        }
        /// <summary>
        /// Swaps SortOrder between the selected detail and the row Pos places away by writing each
        /// row back with the other's value. With rows at index 2 (SortOrder 30) and 1 (SortOrder
        /// 20) and Pos -1, row 2 is saved with 20 and row 1 with 30. Moving past the first or last
        /// row returns without a write. The first update stays written if the second fails. Any
        /// exception, such as no current row, is swallowed.
        /// </summary>
        private void SetSortOrder(int Pos)
        {
            try
            {
                DataRow dr = (DataRow)dgv_CountSheetDetail.CurrentRow.Tag;

                int csdidf = Convert.ToInt32(dr["CountSheetDetailID"]);
                int sortorderf = Convert.ToInt32(dr["SortOrder"]);
                int r = dgv_CountSheetDetail.CurrentRow.Index + Pos;
                if (r < 0 || r == dgv_CountSheetDetail.Rows.Count)
                {
                    return;
                }
                DataRow dr1 = (DataRow)dgv_CountSheetDetail.Rows[r].Tag;
                int csdids = Convert.ToInt32(dr1["CountSheetDetailID"]);
                int sortorders = Convert.ToInt32(dr1["SortOrder"]);


                string err;

                int csdid = csdidf;
                int csid = Convert.ToInt32(dr["CountSheetID"]);
                int msid = Convert.ToInt32(dr["MaterialDataID"]);
                int lid = Convert.ToInt32(dr["LocationID"]);
                int aid = Convert.ToInt32(dr["AreaID"]);
                int so = sortorders;
                int cutid = Convert.ToInt32(dr["CountUnitTypeID"]);
                int cmuid = Convert.ToInt32(dr["CodeMaterialUnitID"]);
                err = TableInventoryTransactionData._UpdateInventoryCountSheetDetail(_systemConstants,csdid, csid, msid, lid, aid, so, cutid, cmuid);
                if (err != null && err.Length > 0)
                {
                    MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + err);
                    return;
                }

                csdid = csdids;
                csid = Convert.ToInt32(dr1["CountSheetID"]);
                msid = Convert.ToInt32(dr1["MaterialDataID"]);
                lid = Convert.ToInt32(dr1["LocationID"]);
                aid = Convert.ToInt32(dr1["AreaID"]);
                so = sortorderf;
                cutid = Convert.ToInt32(dr1["CountUnitTypeID"]);
                cmuid = Convert.ToInt32(dr1["CodeMaterialUnitID"]);
                err = TableInventoryTransactionData._UpdateInventoryCountSheetDetail(_systemConstants,csdid, csid, msid, lid, aid, so, cutid, cmuid);
                if (err != null && err.Length > 0)
                {
                    MessageBox.Show(BELVANIA.Language.Get("SaveFail", "Save fail, Error:") + err);
                    return;
                }


                // After the reload, the selection is taken off row 0 and row r, the neighbour's
                // former position, becomes current, where the moved row is expected after the
                // swap.
                initCountSheetDetail(csid);
                dgv_CountSheetDetail.Rows[0].Selected = false;

                dgv_CountSheetDetail.Rows[r].Cells[0].Selected = true;
                dgv_CountSheetDetail.Rows[r].Selected = true;
                dgv_CountSheetDetail.CurrentCell = dgv_CountSheetDetail.Rows[r].Cells[0];
            }
            catch { }
        }

        /// <summary>
        /// Numbers a new batch one past the first stored batch row, e.g. 7 gives 8. With no stored
        /// batches the null Tag makes the cast or the index throw, and numbering starts at 1. The
        /// number is written into the combo text, not its items. It becomes a stored batch only
        /// when SaveCounting saves it.
        /// </summary>
        private void btnBatchNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataRow[] dr = (DataRow[])cmbCountBatch.Tag;
                CurrentBatchID=Convert.ToInt32(dr[0]["InventoryCountBatchID"]) + 1;
            }
            catch
            { CurrentBatchID = 1; }

            Dtp.Value = DateTime.Now;
            cmbCountBatch.Text = CurrentBatchID.ToString();
            InitCountingSheet();
            // Called directly because changing the combo text alone does not reload the counting
            // grid for the new batch.
            cmbCountingCountSheet_SelectedIndexChanged(null, null);
            btnCountingSave.Enabled = true;
            btnPost.Enabled = true;
        }

        /// <summary>
        /// Asks first, then saves pending counts. Only when that save returns true is the batch
        /// marked posted, the batch list rebuilt, and Save and Post disabled.
        /// </summary>
        private void btnPost_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(BELVANIA.Language.Get("DoYouWantToPOSTtheBatch", "Do you want to POST the batch?")
                ,BELVANIA.Language.Get("Batch", "Batch")
                , MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            if (SaveCounting())
            {
                SavePost();
                initCountingBatch();
                btnCountingSave.Enabled = false;
                btnPost.Enabled = false;
            }
        }

        /// <summary>
        /// Deletes the sheet picked in the sheet list only after OK. Cancel, which is also the
        /// result of closing the box, returns without a call.
        /// </summary>
        private void btnDeleteSheet_Click(object sender, EventArgs e)
        {
            if (DialogResult.Cancel ==
                MessageBox.Show(
                    BELVANIA.Language.Get("DoYouWantToDeleteTheRecord", "Do you want to delete the record?"),
                     BELVANIA.Language.Get("DELETE", "DELETE"),
                    MessageBoxButtons.OKCancel))
            {
                return;
            }
            DeleteCountSheet();
        }

        /// <summary>
        /// Same confirmation step before DeleteLocation acts on the picked ID.
        /// </summary>
        private void btnDeleteLocation_Click(object sender, EventArgs e)
        {
            if (DialogResult.Cancel ==
                MessageBox.Show(
                    BELVANIA.Language.Get("DoYouWantToDeleteTheRecord", "Do you want to delete the record?"),
                     BELVANIA.Language.Get("DELETE", "DELETE"),
                    MessageBoxButtons.OKCancel))
            {
                return;
            }
            DeleteLocation();
        }

        /// <summary>
        /// Same confirmation step before DeleteArea acts on the picked ID.
        /// </summary>
        private void btnDeleteArea_Click(object sender, EventArgs e)
        {
            if (DialogResult.Cancel ==
                MessageBox.Show(
                    BELVANIA.Language.Get("DoYouWantToDeleteTheRecord", "Do you want to delete the record?"),
                     BELVANIA.Language.Get("DELETE", "DELETE"),
                    MessageBoxButtons.OKCancel))
            {
                return;
            }
            DeleteArea();
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// The component container is disposed only when called with disposing true. The base
			// form then disposes its controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the layout: four tab pages in the order counting, count sheet, location, area,
		/// which gives the indexes that tabControlCounting_SelectedIndexChanged switches on. It
		/// also sets the grid column orders that the init methods' Rows.Add values must follow.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InventoryCounting));
            this.LblCategory = new System.Windows.Forms.Label();
            this.tabControlCounting = new System.Windows.Forms.TabControl();
            this.tabPageCounting = new System.Windows.Forms.TabPage();
            this.btnBatchNew = new System.Windows.Forms.Button();
            this.btnPost = new System.Windows.Forms.Button();
            this.lblCountBatch = new System.Windows.Forms.Label();
            this.cmbCountBatch = new System.Windows.Forms.ComboBox();
            this.Dtp = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.gbCountingItem = new System.Windows.Forms.GroupBox();
            this.dgv_counting = new System.Windows.Forms.DataGridView();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CountingUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCountingSave = new System.Windows.Forms.Button();
            this.lblCountSheet = new System.Windows.Forms.Label();
            this.cmbCountingSheet = new System.Windows.Forms.ComboBox();
            this.tabPageCountSheet = new System.Windows.Forms.TabPage();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnDelDetail = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.gbCountsheetAdd = new System.Windows.Forms.GroupBox();
            this.btnDeleteSheet = new System.Windows.Forms.Button();
            this.btnCloseCountSheet = new System.Windows.Forms.Button();
            this.btnCountSheetOK = new System.Windows.Forms.Button();
            this.tCountSheet = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dgv_CountSheet = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnEditDetail = new System.Windows.Forms.Button();
            this.btnAddDetail = new System.Windows.Forms.Button();
            this.btnAddCountSheet = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbCountSheet = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgv_CountSheetDetail = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CountUnit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Location = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Area = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageLocation = new System.Windows.Forms.TabPage();
            this.btnDeleteLocation = new System.Windows.Forms.Button();
            this.btnLocationAdd = new System.Windows.Forms.Button();
            this.tLocation = new System.Windows.Forms.TextBox();
            this.LblLocationName = new System.Windows.Forms.Label();
            this.dgv_Location = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageArea = new System.Windows.Forms.TabPage();
            this.btnDeleteArea = new System.Windows.Forms.Button();
            this.btnAreaAdd = new System.Windows.Forms.Button();
            this.tArea = new System.Windows.Forms.TextBox();
            this.lblArea = new System.Windows.Forms.Label();
            this.dgv_Area = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabControlCounting.SuspendLayout();
            this.tabPageCounting.SuspendLayout();
            this.gbCountingItem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_counting)).BeginInit();
            this.tabPageCountSheet.SuspendLayout();
            this.gbCountsheetAdd.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_CountSheet)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_CountSheetDetail)).BeginInit();
            this.tabPageLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Location)).BeginInit();
            this.tabPageArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Area)).BeginInit();
            this.SuspendLayout();
            // 
            // LblCategory
            // 
            this.LblCategory.Location = new System.Drawing.Point(61, 91);
            this.LblCategory.Name = "LblCategory";
            this.LblCategory.Size = new System.Drawing.Size(87, 20);
            this.LblCategory.TabIndex = 2;
            this.LblCategory.Text = "Category:";
            this.LblCategory.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabControlCounting
            // 
            this.tabControlCounting.Controls.Add(this.tabPageCounting);
            this.tabControlCounting.Controls.Add(this.tabPageCountSheet);
            this.tabControlCounting.Controls.Add(this.tabPageLocation);
            this.tabControlCounting.Controls.Add(this.tabPageArea);
            this.tabControlCounting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlCounting.Location = new System.Drawing.Point(0, 0);
            this.tabControlCounting.Name = "tabControlCounting";
            this.tabControlCounting.SelectedIndex = 0;
            this.tabControlCounting.Size = new System.Drawing.Size(880, 398);
            this.tabControlCounting.TabIndex = 13;
            // 
            // tabPageCounting
            // 
            this.tabPageCounting.Controls.Add(this.btnBatchNew);
            this.tabPageCounting.Controls.Add(this.btnPost);
            this.tabPageCounting.Controls.Add(this.lblCountBatch);
            this.tabPageCounting.Controls.Add(this.cmbCountBatch);
            this.tabPageCounting.Controls.Add(this.Dtp);
            this.tabPageCounting.Controls.Add(this.label3);
            this.tabPageCounting.Controls.Add(this.gbCountingItem);
            this.tabPageCounting.Controls.Add(this.btnCountingSave);
            this.tabPageCounting.Controls.Add(this.lblCountSheet);
            this.tabPageCounting.Controls.Add(this.cmbCountingSheet);
            this.tabPageCounting.Location = new System.Drawing.Point(4, 24);
            this.tabPageCounting.Name = "tabPageCounting";
            this.tabPageCounting.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCounting.Size = new System.Drawing.Size(872, 370);
            this.tabPageCounting.TabIndex = 0;
            this.tabPageCounting.Text = "Counting";
            this.tabPageCounting.UseVisualStyleBackColor = true;
            // 
            // btnBatchNew
            // 
            this.btnBatchNew.Location = new System.Drawing.Point(145, 8);
            this.btnBatchNew.Name = "btnBatchNew";
            this.btnBatchNew.Size = new System.Drawing.Size(45, 25);
            this.btnBatchNew.TabIndex = 14;
            this.btnBatchNew.Text = "New";
            this.btnBatchNew.UseVisualStyleBackColor = true;
            this.btnBatchNew.Click += new System.EventHandler(this.btnBatchNew_Click);
            // 
            // btnPost
            // 
            this.btnPost.Location = new System.Drawing.Point(806, 9);
            this.btnPost.Name = "btnPost";
            this.btnPost.Size = new System.Drawing.Size(60, 25);
            this.btnPost.TabIndex = 15;
            this.btnPost.Text = "Post";
            this.btnPost.UseVisualStyleBackColor = true;
            this.btnPost.Click += new System.EventHandler(this.btnPost_Click);
            // 
            // lblCountBatch
            // 
            this.lblCountBatch.Location = new System.Drawing.Point(10, 9);
            this.lblCountBatch.Name = "lblCountBatch";
            this.lblCountBatch.Size = new System.Drawing.Size(84, 20);
            this.lblCountBatch.TabIndex = 14;
            this.lblCountBatch.Text = "Count Batch:";
            this.lblCountBatch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCountBatch
            // 
            this.cmbCountBatch.FormattingEnabled = true;
            this.cmbCountBatch.Location = new System.Drawing.Point(100, 9);
            this.cmbCountBatch.Name = "cmbCountBatch";
            this.cmbCountBatch.Size = new System.Drawing.Size(44, 23);
            this.cmbCountBatch.TabIndex = 1;
            this.cmbCountBatch.SelectedIndexChanged += new System.EventHandler(this.cmbCountBatch_SelectedIndexChanged);
            // 
            // Dtp
            // 
            this.Dtp.CustomFormat = "yyyy-MM-dd HH:mm";
            this.Dtp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.Dtp.Location = new System.Drawing.Point(306, 11);
            this.Dtp.Name = "Dtp";
            this.Dtp.Size = new System.Drawing.Size(138, 21);
            this.Dtp.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(184, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(116, 20);
            this.label3.TabIndex = 11;
            this.label3.Text = "Counting time:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // gbCountingItem
            // 
            this.gbCountingItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbCountingItem.Controls.Add(this.dgv_counting);
            this.gbCountingItem.Location = new System.Drawing.Point(10, 37);
            this.gbCountingItem.Name = "gbCountingItem";
            this.gbCountingItem.Size = new System.Drawing.Size(856, 328);
            this.gbCountingItem.TabIndex = 9;
            this.gbCountingItem.TabStop = false;
            this.gbCountingItem.Text = "Counting items";
            // 
            // dgv_counting
            // 
            this.dgv_counting.AllowUserToAddRows = false;
            this.dgv_counting.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_counting.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewCheckBoxColumn1,
            this.CountingUnit,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn6});
            this.dgv_counting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_counting.Location = new System.Drawing.Point(3, 17);
            this.dgv_counting.Name = "dgv_counting";
            this.dgv_counting.RowHeadersVisible = false;
            this.dgv_counting.RowTemplate.Height = 23;
            this.dgv_counting.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_counting.Size = new System.Drawing.Size(850, 308);
            this.dgv_counting.TabIndex = 4;
            this.dgv_counting.TabStop = false;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "Count";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            this.dataGridViewCheckBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewCheckBoxColumn1.Width = 90;
            // 
            // CountingUnit
            // 
            this.CountingUnit.HeaderText = "Count unit";
            this.CountingUnit.Name = "CountingUnit";
            this.CountingUnit.ReadOnly = true;
            this.CountingUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Material";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn7.Width = 150;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Location";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "Area";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Count sheet";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn6.Width = 180;
            // 
            // btnCountingSave
            // 
            this.btnCountingSave.Location = new System.Drawing.Point(735, 9);
            this.btnCountingSave.Name = "btnCountingSave";
            this.btnCountingSave.Size = new System.Drawing.Size(60, 25);
            this.btnCountingSave.TabIndex = 8;
            this.btnCountingSave.Text = "Save";
            this.btnCountingSave.UseVisualStyleBackColor = true;
            this.btnCountingSave.Click += new System.EventHandler(this.btnCountingSave_Click);
            // 
            // lblCountSheet
            // 
            this.lblCountSheet.Location = new System.Drawing.Point(465, 11);
            this.lblCountSheet.Name = "lblCountSheet";
            this.lblCountSheet.Size = new System.Drawing.Size(101, 20);
            this.lblCountSheet.TabIndex = 2;
            this.lblCountSheet.Text = "CountSheets:";
            this.lblCountSheet.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCountingSheet
            // 
            this.cmbCountingSheet.FormattingEnabled = true;
            this.cmbCountingSheet.Location = new System.Drawing.Point(572, 11);
            this.cmbCountingSheet.Name = "cmbCountingSheet";
            this.cmbCountingSheet.Size = new System.Drawing.Size(146, 23);
            this.cmbCountingSheet.TabIndex = 3;
            this.cmbCountingSheet.SelectedIndexChanged += new System.EventHandler(this.cmbCountingCountSheet_SelectedIndexChanged);
            // 
            // tabPageCountSheet
            // 
            this.tabPageCountSheet.Controls.Add(this.btnDown);
            this.tabPageCountSheet.Controls.Add(this.btnDelDetail);
            this.tabPageCountSheet.Controls.Add(this.btnUp);
            this.tabPageCountSheet.Controls.Add(this.gbCountsheetAdd);
            this.tabPageCountSheet.Controls.Add(this.btnEditDetail);
            this.tabPageCountSheet.Controls.Add(this.btnAddDetail);
            this.tabPageCountSheet.Controls.Add(this.btnAddCountSheet);
            this.tabPageCountSheet.Controls.Add(this.label1);
            this.tabPageCountSheet.Controls.Add(this.cmbCountSheet);
            this.tabPageCountSheet.Controls.Add(this.groupBox1);
            this.tabPageCountSheet.Location = new System.Drawing.Point(4, 24);
            this.tabPageCountSheet.Name = "tabPageCountSheet";
            this.tabPageCountSheet.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCountSheet.Size = new System.Drawing.Size(872, 370);
            this.tabPageCountSheet.TabIndex = 1;
            this.tabPageCountSheet.Text = "CountSheet";
            this.tabPageCountSheet.UseVisualStyleBackColor = true;
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(753, 6);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(32, 30);
            this.btnDown.TabIndex = 11;
            this.btnDown.Text = "↓";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnDelDetail
            // 
            this.btnDelDetail.Location = new System.Drawing.Point(586, 6);
            this.btnDelDetail.Name = "btnDelDetail";
            this.btnDelDetail.Size = new System.Drawing.Size(100, 30);
            this.btnDelDetail.TabIndex = 9;
            this.btnDelDetail.Text = "Del Detail";
            this.btnDelDetail.UseVisualStyleBackColor = true;
            this.btnDelDetail.Click += new System.EventHandler(this.btnDelDetail_Click);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(711, 6);
            this.btnUp.Name = "btnUp";
            this.btnUp.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnUp.Size = new System.Drawing.Size(32, 30);
            this.btnUp.TabIndex = 10;
            this.btnUp.Text = "↑";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // gbCountsheetAdd
            // 
            this.gbCountsheetAdd.Controls.Add(this.btnDeleteSheet);
            this.gbCountsheetAdd.Controls.Add(this.btnCloseCountSheet);
            this.gbCountsheetAdd.Controls.Add(this.btnCountSheetOK);
            this.gbCountsheetAdd.Controls.Add(this.tCountSheet);
            this.gbCountsheetAdd.Controls.Add(this.label2);
            this.gbCountsheetAdd.Controls.Add(this.dgv_CountSheet);
            this.gbCountsheetAdd.Location = new System.Drawing.Point(124, 99);
            this.gbCountsheetAdd.Name = "gbCountsheetAdd";
            this.gbCountsheetAdd.Size = new System.Drawing.Size(685, 296);
            this.gbCountsheetAdd.TabIndex = 6;
            this.gbCountsheetAdd.TabStop = false;
            // 
            // btnDeleteSheet
            // 
            this.btnDeleteSheet.Enabled = false;
            this.btnDeleteSheet.Location = new System.Drawing.Point(470, 16);
            this.btnDeleteSheet.Name = "btnDeleteSheet";
            this.btnDeleteSheet.Size = new System.Drawing.Size(99, 32);
            this.btnDeleteSheet.TabIndex = 13;
            this.btnDeleteSheet.Text = "Delete";
            this.btnDeleteSheet.UseVisualStyleBackColor = true;
            this.btnDeleteSheet.Click += new System.EventHandler(this.btnDeleteSheet_Click);
            // 
            // btnCloseCountSheet
            // 
            this.btnCloseCountSheet.Location = new System.Drawing.Point(580, 17);
            this.btnCloseCountSheet.Name = "btnCloseCountSheet";
            this.btnCloseCountSheet.Size = new System.Drawing.Size(99, 32);
            this.btnCloseCountSheet.TabIndex = 12;
            this.btnCloseCountSheet.Text = "Close";
            this.btnCloseCountSheet.UseVisualStyleBackColor = true;
            this.btnCloseCountSheet.Click += new System.EventHandler(this.btnCloseCountSheet_Click);
            // 
            // btnCountSheetOK
            // 
            this.btnCountSheetOK.Location = new System.Drawing.Point(354, 17);
            this.btnCountSheetOK.Name = "btnCountSheetOK";
            this.btnCountSheetOK.Size = new System.Drawing.Size(99, 32);
            this.btnCountSheetOK.TabIndex = 11;
            this.btnCountSheetOK.Text = "ok";
            this.btnCountSheetOK.UseVisualStyleBackColor = true;
            this.btnCountSheetOK.Click += new System.EventHandler(this.btnCountSheetAdd_Click);
            // 
            // tCountSheet
            // 
            this.tCountSheet.Location = new System.Drawing.Point(139, 23);
            this.tCountSheet.Name = "tCountSheet";
            this.tCountSheet.Size = new System.Drawing.Size(200, 21);
            this.tCountSheet.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 20);
            this.label2.TabIndex = 9;
            this.label2.Text = "CountSheet name:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgv_CountSheet
            // 
            this.dgv_CountSheet.AllowUserToAddRows = false;
            this.dgv_CountSheet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_CountSheet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_CountSheet.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn5});
            this.dgv_CountSheet.Location = new System.Drawing.Point(6, 60);
            this.dgv_CountSheet.Name = "dgv_CountSheet";
            this.dgv_CountSheet.RowHeadersVisible = false;
            this.dgv_CountSheet.RowTemplate.Height = 23;
            this.dgv_CountSheet.ShowRowErrors = false;
            this.dgv_CountSheet.Size = new System.Drawing.Size(671, 230);
            this.dgv_CountSheet.TabIndex = 8;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Countsheet name";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 500;
            // 
            // btnEditDetail
            // 
            this.btnEditDetail.Location = new System.Drawing.Point(480, 6);
            this.btnEditDetail.Name = "btnEditDetail";
            this.btnEditDetail.Size = new System.Drawing.Size(100, 30);
            this.btnEditDetail.TabIndex = 8;
            this.btnEditDetail.Text = "Edit Detail";
            this.btnEditDetail.UseVisualStyleBackColor = true;
            this.btnEditDetail.Click += new System.EventHandler(this.btnEditDetail_Click);
            // 
            // btnAddDetail
            // 
            this.btnAddDetail.Location = new System.Drawing.Point(374, 6);
            this.btnAddDetail.Name = "btnAddDetail";
            this.btnAddDetail.Size = new System.Drawing.Size(100, 30);
            this.btnAddDetail.TabIndex = 7;
            this.btnAddDetail.Text = "Add Detail";
            this.btnAddDetail.UseVisualStyleBackColor = true;
            this.btnAddDetail.Click += new System.EventHandler(this.btnAddDetail_Click);
            // 
            // btnAddCountSheet
            // 
            this.btnAddCountSheet.Location = new System.Drawing.Point(267, 6);
            this.btnAddCountSheet.Name = "btnAddCountSheet";
            this.btnAddCountSheet.Size = new System.Drawing.Size(100, 30);
            this.btnAddCountSheet.TabIndex = 5;
            this.btnAddCountSheet.Text = "Add Countsheet";
            this.btnAddCountSheet.UseVisualStyleBackColor = true;
            this.btnAddCountSheet.Click += new System.EventHandler(this.btnAddCountSheet_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 20);
            this.label1.TabIndex = 4;
            this.label1.Text = "CountSheets:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cmbCountSheet
            // 
            this.cmbCountSheet.FormattingEnabled = true;
            this.cmbCountSheet.Location = new System.Drawing.Point(115, 9);
            this.cmbCountSheet.Name = "cmbCountSheet";
            this.cmbCountSheet.Size = new System.Drawing.Size(146, 23);
            this.cmbCountSheet.TabIndex = 0;
            this.cmbCountSheet.SelectedIndexChanged += new System.EventHandler(this.cmbCountSheet_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.dgv_CountSheetDetail);
            this.groupBox1.Location = new System.Drawing.Point(8, 38);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(856, 328);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "CountSheet Details";
            // 
            // dgv_CountSheetDetail
            // 
            this.dgv_CountSheetDetail.AllowUserToAddRows = false;
            this.dgv_CountSheetDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_CountSheetDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.CountUnit,
            this.Location,
            this.Area,
            this.dataGridViewTextBoxColumn1});
            this.dgv_CountSheetDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgv_CountSheetDetail.Location = new System.Drawing.Point(3, 17);
            this.dgv_CountSheetDetail.Name = "dgv_CountSheetDetail";
            this.dgv_CountSheetDetail.RowHeadersVisible = false;
            this.dgv_CountSheetDetail.RowTemplate.Height = 23;
            this.dgv_CountSheetDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_CountSheetDetail.Size = new System.Drawing.Size(850, 308);
            this.dgv_CountSheetDetail.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Material";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 150;
            // 
            // CountUnit
            // 
            this.CountUnit.HeaderText = "Count unit";
            this.CountUnit.Name = "CountUnit";
            this.CountUnit.ReadOnly = true;
            this.CountUnit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Location
            // 
            this.Location.HeaderText = "Location";
            this.Location.Name = "Location";
            this.Location.ReadOnly = true;
            this.Location.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Area
            // 
            this.Area.HeaderText = "Area";
            this.Area.Name = "Area";
            this.Area.ReadOnly = true;
            this.Area.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Count sheet";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn1.Width = 180;
            // 
            // tabPageLocation
            // 
            this.tabPageLocation.Controls.Add(this.btnDeleteLocation);
            this.tabPageLocation.Controls.Add(this.btnLocationAdd);
            this.tabPageLocation.Controls.Add(this.tLocation);
            this.tabPageLocation.Controls.Add(this.LblLocationName);
            this.tabPageLocation.Controls.Add(this.dgv_Location);
            this.tabPageLocation.Location = new System.Drawing.Point(4, 24);
            this.tabPageLocation.Name = "tabPageLocation";
            this.tabPageLocation.Size = new System.Drawing.Size(872, 370);
            this.tabPageLocation.TabIndex = 2;
            this.tabPageLocation.Text = "Location";
            this.tabPageLocation.UseVisualStyleBackColor = true;
            // 
            // btnDeleteLocation
            // 
            this.btnDeleteLocation.Enabled = false;
            this.btnDeleteLocation.Location = new System.Drawing.Point(459, 7);
            this.btnDeleteLocation.Name = "btnDeleteLocation";
            this.btnDeleteLocation.Size = new System.Drawing.Size(99, 32);
            this.btnDeleteLocation.TabIndex = 8;
            this.btnDeleteLocation.Text = "Delete";
            this.btnDeleteLocation.UseVisualStyleBackColor = true;
            this.btnDeleteLocation.Click += new System.EventHandler(this.btnDeleteLocation_Click);
            // 
            // btnLocationAdd
            // 
            this.btnLocationAdd.Location = new System.Drawing.Point(354, 7);
            this.btnLocationAdd.Name = "btnLocationAdd";
            this.btnLocationAdd.Size = new System.Drawing.Size(99, 32);
            this.btnLocationAdd.TabIndex = 7;
            this.btnLocationAdd.Text = "Add";
            this.btnLocationAdd.UseVisualStyleBackColor = true;
            this.btnLocationAdd.Click += new System.EventHandler(this.btnLocation_Click);
            // 
            // tLocation
            // 
            this.tLocation.Location = new System.Drawing.Point(139, 13);
            this.tLocation.Name = "tLocation";
            this.tLocation.Size = new System.Drawing.Size(200, 21);
            this.tLocation.TabIndex = 6;
            // 
            // LblLocationName
            // 
            this.LblLocationName.Location = new System.Drawing.Point(8, 12);
            this.LblLocationName.Name = "LblLocationName";
            this.LblLocationName.Size = new System.Drawing.Size(125, 20);
            this.LblLocationName.TabIndex = 5;
            this.LblLocationName.Text = "Location name:";
            this.LblLocationName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgv_Location
            // 
            this.dgv_Location.AllowUserToAddRows = false;
            this.dgv_Location.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Location.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Location.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3});
            this.dgv_Location.Location = new System.Drawing.Point(8, 50);
            this.dgv_Location.Name = "dgv_Location";
            this.dgv_Location.RowHeadersVisible = false;
            this.dgv_Location.RowTemplate.Height = 23;
            this.dgv_Location.ShowRowErrors = false;
            this.dgv_Location.Size = new System.Drawing.Size(861, 317);
            this.dgv_Location.TabIndex = 1;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Location name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 500;
            // 
            // tabPageArea
            // 
            this.tabPageArea.Controls.Add(this.btnDeleteArea);
            this.tabPageArea.Controls.Add(this.btnAreaAdd);
            this.tabPageArea.Controls.Add(this.tArea);
            this.tabPageArea.Controls.Add(this.lblArea);
            this.tabPageArea.Controls.Add(this.dgv_Area);
            this.tabPageArea.Location = new System.Drawing.Point(4, 24);
            this.tabPageArea.Name = "tabPageArea";
            this.tabPageArea.Size = new System.Drawing.Size(872, 370);
            this.tabPageArea.TabIndex = 3;
            this.tabPageArea.Text = "Area";
            this.tabPageArea.UseVisualStyleBackColor = true;
            // 
            // btnDeleteArea
            // 
            this.btnDeleteArea.Enabled = false;
            this.btnDeleteArea.Location = new System.Drawing.Point(470, 6);
            this.btnDeleteArea.Name = "btnDeleteArea";
            this.btnDeleteArea.Size = new System.Drawing.Size(99, 32);
            this.btnDeleteArea.TabIndex = 12;
            this.btnDeleteArea.Text = "Delete";
            this.btnDeleteArea.UseVisualStyleBackColor = true;
            this.btnDeleteArea.Click += new System.EventHandler(this.btnDeleteArea_Click);
            // 
            // btnAreaAdd
            // 
            this.btnAreaAdd.Location = new System.Drawing.Point(354, 6);
            this.btnAreaAdd.Name = "btnAreaAdd";
            this.btnAreaAdd.Size = new System.Drawing.Size(99, 32);
            this.btnAreaAdd.TabIndex = 11;
            this.btnAreaAdd.Text = "Add";
            this.btnAreaAdd.UseVisualStyleBackColor = true;
            this.btnAreaAdd.Click += new System.EventHandler(this.btnArea_Click);
            // 
            // tArea
            // 
            this.tArea.Location = new System.Drawing.Point(139, 12);
            this.tArea.Name = "tArea";
            this.tArea.Size = new System.Drawing.Size(200, 21);
            this.tArea.TabIndex = 10;
            // 
            // lblArea
            // 
            this.lblArea.Location = new System.Drawing.Point(8, 11);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(125, 20);
            this.lblArea.TabIndex = 9;
            this.lblArea.Text = "Area name:";
            this.lblArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dgv_Area
            // 
            this.dgv_Area.AllowUserToAddRows = false;
            this.dgv_Area.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv_Area.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_Area.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn4});
            this.dgv_Area.Location = new System.Drawing.Point(8, 50);
            this.dgv_Area.Name = "dgv_Area";
            this.dgv_Area.RowHeadersVisible = false;
            this.dgv_Area.RowTemplate.Height = 23;
            this.dgv_Area.Size = new System.Drawing.Size(861, 317);
            this.dgv_Area.TabIndex = 8;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "Area name";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn4.Width = 500;
            // 
            // InventoryCounting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(880, 398);
            this.Controls.Add(this.tabControlCounting);
            this.Controls.Add(this.LblCategory);
            this.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "InventoryCounting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inventory Counting";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.InventoryCounting_Load);
            this.tabControlCounting.ResumeLayout(false);
            this.tabPageCounting.ResumeLayout(false);
            this.gbCountingItem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_counting)).EndInit();
            this.tabPageCountSheet.ResumeLayout(false);
            this.gbCountsheetAdd.ResumeLayout(false);
            this.gbCountsheetAdd.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_CountSheet)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_CountSheetDetail)).EndInit();
            this.tabPageLocation.ResumeLayout(false);
            this.tabPageLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Location)).EndInit();
            this.tabPageArea.ResumeLayout(false);
            this.tabPageArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Area)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
