/*
 * Lets the user build the product list for a counted card and enter a use count for each product.
 * Categories and products load once from PhoneOrder; clicking a category fills the product grid,
 * and clicking a product appends it to dgvItem. Column 1 of dgvItem holds the typed count in its
 * Value and the unit price in its Tag. A one-second timer totals count × price into CardValue and
 * hides the delete button when it times out. Close_Click validates the entries, sets IsChange by
 * comparing the current IDs with the preloaded ones, and closes with OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using BELVANIA.Phone;
using BELVANIA.Data;
using System.Collections.Generic;
using BELVANIA.Business;

namespace BELVANIA.GiftCard
{
    public partial class frmGiftCardItem : Form
    {
        public frmGiftCardItem()
        {
            InitializeComponent();
            Language.Set(this);

            // This is a Windows Forms timer, so Tick runs on the UI thread and can touch the grids
            // directly.
            timer1.Interval = 1000;
            timer1.Tick += timer1_Tick;
            timer1.Enabled = true;
            timer1.Start();
            this.FormClosed += (s, e) => timer1.Stop();
            // The timer stops when the form closes and restarts whenever the form becomes visible
            // again.
            this.VisibleChanged += (s, e) => { if (this.Visible) timer1.Start(); };
            this.Disposed += (s, e) => timer1.Dispose();
        }

        /// <summary>
        /// Returns 0 when there is no connectable console terminal, when the connection fails, or
        /// when the returned value does not parse as a decimal.
        /// </summary>
        private decimal GetProductPrice(int productID)
        {
            decimal nPrice = 0;
            if (App.ConsoleTerminal != null && App.ConsoleTerminal.Connectable)
            {
                SqlServer sql = new SqlServer(App.ConsoleTerminal.ConnectionString);
                if (sql.IsConn())
                {
                    sql.CmdText = string.Format(@"select Price from dbo.ProductPrice where ProductID='{0}'", productID);
                    decimal.TryParse(sql.GetValue(), out nPrice);
                }
                sql.Dispose();
            }
            return nPrice;
        }

        public string TitleText
        {
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// The rows are read only in the Load handler, so this must be set before the form is
        /// shown. Each row needs ProductName and ProductID columns.
        /// </summary>
        public DataRow[] DataItems
        {
            set { _dtItems = value; }
        }

        public bool IsChange
        {
            get { return _IsChange; }
        }

        /// <summary>
        /// Builds one "id~name~count~total~unit|" segment per dgvItem row that has a product Tag.
        /// Product 5 with count 3 and an empty third column gives "5~name~3~0~unit|".
        /// </summary>
        public string DataItemDisplay
        {
            get
            {
                string strReturn = string.Empty;
                for (int i = 0; i < dgvItem.Rows.Count; i++)
                {
                    if (dgvItem.Rows[i].Tag != null)
                    {
                        int productID = 0;
                        int.TryParse(string.Format("{0}", dgvItem.Rows[i].Tag), out productID);
                        int nCount = 0;
                        int.TryParse(string.Format("{0}", dgvItem.Rows[i].Cells[1].Value), out nCount);
                        int nTotalCount = 0;
                        int.TryParse(string.Format("{0}", dgvItem.Rows[i].Cells[2].Value), out nTotalCount);
                        Product m = new Product().Get(productID);
                        strReturn += string.Format("{0}~{1}~{2}~{3}~{4}|", productID, m.Name, nCount, nTotalCount, m.UnitName);
                    }
                }

                return strReturn;
            }
        }

        /// <summary>
        /// The array has one slot per row. A row without a Tag leaves 0 in its slot.
        /// </summary>
        public int[] DataItemIDs
        {
            get
            {
                int[] ids = new int[dgvItem.Rows.Count];
                for (int i = 0; i < dgvItem.Rows.Count; i++)
                {
                    if (dgvItem.Rows[i].Tag != null)
                        ids[i] = Convert.ToInt32(dgvItem.Rows[i].Tag);
                }

                return ids;
            }
        }

        /// <summary>
        /// This is the count × unit-price total from the most recent timer tick. Close_Click forces
        /// one last tick before returning OK.
        /// </summary>
        public decimal CardValue
        {
            get { return _CardValue; }
        }

        /// <summary>
        /// Returns 0 when the text does not parse.
        /// </summary>
        public decimal Price
        {
            get
            {
                decimal price = 0;
                decimal.TryParse(tPrice.Text, out price);
                return price;
            }
        }

        /// <summary>
        /// Holds the product IDs loaded from DataItems. This list is fixed after Load and is the
        /// baseline for IsChange.
        /// </summary>
        List<int> SelectIDSrc = new List<int>();
        /// <summary>
        /// Holds the product IDs currently in dgvItem. Adding checks it, so an ID appears at most
        /// once.
        /// </summary>
        List<int> SelectIDs = new List<int>();
        PhoneOrder po = new PhoneOrder();
        Timer timer1 = new Timer();

        DataRow[] _dtItems = null;
        bool _IsChange = false;
        decimal _CardValue = 0;
        DataTable dtCates = new DataTable();
        DataTable dtProducts = new DataTable();
        /// <summary>
        /// Records when the delete button was last shown. timer1_Tick hides the button more than 10
        /// seconds after this.
        /// </summary>
        DateTime ShowDelTime = DateTime.Now;
        void frmPhoneReservation_Load(object sender, EventArgs e)
        {
            if (_dtItems != null)
            {
                foreach (DataRow dr in _dtItems)
                {
                    // Each preloaded row gets the product ID in its row Tag and the looked-up unit
                    // price in the Tag of its count cell, the same as rows added by clicking.
                    dgvItem.Rows.Add(new object[] { string.Format("{0}", dr["ProductName"]) });
                    dgvItem.Rows[dgvItem.Rows.Count - 1].Tag = dr["ProductID"];
                    dgvItem.Rows[dgvItem.Rows.Count - 1].Height = 50;
                    dgvItem.Rows[dgvItem.Rows.Count - 1].Cells[1].Tag = GetProductPrice(Convert.ToInt32(dr["ProductID"]));
                    SelectIDs.Add(Convert.ToInt32(dr["ProductID"]));
                }

                // The baseline is copied only after every preloaded ID has been added.
                SelectIDSrc.AddRange(SelectIDs);
            }

            Phone_GetCateList();
            dgvItem.CellDoubleClick += dgvItem_CellDoubleClick;
            dgvCateList.CellClick += dgvCateList_CellClick;
            dgvCateItemList.CellClick += dgvCateItemList_CellClick;
            dgvItem.CellValueChanged += dgvItem_CellValueChanged;
            ShowCateList();
        }

        /// <summary>
        /// The tables are used only when the data set has exactly three tables. Otherwise dtCates
        /// and dtProducts stay empty, and no categories appear.
        /// </summary>
        void Phone_GetCateList()
        {
            DataSet ds = po.GetReservationData();
            if (ds != null && ds.Tables != null && ds.Tables.Count == 3)
            {
                dtCates = ds.Tables[0];
                dtProducts = ds.Tables[1];
            }
        }

        /// <summary>
        /// The grid is filled only while it is empty, so calling this again does not duplicate
        /// categories.
        /// </summary>
        void ShowCateList()
        {
            if (dgvCateList.Rows.Count < 1)
            {
                DataRow[] drs = dtCates.Select();
                if (drs != null && drs.Length > 0)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        dgvCateList.Rows.Add(new object[] { string.Format("{0}", drs[i]["ProductCategoryName"]) });
                        dgvCateList.Rows[i].Tag = drs[i]["ProductCategoryID"];
                        dgvCateList.Rows[i].Height = 55;
                    }
                }
            }
        }

        void dgvCateList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCateList.CurrentRow != null && dgvCateList.CurrentRow.Tag != null)
            {
                ShowCateItemList();
            }
        }

        /// <summary>
        /// Clears the product grid, then refills it with the products whose ProductCategoryID
        /// matches the clicked category row's Tag.
        /// </summary>
        void ShowCateItemList()
        {
            dgvCateItemList.Rows.Clear();
            int nProductCateID = Convert.ToInt32(dgvCateList.CurrentRow.Tag);
            DataRow[] drs = dtProducts.Select(string.Format("ProductCategoryID='{0}'", nProductCateID));
            if (drs != null)
            {
                int c = drs.Length;
                if (c > 0)
                {
                    for (int i = 0; i < c; i++)
                    {
                        dgvCateItemList.Rows.Add(new object[] { string.Format("{0}", drs[i]["ProductName"]) });
                        dgvCateItemList.Rows[i].Tag = drs[i]["ProductID"];
                        dgvCateItemList.Rows[i].Height = 55;
                    }
                }
            }
        }

        void dgvCateItemList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCateItemList.CurrentRow != null && dgvCateItemList.CurrentRow.Tag != null)
            {
                int nItem = Convert.ToInt32(dgvCateItemList.CurrentRow.Tag);
                // A product that is already listed is ignored, so clicking it twice adds only one
                // row.
                if (!SelectIDs.Contains(nItem))
                {
                    SelectIDs.Add(nItem);
                    int rowIndex = dgvItem.Rows.Count;
                    dgvItem.Rows.Add(new object[] { dgvCateItemList.CurrentRow.Cells[0].Value });
                    dgvItem.Rows[rowIndex].Tag = dgvCateItemList.CurrentRow.Tag;
                    dgvItem.Rows[rowIndex].Height = 50;

                    // The unit price is fetched once here and stored in the count cell's Tag.
                    // timer1_Tick multiplies the typed count by this price.
                    dgvItem.Rows[rowIndex].Cells[1].Tag = GetProductPrice(nItem);
                    dgvItem.Rows[rowIndex].Cells[1].Style.BackColor = System.Drawing.Color.White;
                }
            }
        }


        /// <summary>
        /// Shows the delete button at the double-clicked cell and restarts its 10-second display
        /// window.
        /// </summary>
        void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvItem.CurrentRow != null && dgvItem.CurrentRow.Tag != null)
            {
                Rectangle r = dgvItem.GetCellDisplayRectangle(dgvItem.CurrentCell.ColumnIndex, dgvItem.CurrentCell.RowIndex, false);
                btnDelItem.Top = r.Top + btnDelItem.Height - 10;
                btnDelItem.Visible = true;
                ShowDelTime = DateTime.Now;
            }
        }

        void dgvItem_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Every row needs a positive whole-number count. Prefixing "0" lets an empty cell parse as
        /// 0 so the &lt; 1 check catches it: "" gives "0" and is rejected, "5" gives "05" and is
        /// accepted, and "-3" gives "0-3" and fails to parse.
        /// </summary>
        void Close_Click(object sender, EventArgs e)
        {
            if (dgvItem.Rows.Count > 0)
            {
                for (int i = 0; i < dgvItem.Rows.Count; i++)
                {
                    int nCount = 0;
                    if (!int.TryParse(string.Format("0{0}", dgvItem.Rows[i].Cells[1].Value), out nCount))
                    {
                        MessageBox.Show(Language.Get("GiftCard.Item.Count.Empty", "有项目未填写使用次数"));
                        return;
                    }
                    else
                    {
                        if (nCount < 1)
                        {
                            MessageBox.Show(Language.Get("GiftCard.Item.Count.Empty", "有项目未填写使用次数"));
                            return;
                        }
                    }
                }
            }

            decimal nPrice = 0;
            // A price that is unparseable or exactly 0 blocks closing.
            if (!decimal.TryParse(tPrice.Text.Trim(), out nPrice) || nPrice == 0)
            {
                MessageBox.Show(Language.Get("GiftCard.Item.Price.Error", "计次卡售价未填写"));
                tPrice.Focus();
            }
            else
            {
                // With equal counts and every current ID present in the baseline, the list counts
                // as unchanged. This holds because neither list holds duplicates. Removing a
                // product and adding it back also counts as unchanged.
                if (SelectIDs.Count == SelectIDSrc.Count)
                {
                    foreach (int i in SelectIDs)
                    {
                        if (!SelectIDSrc.Contains(i))
                        {
                            _IsChange = true;
                            break;
                        }
                    }
                }
                else
                {
                    _IsChange = true;
                }

                // This recomputes CardValue immediately, so the caller never reads a total up to a
                // second old.
                timer1_Tick(this, EventArgs.Empty);
                this.DialogResult = DialogResult.OK;
            }

        }

        /// <summary>
        /// The ID is removed from SelectIDs together with its row, so the same product can be added
        /// again later.
        /// </summary>
        private void btnDelItem_Click(object sender, EventArgs e)
        {
            if (dgvItem.CurrentRow != null)
            {
                int nItem = Convert.ToInt32(dgvItem.CurrentRow.Tag);
                if (SelectIDs.Contains(nItem))
                    SelectIDs.Remove(nItem);

                btnDelItem.Visible = false;
                dgvItem.Rows.Remove(dgvItem.CurrentRow);
            }
        }

        /// <summary>
        /// Each tick rebuilds the total from scratch. Counts 3 and 2 with unit prices 10 and 25
        /// give 3×10 + 2×25 = 80. Cells whose text is empty or not numeric add nothing.
        /// </summary>
        void timer1_Tick(object sender, EventArgs e)
        {
            if ((DateTime.Now - ShowDelTime).TotalSeconds > 10)
            {
                btnDelItem.Visible = false;
            }

            _CardValue = 0;
            if (dgvItem.Rows.Count > 0)
            {
                for (int i = 0; i < dgvItem.Rows.Count; i++)
                {
                    string count = string.Format("{0}", dgvItem.Rows[i].Cells[1].Value);
                    decimal nCount = 0;
                    if (count.Length > 0 && decimal.TryParse(count, out nCount))
                    {
                        _CardValue += (nCount * Convert.ToDecimal(dgvItem.Rows[i].Cells[1].Tag));
                    }
                }
            }

            // Casting to double drops trailing decimal zeros, so a total of 80.00 shows as "￥80".
            lblTotalAmount.Text = "￥" + ((double)_CardValue).ToString();
        }

        private void gbItem_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes with Cancel without validating anything.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
