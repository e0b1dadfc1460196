/*
 * Two borderless WinForms dialogs for phone reservations: one edits which users are attached to an
 * order, the other edits a note. The caller sets the user dialog's write-only properties,
 * DataItems above all, before showing it. On Load the order's current users fill dgvUser, and
 * dgvUserList is built from the user table returned by PhoneOrder.GetReservationData plus the
 * existing bookings from a stored procedure. Clicks add users, and double-click plus btnDelUser
 * removes them. After closing, the caller reads IsChange, DataItemIDs and DataItemDisplay.
 */
using BELVANIA.Phone;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace BELVANIA
{
    /// <summary>
    /// Keeps two grids: dgvUser for the order's chosen users and dgvUserList for every user, each
    /// followed by their booking lines; both grids store UserIDs in row Tags.
    /// </summary>
    public class frmPhoneReservationUser : Form
    {
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.GroupBox gbUser;
        private System.Windows.Forms.DataGridView dgvUser;
        private System.Windows.Forms.Button btnDelUser;
        private System.Windows.Forms.Panel pnlUserList;
        private System.Windows.Forms.DataGridView dgvUserList;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUser;
        private System.Windows.Forms.Label lblTitle;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// SelectIDSrc is the snapshot taken at Load and SelectIDs is the working set; Close_Click
        /// compares the two to set IsChange.
        /// </summary>
        List<int> SelectIDSrc = new List<int>();
        List<int> SelectIDs = new List<int>();

        int[] _ProductIDs = new int[0];
        DateTime _OrderTime = DateTime.Now;
        Guid _CustomerID = Guid.Empty;
        /// <summary>
        /// Stays null until DataItems is set, and the Load handler's foreach over a null array
        /// throws, so DataItems must be assigned before the form is shown.
        /// </summary>
        DataRow[] _dtItems = null;

        BELVANIA.Phone.PhoneOrder po = new PhoneOrder();
        /// <summary>
        /// Ticks every 3 seconds, so the delete button hides between about 10 and 13 seconds after
        /// the last double-click.
        /// </summary>
        System.Windows.Forms.Timer timer1 = new Timer();

        DateTime ShowDelTime = DateTime.Now;

        public frmPhoneReservationUser()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);

            timer1.Interval = 3000;
            timer1.Tick += new EventHandler(timer1_Tick);
            timer1.Enabled = true;
            timer1.Start();
        }
        public int[] ProductIDs
        {
            set
            {
                _ProductIDs = value;
            }
        }
        public DateTime OrderTime
        {
            set
            {
                _OrderTime = value;
            }
        }
        public System.Guid CustomerID
        {
            set
            {
                _CustomerID = value;
            }
        }
        public string TitleText
        {
            set
            {
                lblTitle.Text = value;
            }
        }
        int _CustomerOrderID = 0;
        public int CustomerOrderID
        {
            set
            {
                _CustomerOrderID = value;
            }
        }
        public DataRow[] DataItems
        {
            set
            {
                _dtItems = value;
            }
        }
        public string DataItemDisplay
        {
            get
            {
                string strValue = string.Empty;
                // Each name is followed by one space, so names "A" and "B" give "A B ".
                for (int i = 0; i < this.dgvUser.Rows.Count; i++)
                {
                    strValue += string.Format("{0} ", this.dgvUser.Rows[i].Cells[0].Value);
                }

                return strValue;
            }
        }
        public int[] DataItemIDs
        {
            get
            {
                // Reads the row Tags in grid order, so the result reflects additions and deletions
                // made in the dialog.
                int[] datas = new int[dgvUser.Rows.Count];
                for (int i = 0; i < dgvUser.Rows.Count; i++)
                {
                    datas[i] = Convert.ToInt32(dgvUser.Rows[i].Tag);
                }
                return datas;
            }
        }

        /// <summary>
        /// Only Close_Click sets this, and only ever to true.
        /// </summary>
        bool _IsChange = false;
        public bool IsChange
        {
            get
            {
                return _IsChange;
            }
        }

        private void frmPhoneReservation_Load(object sender, EventArgs e)
        {
            // Each row must have UserName and UserID columns; the ID goes both into the row Tag
            // and into SelectIDs.
            foreach (DataRow d in _dtItems)
            {
                dgvUser.Rows.Add(new object[] { string.Format("{0}", d["UserName"]) });
                dgvUser.Rows[dgvUser.Rows.Count - 1].Tag = d["UserID"];
                dgvUser.Rows[dgvUser.Rows.Count - 1].Height = 50;

                SelectIDs.Add(Convert.ToInt32(d["UserID"]));
            }
            SelectIDSrc.AddRange(SelectIDs);

            // Must run before ShowUserList, which reads dtUsers.
            Phone_GetCateList();

            // Handlers are attached after the initial fill, so building the grids fires no
            // selection logic.
            dgvUser.CellDoubleClick += new DataGridViewCellEventHandler(dgvUser_CellDoubleClick);
            dgvUserList.CellClick += new DataGridViewCellEventHandler(dgvUserList_CellClick);
            ShowUserList();
        }

        private void Phone_GetCateList()
        {
            DataSet ds = po.GetReservationData();

            // The user table is taken only when exactly three tables come back; otherwise dtUsers
            // keeps its empty initial table and the list shows no users.
            if (ds != null && ds.Tables != null && ds.Tables.Count == 3)
            {
                dtUsers = ds.Tables[2];
            }
        }
        private void ShowUserList()
        {
            dgvUserList.Rows.Clear();

            DataTable dtBuking = new DataTable();
            BELVANIA.Data.SqlServer sql = new BELVANIA.Data.SqlServer();
            SqlConnection cn = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "ShowUserList");
            if (cn != null)
            {
                sql.Connection = cn;
                sql.CmdText = "[dbo].[Phone_GetOrderUserList]";
                dtBuking = sql.GetTable();
                ConnectionPool.ConnectionPool.Close(cn);
            }

            // index tracks the row just added, because each user row may be followed by several
            // booking rows.
            int max = 0, index = 0;
            DataRow[] dtUserData = dtUsers.Select();
            for (int i = 0; i < dtUserData.Length; i++)
            {
                // First and last names are joined with no separator.
                dgvUserList.Rows.Add(new object[] { string.Format("{0}{1}", dtUserData[i]["FirstName"], dtUserData[i]["LastName"]) });
                dgvUserList.Rows[index].Tag = dtUserData[i]["UserID"];

                dgvUserList.Rows[index].Height = 55;
                index++;
                max += dgvUserList.Rows[dgvUserList.Rows.Count - 1].Height;

                // Matches the booking rows for this user, comparing UserID as a quoted string.
                DataRow[] buking = dtBuking.Select(string.Format("UserID='{0}'", dtUserData[i]["UserID"]));
                if (buking.Length > 0)
                {
                    List<DateTime> dt = new List<DateTime>();
                    for (int j = 0; j < buking.Length; j++)
                    {
                        DateTime dt2;
                        if (DateTime.TryParse(buking[j]["OrderDateTime"].ToString(), out dt2))
                        {
                            // Seconds are dropped so bookings in the same minute show once:
                            // 09:30:15 and 09:30:40 both become 09:30, and only the first is
                            // listed.
                            dt2 = new DateTime(dt2.Year, dt2.Month, dt2.Day, dt2.Hour, dt2.Minute, 0);
                            if (!dt.Contains(dt2))
                            {
                                dt.Add(dt2);
                                // The "0" prefix turns a null or empty Time into 0; "1800" becomes
                                // "01800", i.e. 1800 seconds, so a 09:30 start ends at 10:00.
                                double ss = Convert.ToDouble("0" + buking[j]["Time"]?.ToString());
                                DateTime end = dt2.AddSeconds(ss);
                                string endStr = string.Empty;
                                // With no duration the end part stays empty and the line ends
                                // after the dash.
                                if (ss > 0)
                                {
                                    endStr = end.ToString("HH:mm");
                                }
                                dgvUserList.Rows.Add(new object[] { string.Format("已约： {0}  -  {1}", dt2.ToString("yyyy-MM-dd HH:mm"), endStr) });
                                // Booking lines carry the same UserID Tag as the name row, so
                                // clicking one selects that user too.
                                dgvUserList.Rows[index].Tag = dtUserData[i]["UserID"];
                                dgvUserList.Rows[index].DefaultCellStyle.Font = new Font(this.Font.FontFamily, 12, FontStyle.Regular);
                                dgvUserList.Rows[index].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                                dgvUserList.Rows[index].Height = 25;
                                index++;
                                max += dgvUserList.Rows[dgvUserList.Rows.Count - 1].Height;
                            }
                        }
                    }
                }
            }
        }
        private void dgvUserList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvUserList.CurrentRow != null && dgvUserList.CurrentRow.Tag != null)
            {
                int uid = Convert.ToInt32(dgvUserList.CurrentRow.Tag);
                if (!SelectIDs.Contains(uid))
                {
                    // A user already selected is ignored; a new one is added only if CheckUserTime
                    // returns true for this customer, products and order time.
                    if (CommomClass.CheckUserTime(_CustomerID, new int[] { uid }, _ProductIDs, _OrderTime) == false) return;
                    SelectIDs.Add(uid);
                    int rc = dgvUser.Rows.Count;
                    // The person's own row is the first list row carrying this UserID; booking
                    // lines follow it.
                    object name = dgvUserList.CurrentRow.Cells[0].Value;
                    foreach (DataGridViewRow r in dgvUserList.Rows)
                    {
                        if (r.Tag != null && Convert.ToInt32(r.Tag) == uid)
                        {
                            name = r.Cells[0].Value;
                            break;
                        }
                    }
                    dgvUser.Rows.Add(new object[] { name });
                    // The Tag is the same UserID whether a name row or a booking row was clicked.
                    dgvUser.Rows[rc].Tag = dgvUserList.CurrentRow.Tag;
                    dgvUser.Rows[rc].Height = 50;
                }
            }
        }

        private void dgvUser_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvUser.CurrentRow != null && dgvUser.CurrentRow.Tag != null)
            {
                // The button is placed at the cell's top plus its own height plus 5 pixels.
                Rectangle rectangle = dgvUser.GetCellDisplayRectangle(dgvUser.CurrentCell.ColumnIndex, dgvUser.CurrentCell.RowIndex, false);
                btnDelUser.Top = rectangle.Top + this.btnDelUser.Height + 5;
                btnDelUser.Visible = true;

                // Restarts the 10-second window that timer1_Tick checks.
                ShowDelTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 确认
        /// </summary>
        private void Close_Click(object sender, EventArgs e)
        {
            // Equal counts with every current ID in the snapshot mean no change: {1,2} versus
            // {2,1} stays false, while {1,3} versus {1,2} or a different count sets true.
            if (SelectIDs.Count == SelectIDSrc.Count)
            {
                foreach (int id in SelectIDs)
                {
                    if (SelectIDSrc.Contains(id) == false)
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

            // Closes without setting DialogResult, so the caller learns the outcome from IsChange.
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Hides the delete button once more than 10 seconds have passed since the last
            // double-click.
            if ((DateTime.Now - ShowDelTime).TotalSeconds > 10)
                btnDelUser.Visible = false;
        }

        /// <summary>
        /// Filled by Phone_GetCateList with the third table of the reservation data.
        /// </summary>
        DataTable dtUsers = new DataTable();
        private void btnDelUser_Click(object sender, EventArgs e)
        {
            if (dgvUser.CurrentRow != null)
            {
                // The removal reaches the backend immediately through DelOrderUser, not when the
                // dialog closes, using the CustomerOrderID set by the caller (0 if it was never
                // set).
                int UserID = Convert.ToInt32(dgvUser.CurrentRow.Tag);

                if (SelectIDs.Contains(UserID))
                    SelectIDs.Remove(UserID);

                btnDelUser.Visible = false;
                dgvUser.Rows.Remove(dgvUser.CurrentRow);

                po.DelOrderUser(UserID, _CustomerOrderID);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout comes from the form's resources; BtnClose is wired to Close_Click, btnDelUser to
        /// btnDelUser_Click, and Load to frmPhoneReservation_Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneReservationUser));
            this.BtnClose = new System.Windows.Forms.Button();
            this.gbUser = new System.Windows.Forms.GroupBox();
            this.pnlUserList = new System.Windows.Forms.Panel();
            this.dgvUserList = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDelUser = new System.Windows.Forms.Button();
            this.dgvUser = new System.Windows.Forms.DataGridView();
            this.ColumnUser = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblTitle = new System.Windows.Forms.Label();
            this.gbUser.SuspendLayout();
            this.pnlUserList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).BeginInit();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.Close_Click);
            // 
            // gbUser
            // 
            this.gbUser.Controls.Add(this.pnlUserList);
            this.gbUser.Controls.Add(this.btnDelUser);
            this.gbUser.Controls.Add(this.dgvUser);
            resources.ApplyResources(this.gbUser, "gbUser");
            this.gbUser.Name = "gbUser";
            this.gbUser.TabStop = false;
            // 
            // pnlUserList
            // 
            this.pnlUserList.Controls.Add(this.dgvUserList);
            resources.ApplyResources(this.pnlUserList, "pnlUserList");
            this.pnlUserList.Name = "pnlUserList";
            // 
            // dgvUserList
            // 
            this.dgvUserList.AllowUserToAddRows = false;
            this.dgvUserList.BackgroundColor = System.Drawing.Color.White;
            this.dgvUserList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUserList.ColumnHeadersVisible = false;
            this.dgvUserList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2});
            resources.ApplyResources(this.dgvUserList, "dgvUserList");
            this.dgvUserList.MultiSelect = false;
            this.dgvUserList.Name = "dgvUserList";
            this.dgvUserList.ReadOnly = true;
            this.dgvUserList.RowHeadersVisible = false;
            this.dgvUserList.RowTemplate.Height = 23;
            this.dgvUserList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // btnDelUser
            // 
            resources.ApplyResources(this.btnDelUser, "btnDelUser");
            this.btnDelUser.Name = "btnDelUser";
            this.btnDelUser.UseVisualStyleBackColor = true;
            this.btnDelUser.Click += new System.EventHandler(this.btnDelUser_Click);
            // 
            // dgvUser
            // 
            this.dgvUser.AllowUserToAddRows = false;
            resources.ApplyResources(this.dgvUser, "dgvUser");
            this.dgvUser.BackgroundColor = System.Drawing.Color.White;
            this.dgvUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvUser.ColumnHeadersVisible = false;
            this.dgvUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnUser});
            this.dgvUser.MultiSelect = false;
            this.dgvUser.Name = "dgvUser";
            this.dgvUser.ReadOnly = true;
            this.dgvUser.RowHeadersVisible = false;
            this.dgvUser.RowTemplate.Height = 23;
            this.dgvUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // ColumnUser
            // 
            this.ColumnUser.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.ColumnUser, "ColumnUser");
            this.ColumnUser.Name = "ColumnUser";
            this.ColumnUser.ReadOnly = true;
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // frmPhoneReservationUser
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.gbUser);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPhoneReservationUser";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmPhoneReservation_Load);
            this.gbUser.ResumeLayout(false);
            this.pnlUserList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvUserList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).EndInit();
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// A plain note editor: the caller sets TitleText and Note, shows the dialog, and reads Note
    /// back after OK.
    /// </summary>
    public class frmPhoneReservationNote : Form
    {
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.GroupBox gbTime;
        private System.Windows.Forms.Label lblDateTime;
        private System.Windows.Forms.TextBox tNote;
        private System.ComponentModel.IContainer components = null;

        public frmPhoneReservationNote()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }
        public string Note
        {
            get
            {
                // Trimming is applied only when the note is read, not when it is set.
                return this.tNote.Text.Trim();
            }
            set
            {
                this.tNote.Text = value;
            }
        }
        /// <summary>
        /// The title goes into lblDateTime, which sits outside the group box.
        /// </summary>
        public string TitleText
        {
            set
            {
                lblDateTime.Text = value;
            }
        }
        private void frmPhoneReservation_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Setting DialogResult closes a form shown with ShowDialog and reports OK to the caller.
        /// </summary>
        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BtnClose is wired to BtnClose_Click; the note text box sits inside gbTime, and the rest
        /// of the layout comes from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoneReservationNote));
            this.BtnClose = new System.Windows.Forms.Button();
            this.gbTime = new System.Windows.Forms.GroupBox();
            this.lblDateTime = new System.Windows.Forms.Label();
            this.tNote = new System.Windows.Forms.TextBox();
            this.gbTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            resources.ApplyResources(this.BtnClose, "BtnClose");
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // gbTime
            // 
            resources.ApplyResources(this.gbTime, "gbTime");
            this.gbTime.Controls.Add(this.tNote);
            this.gbTime.Name = "gbTime";
            this.gbTime.TabStop = false;
            // 
            // lblDateTime
            // 
            this.lblDateTime.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.lblDateTime.Name = "lblDateTime";
            // 
            // tNote
            // 
            resources.ApplyResources(this.tNote, "tNote");
            this.tNote.Name = "tNote";
            // 
            // frmPhoneReservationNote
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblDateTime);
            this.Controls.Add(this.gbTime);
            this.Controls.Add(this.BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmPhoneReservationNote";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmPhoneReservation_Load);
            this.gbTime.ResumeLayout(false);
            this.gbTime.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
