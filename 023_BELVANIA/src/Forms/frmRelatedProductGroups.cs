/*
 * Lists every related product group with a checkbox column, and shows the member products of the
 * clicked group in a second grid. The caller passes a table of already linked items; groups whose
 * RelatedProductGroupID appears there start checked. Checkbox toggles are recorded in _Ids, which
 * the caller reads through GetIDS. Clicking a group loads its details, which can be recolored,
 * moved up or down (both saved at once) or extended through another dialog. The add and edit
 * buttons open frmRelationProductGroup and reload the group list on OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using BELVANIA.Data;
using BELVANIA.Business;

namespace BELVANIA.Forms
{
    public partial class frmRelatedProductGroups : Form
    {
        int _RestrictionTypesID = 0;
        /// <summary>
        /// Caller's table of linked items; only its RelatedProductGroupID column is read, to pick
        /// the groups that start checked.
        /// </summary>
        DataTable _Items = null;
        /// <summary>
        /// Maps group ID to a state code: 1 means linked at load and still checked, 0 means linked
        /// at load but now unchecked, 2 means newly checked. Example: group 7 in _Items starts at
        /// 1, unchecking sets 0 and checking again sets 1; group 9 not in _Items gets 2 when
        /// checked and is removed when unchecked.
        /// </summary>
        Dictionary<int, int> _Ids = new Dictionary<int, int>();
        private System.ComponentModel.IContainer components = null;
        public Dictionary<int, int> GetIDS
        {
            get { return _Ids; }
        }
        private frmRelatedProductGroups()
        {
            InitializeComponent();

            Language.Set(this);
        }
        public frmRelatedProductGroups(int RestrictionTypesID, DataTable Items)
        {
            InitializeComponent();

            Language.Set(this);
            _RestrictionTypesID = RestrictionTypesID;
            _Items = Items;
        }

        private void frmRelatedProductGroups_Load(object sender, EventArgs e)
        {
            initRelationProductGroup();          
        }
        /// <summary>
        /// Edit, add-detail and move buttons stay disabled until a group row is clicked. The
        /// handlers are attached here, in Load, while reloads call showRelationProductGroup
        /// directly, so each handler is attached once.
        /// </summary>
        private void initRelationProductGroup()
        {
            btn_Ingredient_edit.Enabled = false;
            btn_Ingredient_detail_add.Enabled = false;
            btnMoveDown.Enabled = false;
            btnMoveUp.Enabled = false;
            
            //group events
            dgv_Ingredient_group.Click += new EventHandler(dgv_Ingredient_group_Click);
            //group details events
            dgv_Ingredient_groupDetail.Click += new EventHandler(dgv_Ingredient_groupDetail_Click);
            dgv_Ingredient_groupDetail.CellClick += new DataGridViewCellEventHandler(dgv_Ingredient_groupDetail_CellClick);
            showRelationProductGroup();
        }
        private void showRelationProductGroup()
        {
            SqlServer msdeField = new SqlServer();
            if (!msdeField.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }

            // There is no WHERE clause, so groups flagged for deletion are listed too; the flag
            // fills the third column.
            msdeField.CmdText = "Select RelatedProductGroupID,RelatedGroupName,FlagBeDeleted FROM dbo.RelatedProductGroup ";
            DataRow[] rows = msdeField.GetRows();

            // Clearing _Ids means a reload after add or edit discards the toggles made so far and
            // rebuilds the states from _Items alone.
            dgv_Ingredient_group.Rows.Clear();
            _Ids.Clear();
            for (int i = 0; i < rows.Length; i++)
            {
                dgv_Ingredient_group.Rows.Add(new object[] { false, rows[i]["RelatedGroupName"], rows[i]["FlagBeDeleted"] });
                // The Tag keeps the source DataRow; the click, edit and detail code read
                // RelatedProductGroupID from it.
                dgv_Ingredient_group.Rows[i].Tag = rows[i];

                int RelatedProductGroupID = Convert.ToInt32(rows[i]["RelatedProductGroupID"]);
                if (_Items != null && _Items.Rows.Count > 0)
                {
                    DataRow[] dr = _Items.Select(string.Format("RelatedProductGroupID='{0}'", RelatedProductGroupID));
                    if (dr.Length > 0)
                    {
                        if (!_Ids.ContainsKey(RelatedProductGroupID))
                            _Ids.Add(RelatedProductGroupID, 1);
                        dgv_Ingredient_group.Rows[i].Cells[0].Selected = true;
                        dgv_Ingredient_group.Rows[i].Cells[0].Value = true;
                    }
                }
            }
        }

        private void btn_Ingredient_add_Click(object sender, EventArgs e)
        {
            frmRelationProductGroup fgg = new frmRelationProductGroup();
            if (fgg.ShowDialog() == DialogResult.OK)
            {
                showRelationProductGroup();
            }


        }

        private void btn_Ingredient_edit_Click(object sender, EventArgs e)
        {
            if (dgv_Ingredient_group.CurrentRow != null && dgv_Ingredient_group.CurrentRow.Tag != null)
            {

                frmRelationProductGroup fgg = new frmRelationProductGroup((DataRow)dgv_Ingredient_group.CurrentRow.Tag);
                if (fgg.ShowDialog() == DialogResult.OK)
                {
                    showRelationProductGroup();
                }
            }

        }
        private void dgv_Ingredient_group_Click(object sender, EventArgs e)
        {
            btnMoveDown.Enabled = false;
            btnMoveUp.Enabled = false;
            if (dgv_Ingredient_group.CurrentRow == null || dgv_Ingredient_group.CurrentRow.Tag == null)
            {
                btn_Ingredient_edit.Enabled = false;
                btn_Ingredient_detail_add.Enabled = false;
            }
            else
            {
                // Details reload on a click in any column; only the checkbox column goes on to
                // change _Ids.
                showRelationProductGroupDetail();
                btn_Ingredient_edit.Enabled = true;
                btn_Ingredient_detail_add.Enabled = true;
                //checking for only check mark
                int currentcolindex = dgv_Ingredient_group.CurrentCell.ColumnIndex;
                if (currentcolindex != 0)
                    return;
                int ID = Convert.ToInt32(((DataRow)dgv_Ingredient_group.CurrentRow.Tag)["RelatedProductGroupID"]);
                DataGridViewCheckBoxCell checkCell = dgv_Ingredient_group.CurrentRow.Cells[0] as DataGridViewCheckBoxCell;

                // The new state is the negation of the cell's EditedFormattedValue. Only the
                // checked branch writes Value; the unchecked branch changes _Ids alone.
                bool checkFlag = !Convert.ToBoolean(checkCell.EditedFormattedValue);
                if (checkFlag)
                {
                    dgv_Ingredient_group.CurrentRow.Cells[0].Value = true;

                    if (_Ids.ContainsKey(ID))
                    {
                        if (_Ids.ContainsKey(ID))
                        {
                            if (_Ids[ID] == 0)
                            {
                                _Ids[ID] = 1;
                            }
                        }
                    }
                    else
                    {
                        // A group not linked at load is marked 2, newly added.
                        _Ids.Add(ID, 2);
                    }
                }
                else
                {
                    // A group linked at load (1) is kept as 0 so its removal stays visible to the
                    // caller; any other state is removed.
                    if (_Ids.ContainsKey(ID))
                    {
                        if (_Ids[ID] == 1)
                        {
                            _Ids[ID] = 0;
                        }
                        else
                        {
                            _Ids.Remove(ID);
                        }
                    }
                }
            }
        }

        private void showRelationProductGroupDetail()
        {
            if (dgv_Ingredient_group.CurrentRow == null || dgv_Ingredient_group.CurrentRow.Tag == null)
                return;
            SqlServer msdeField = new SqlServer();
            if (!msdeField.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }
            int RelatedProductGroupID = Convert.ToInt32(((DataRow)dgv_Ingredient_group.CurrentRow.Tag)["RelatedProductGroupID"]);

            // The ID is an integer from Convert.ToInt32. The inner join drops details with no
            // matching Product row, and a NULL SortOrder reads as 0.
            msdeField.CmdText = string.Format("Select 1 IsSelected, d.RelatedProductGroupDetailID,d.RelatedProductGroupID,d.ProductID,d.Color,p.ProductName,IsNULL(SortOrder,0) SortOrder FROM dbo.RelatedProductGroupDetails d inner join dbo.Product p on d.ProductID=p.ProductID where d.RelatedProductGroupID='{0}' Order By SortOrder ", RelatedProductGroupID);
            DataTable tbl = msdeField.GetTable();
            DataRow[] rows = tbl.Select();

            dgv_Ingredient_groupDetail.Rows.Clear();
            // The grid's Tag keeps the whole table, which btn_Ingredient_detail_add passes to
            // FrmRelaedProductGroupDetail; it stays null until a group is clicked.
            dgv_Ingredient_groupDetail.Tag = tbl;
            for (int i = 0; i < rows.Length; i++)
            {
                string strColor = Convert.ToString(rows[i]["Color"]);
                dgv_Ingredient_groupDetail.Rows.Add(new object[] { rows[i]["ProductName"], strColor });
                // An empty or one-character color code leaves the cell's default background.
                if (strColor.Length > 1)
                {
                    dgv_Ingredient_groupDetail.Rows[i].Cells[1].Style.BackColor = Utility.GetColorFromCode(strColor);


                }
                dgv_Ingredient_groupDetail.Rows[i].Tag = rows[i];

            }

        }

        private void dgv_Ingredient_groupDetail_Click(object sender, EventArgs e)
        {
            if (dgv_Ingredient_groupDetail.CurrentRow == null || dgv_Ingredient_groupDetail.CurrentRow.Tag == null)
            {
                btnMoveDown.Enabled = false;
                btnMoveUp.Enabled = false;
                return;
            }
            // Up is enabled unless the row is first, and Down unless it is last. Example: with 3
            // rows and current index 2, Up is enabled and Down disabled.
            int CurentIndex = dgv_Ingredient_groupDetail.CurrentRow.Index;
            int nextIndex = CurentIndex - 1;
            if (nextIndex >= 0)
            {
                btnMoveUp.Enabled = true;
            }
            else
            {
                btnMoveUp.Enabled = false;
            }

            nextIndex = CurentIndex + 1;
            if (nextIndex < dgv_Ingredient_groupDetail.Rows.Count)
            {
                btnMoveDown.Enabled = true;
            }
            else
            {
                btnMoveDown.Enabled = false;
            }
        }
        private void btn_Ingredient_detail_add_Click(object sender, EventArgs e)
        {
            // Any exception in the lookup or the dialog is caught and ignored, leaving the form as
            // it was.
            try
            {
                if (dgv_Ingredient_group.CurrentRow == null || dgv_Ingredient_group.CurrentRow.Tag == null)
                {
                    return;
                }
                int RelatedProductGroupID = Convert.ToInt32(((DataRow)dgv_Ingredient_group.CurrentRow.Tag)["RelatedProductGroupID"]);

                DataTable tbl = (DataTable)dgv_Ingredient_groupDetail.Tag;
                // Stops when the ID is below 1 or no details have been loaded yet.
                if (RelatedProductGroupID < 1 || tbl == null)
                {
                    return;
                }
                FrmRelaedProductGroupDetail dlg = new FrmRelaedProductGroupDetail(RelatedProductGroupID, tbl);
                if (dlg.ShowDialog() == DialogResult.OK)
                    showRelationProductGroupDetail();
            }
            catch { }
        }

        private void dgv_Ingredient_groupDetail_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to the color column; RowIndex -1 is the header.
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                ColorDialog ofd = new ColorDialog(); ;
                ofd.AllowFullOpen = true;
                ofd.AnyColor = true;
                ofd.Color = dgv_Ingredient_groupDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor;

                if (ofd.ShowDialog() == DialogResult.OK)
                {

                    //save change
                    SqlServer msdeField = new SqlServer();
                    if (!msdeField.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
                    {
                        // When the connection fails after a color was chosen, neither the grid nor
                        // the database changes.
                        return;
                    }
                    string strColor = Utility.ColorDecode(ofd.Color);

                    DataRow r = (DataRow)dgv_Ingredient_groupDetail.Rows[e.RowIndex].Tag;
                    msdeField.CmdText = "UPDATE dbo.RelatedProductGroupDetails set Color=@Color WHERE RelatedProductGroupDetailID=@RelatedProductGroupDetailID;";
                    msdeField.Param("@Color", strColor, 50);
                    msdeField.Param("@RelatedProductGroupDetailID", Convert.ToInt32(r["RelatedProductGroupDetailID"]));

                    msdeField.Execute();
                    // The cell is updated only after Execute, showing both the new background and
                    // its code text.
                    dgv_Ingredient_groupDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = ofd.Color;
                    dgv_Ingredient_groupDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = strColor;
                    dgv_Ingredient_groupDetail.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = false;

                }
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            if (dgv_Ingredient_groupDetail.CurrentRow == null || dgv_Ingredient_groupDetail.CurrentRow.Tag == null)
                return;
            int CurentIndex = dgv_Ingredient_groupDetail.CurrentRow.Index;
            int nextIndex = CurentIndex - 1;
            // The first row cannot move up.
            if (nextIndex < 0)
                return;

            SwitchPOS(CurentIndex, nextIndex);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (dgv_Ingredient_groupDetail.CurrentRow == null || dgv_Ingredient_groupDetail.CurrentRow.Tag == null)
                return;
            int CurentIndex = dgv_Ingredient_groupDetail.CurrentRow.Index;
            int nextIndex = CurentIndex + 1;
            // The last row cannot move down.
            if (nextIndex >= dgv_Ingredient_groupDetail.Rows.Count)
                return;

            SwitchPOS(CurentIndex, nextIndex);
        }

        /// <summary>
        /// Swaps two adjacent detail rows by exchanging their SortOrder values in the tagged
        /// DataRows, moves the grid row, reselects it and saves both values. Example: A (SortOrder
        /// 0) at index 0 and B (SortOrder 1) at index 1; moving B up gives Index1=1 and Index2=0,
        /// so B gets 0, A gets 1, and B's grid row goes to index 0.
        /// </summary>
        private void SwitchPOS(int Index1, int Index2)
        {
            DataGridViewRow curentRow = dgv_Ingredient_groupDetail.Rows[Index1];
            DataRow curentData = (DataRow)dgv_Ingredient_groupDetail.Rows[Index1].Tag;
            DataRow nextData = (DataRow)dgv_Ingredient_groupDetail.Rows[Index2].Tag;
            int tmpInt = Convert.ToInt32(curentData["SortOrder"]);
            curentData["SortOrder"] = nextData["SortOrder"];
            nextData["SortOrder"] = tmpInt;


            dgv_Ingredient_groupDetail.Rows.RemoveAt(Index1);
            // Removing and then inserting at Index2 works in both directions for adjacent rows:
            // moving down from 1 to 2, the old row 2 slides to 1 after RemoveAt, and inserting at
            // 2 puts the moved row after it.
            dgv_Ingredient_groupDetail.Rows.Insert(Index2, curentRow);
            dgv_Ingredient_groupDetail.CurrentCell = dgv_Ingredient_groupDetail.Rows[Index2].Cells[0];

            dgv_Ingredient_groupDetail.Rows[Index1].Selected = false;
            dgv_Ingredient_groupDetail.Rows[Index2].Selected = true;
            dgv_Ingredient_groupDetail.Rows[Index2].Cells[0].Selected = true;
            dgv_Ingredient_groupDetail.Update();
            dgv_Ingredient_groupDetail.Refresh();

            // The grid and the DataRows are already swapped here; a failed connection returns
            // without writing them.
            SqlServer msdeField = new SqlServer();
            if (!msdeField.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                return;
            }

            // Both updates go in one command so each row gets its swapped SortOrder in a single
            // Execute.
            msdeField.CmdText = "UPDATE dbo.RelatedProductGroupDetails set SortOrder=@SortOrder1 WHERE RelatedProductGroupDetailID=@RelatedProductGroupDetailID1;UPDATE dbo.RelatedProductGroupDetails set SortOrder=@SortOrder2 WHERE RelatedProductGroupDetailID=@RelatedProductGroupDetailID2;";
            //save index 1
            msdeField.Param("@SortOrder1", Convert.ToInt32(curentData["SortOrder"]));
            msdeField.Param("@RelatedProductGroupDetailID1", Convert.ToInt32(curentData["RelatedProductGroupDetailID"]));
            //save index 2
            msdeField.Param("@SortOrder2", Convert.ToInt32(nextData["SortOrder"]));
            msdeField.Param("@RelatedProductGroupDetailID2", Convert.ToInt32(nextData["RelatedProductGroupDetailID"]));
            msdeField.Execute();

            // Reruns the Up/Down enabling for the row's new position; that handler ignores its
            // arguments, so null is accepted.
            dgv_Ingredient_groupDetail_Click(null, null);

        }
    }
}
