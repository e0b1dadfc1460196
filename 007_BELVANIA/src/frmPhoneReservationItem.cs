/*
 * Lets the user build the list of products for a phone reservation. Products are picked from a
 * category list and shown in dgvItem. SelectIDs tracks the chosen product IDs, and SelectIDSrc
 * keeps the IDs loaded from DataItems so Close_Click can tell whether the set changed. Each new
 * pick must first pass CommomClass.CheckUserTime for the customer, beauticians and order time set
 * by the caller, or it is not added. Deleting a row also calls PhoneOrder.DelOrderItem at once,
 * outside the OK/cancel flow. A timer hides the delete button some time after a double-click has
 * shown it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BELVANIA.Phone;

namespace BELVANIA
{
    public partial class frmPhoneReservationItem : Form
    {
        #region 字段

        /// <summary>
        /// A copy of the preloaded IDs taken once in Load. Close_Click compares against it.
        /// </summary>
        List<int> SelectIDSrc = new List<int>();
        /// <summary>
        /// The current selection, kept in step with the rows of dgvItem. It is used to reject
        /// duplicates and to detect changes.
        /// </summary>
        List<int> SelectIDs = new List<int>();
        private int[] _UserIDs = new int[] { };
        private DateTime _OrderTime = DateTime.Now;
        private Guid _CustomerID = Guid.Empty;
        /// <summary>
        /// Rows supplied by the caller. Each must have ProductName and ProductID columns, and null
        /// means start with an empty list.
        /// </summary>
        private DataRow[] _dtItems = null;
        private PhoneOrder po = new PhoneOrder();
        private Timer timer1 = new Timer();
        private int _CustomerOrderID = 0;
        private bool _IsChange = false;

        /// <summary>
        /// Start as empty tables, so if loading the reservation data fails the lists simply stay
        /// empty.
        /// </summary>
        private DataTable dtCates = new DataTable();
        private DataTable dtProducts = new DataTable();

        /// <summary>
        /// 显示删除按钮时间
        /// </summary>
        DateTime ShowDelTime = DateTime.Now;

        #endregion

        #region 构造函数

        public frmPhoneReservationItem()
        {
            InitializeComponent();

            Language.Set(this);

            //定时隐藏删除按钮
            timer1.Interval = 3000;
            // Ticks every 3 seconds, so the 10-second hide in timer1_Tick happens between 10 and
            // about 13 seconds after the double-click.
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Enabled = true;
            timer1.Start();
            // The timer runs only while the form is visible, and it is released together with the
            // form.
            this.VisibleChanged += (s, e) => timer1.Enabled = this.Visible;
            this.Disposed += (s, e) => timer1.Dispose();
        }

        #endregion

        #region 属性

        //美容师编号
        public int[] UserIDs
        {
            set { _UserIDs = value; }
        }

        //预约日期和时间
        public DateTime OrderTime
        {
            set { _OrderTime = value; }
        }

        //客户编号
        public Guid CustomerID
        {
            set { _CustomerID = value; }
        }

        /// <summary>
        /// 页面标题
        /// </summary>
        public string TitleText
        {
            set { lblTitle.Text = value; }
        }

        /// <summary>
        /// 已选项目列表标题
        /// </summary>
        public string ListText
        {
            set { gbItem.Text = value; }
        }

        /// <summary>
        /// 预约单号
        /// </summary>
        public int CustomerOrderID
        {
            set { _CustomerOrderID = value; }
        }

        //已选项目
        public DataRow[] DataItems
        {
            set { _dtItems = value; }
        }

        /// <summary>
        /// 是否变更
        /// </summary>
        public bool IsChange
        {
            get { return _IsChange; }
        }

        /// <summary>
        /// 返回已选项目
        /// </summary>
        public string DataItemDisplay
        {
            get
            {
                string strDisplay = string.Empty;
                for (int i = 0; i < dgvItem.Rows.Count; i++)
                {
                    // Each product name is followed by a space, so two rows give "A B " with a
                    // trailing space.
                    strDisplay += string.Format("{0} ", dgvItem.Rows[i].Cells[0].Value);
                }
                return strDisplay;
            }
        }

        /// <summary>
        /// 已选项目编号
        /// </summary>
        public int[] DataItemIDs
        {
            get
            {
                int[] eIDs = new int[dgvItem.Rows.Count];
                for (int i = 0; i < dgvItem.Rows.Count; i++)
                {
                    // Tags come either from the caller's ProductID column or from the category
                    // item grid. In both cases they convert to the product's int ID.
                    eIDs[i] = Convert.ToInt32(dgvItem.Rows[i].Tag);
                }
                return eIDs;
            }
        }

        #endregion

        #region 事件

        /// <summary>
        /// 加载事件
        /// </summary>
        private void frmPhoneReservation_Load(object sender, EventArgs e)
        {
            // Preloaded rows are added before the event handlers are attached further down, so
            // this filling does not raise any of them.
            if (_dtItems != null)
            {
                foreach (var row in _dtItems)
                {
                    //显示项目
                    dgvItem.Rows.Add(
                        string.Format("{0}", row["ProductName"]));
                    dgvItem.Rows[dgvItem.Rows.Count - 1].Tag = row["ProductID"];
                    dgvItem.Rows[dgvItem.Rows.Count - 1].Height = 50;
                    SelectIDs.Add(Convert.ToInt32(row["ProductID"]));
                }
                // Copied only after all preloaded IDs are in SelectIDs, which makes the baseline
                // exactly the starting selection.
                SelectIDSrc.AddRange(SelectIDs);
            }
            Phone_GetCateList();
            dgvItem.CellDoubleClick += new DataGridViewCellEventHandler(dgvItem_CellDoubleClick);
            dgvCateList.CellClick += new DataGridViewCellEventHandler(dgvCateList_CellClick);
            dgvCateItemList.CellClick += new DataGridViewCellEventHandler(dgvCateItemList_CellClick);
            ShowCateList();
        }

        /// <summary>
        /// 获取类别列表
        /// </summary>
        private void Phone_GetCateList()
        {
            var ds = po.GetReservationData();
            // The result is used only when there are exactly three tables: table 0 holds
            // categories and table 1 holds products.
            if (ds != null && ds.Tables != null && ds.Tables.Count == 3)
            {
                dtCates = ds.Tables[0];
                dtProducts = ds.Tables[1];
            }
        }

        /// <summary>
        /// 显示类别列表
        /// </summary>
        private void ShowCateList()
        {
            // Fills the grid only when it is empty, so calling it again never duplicates
            // categories.
            if (dgvCateList.Rows.Count < 1)
            {
                var drCate = dtCates.Select();
                foreach (var row in drCate)
                {
                    dgvCateList.Rows.Add(string.Format("{0}", row["ProductCategoryName"]));
                    dgvCateList.Rows[dgvCateList.Rows.Count - 1].Tag = row["ProductCategoryID"];
                    dgvCateList.Rows[dgvCateList.Rows.Count - 1].Height = 55;
                }
            }
        }

        /// <summary>
        /// 选中类别
        /// </summary>
        private void dgvCateList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCateList.CurrentRow != null && dgvCateList.CurrentRow.Tag != null)
            {
                ShowCateItemList();
            }
        }

        /// <summary>
        /// 显示类别下的项目
        /// </summary>
        private void ShowCateItemList()
        {
            // Cleared first so that switching categories replaces the item list instead of
            // appending to it.
            dgvCateItemList.Rows.Clear();
            int pid = Convert.ToInt32(dgvCateList.CurrentRow.Tag);
            // Filters the products by the selected category's ID. The ID is converted to int
            // first, so the filter holds digits only.
            var dr = dtProducts.Select(string.Format("ProductCategoryID='{0}'", pid));
            var rowcount = dr.Length;
            if (rowcount > 0)
            {
                foreach (var row in dr)
                {
                    dgvCateItemList.Rows.Add(string.Format("{0}", row["ProductName"]));
                    dgvCateItemList.Rows[dgvCateItemList.Rows.Count - 1].Tag = row["ProductID"];
                    dgvCateItemList.Rows[dgvCateItemList.Rows.Count - 1].Height = 55;
                }

            }
        }

        /// <summary>
        /// 选择类别下的项目
        /// </summary>
        private void dgvCateItemList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvCateItemList.CurrentRow != null && dgvCateItemList.CurrentRow.Tag != null)
            {
                var sid = Convert.ToInt32(dgvCateItemList.CurrentRow.Tag);
                // Clicking a product that is already chosen does nothing.
                if (!SelectIDs.Contains(sid))
                {
                    // The availability check runs for the single new product only. On failure
                    // nothing is added.
                    if (!CommomClass.CheckUserTime(_CustomerID, _UserIDs, new int[] { sid }, _OrderTime))
                    {
                        return;
                    }
                    SelectIDs.Add(sid);
                    //显示选中项目
                    int idx = dgvItem.Rows.Count;
                    dgvItem.Rows.Add(dgvCateItemList.CurrentRow.Cells[0].Value);
                    dgvItem.Rows[idx].Tag = dgvCateItemList.CurrentRow.Tag;
                    dgvItem.Rows[idx].Height = 50;
                }
            }
        }

        /// <summary>
        /// 双击已选项目显示删除按钮
        /// </summary>
        private void dgvItem_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvItem.CurrentRow != null && dgvItem.CurrentRow.Tag != null)
            {
                var rect = dgvItem.GetCellDisplayRectangle(
                    dgvItem.CurrentCell.ColumnIndex, dgvItem.CurrentCell.RowIndex, false);
                // Moves the delete button vertically, one button-height below the top of the
                // clicked cell, and restarts the 10-second hide countdown.
                btnDelItem.Top = rect.Top + btnDelItem.Height;
                btnDelItem.Visible = true;
                ShowDelTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 确认选择
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            #region 判断是否变更

            // Order is ignored. Originals [3,5] with current [5,3] count as unchanged, and [3,7]
            // counts as changed. A different count always counts as changed.
            if (SelectIDs.Count == SelectIDSrc.Count)
            {
                foreach (int item in SelectIDs)
                {
                    if (!SelectIDSrc.Contains(item))
                    {
                        _IsChange = true;
                        break;
                    }
                }
            }
            else _IsChange = true;

            #endregion

            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 删除已选项目
        /// </summary>
        private void btnDelItem_Click(object sender, EventArgs e)
        {
            if (dgvItem.CurrentRow != null)
            {
                // Removes the row under CurrentRow, which is the row that was double-clicked
                // unless the selection moved afterwards.
                var did = Convert.ToInt32(dgvItem.CurrentRow.Tag);
                if (SelectIDs.Contains(did))
                    SelectIDs.Remove(did);
                btnDelItem.Visible = false;
                dgvItem.Rows.Remove(dgvItem.CurrentRow);

                //删除预约项目
                po.DelOrderItem(did, _CustomerOrderID);
            }
        }

        /// <summary>
        /// 定时任务
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //10秒后隐藏删除按钮
            if ((DateTime.Now - ShowDelTime).TotalSeconds > 10)
            {
                btnDelItem.Visible = false;
            }
        }

        #endregion
    }
}
