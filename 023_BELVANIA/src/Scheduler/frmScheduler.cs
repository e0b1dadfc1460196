/*
 * Lists every user with the local store code in a grid and offers two buttons that walk the rows
 * in order, writing progress into the Status column. Load puts employee number, names and store
 * code into cells 0 to 3 and keeps the User object in each row's Tag; the buttons read those cells
 * and tags back. Both handlers disable both buttons while running and call Application.DoEvents
 * after each status change so the grid repaints during the loop on the UI thread. btnGet inserts
 * schedule rows into dbo.Scheduler only when an identical row is not present.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BELVANIA.Data;
using BELVANIA.Business;

namespace BELVANIA.Scheduler
{
    
    public partial class frmScheduler : Form
    {
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Button btnGet;
        private System.Windows.Forms.Label lblFromTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker_fromdate;
        private System.Windows.Forms.DateTimePicker dateTimePicker_todate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridViewTextBoxColumn EmplyeeNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn StoreCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.Button btnUpdate;

        /// <summary>
        /// Set during Load; its StoreCode fills column 3 of every row.
        /// </summary>
        BELVANIA.Business.Store store = null;
        public frmScheduler()
        {
            InitializeComponent();
            BELVANIA.Language.Set(this);
        }

        private void frmScheduler_Load(object sender, EventArgs e)
        {
            // The date range defaults to today through one week later.
            dateTimePicker_fromdate.Value = DateTime.Now;
            dateTimePicker_todate.Value = DateTime.Now.AddDays(7);
            List<User> users = User.GetAll();
            store = new BELVANIA.Business.Store().GetLocalStore();
            // The null check on store comes first so StoreCode is not read on a null store.
            // DialogResult closes the form only when it was shown with ShowDialog.
            if (store == null || store.StoreCode.Length <1||users == null)
            {
                System.Windows.Forms.MessageBox.Show(BELVANIA.Language.Get("PleaseSetAStoreCodeForTheStore", "Please Set A StoreCode For The Store!"));
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            for (int i = 0; i < users.Count; i++)
            {
                // Column 4 starts empty and holds status text; both button handlers address cells
                // by these indices.
                dgv.Rows.Add(users[i].EmployeeNumber, users[i].FirstName, users[i].LastName, store.StoreCode,"");
                // Row i matches users[i] because the grid starts empty and users cannot add rows.
                dgv.Rows[i].Tag = users[i];
            }
           
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            btnGet.Enabled = false;
            btnUpdate.Enabled = false;
            SqlServer sql = new SqlServer();
            // Without a connection the buttons are re-enabled and no status is written.
            if (!sql.IsConn(DatabaseHelper.GetDatabaseConnectionString()))
            {
                btnGet.Enabled = true;
                btnUpdate.Enabled = true;
                return; 
            } 
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                // Clears every status first so results from an earlier run are not mixed with this
                // one.
                dgv.Rows[i].Cells[4].Value = "";
            }
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // One statement reused for every schedule row; the IF NOT EXISTS guard on employee,
            // store, start and end time means running the same range again adds no duplicates.
            sb.AppendLine("if NOT Exists(select * from dbo.Scheduler where EmployeeNumber=@EmployeeNumber and  StoreCode=@StoreCode And StartTime=@StartTime And EndTime=@EndTime)");
            sb.AppendLine("begin");
            sb.AppendLine("insert into dbo.Scheduler ([EmployeeNumber],[StartTime],[EndTime],[StoreCode],[Position],[Subject])");
            sb.AppendLine("Values (@EmployeeNumber,@StartTime,@EndTime,@StoreCode,@Position,@Subject)");
            sb.AppendLine("end");
            DateTime fromDate = dateTimePicker_fromdate.Value.Date;
            DateTime toDate = dateTimePicker_todate.Value.Date;
            string geting = BELVANIA.Language.Get("Geting","geting...");
            string saveing = BELVANIA.Language.Get("saving","saving...");
            string success = BELVANIA.Language.Get("done","done");
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                dgv.Rows[i].Cells[4].Value = geting;
                System.Windows.Forms.Application.DoEvents();
                try
                {
                    // Counts rows written for this employee only; it restarts at 0 for each grid
                    // row.
                    int successCount = 0;
                    string employeeNumber = dgv.Rows[i].Cells[0].Value.ToString();
                    string storeCode = dgv.Rows[i].Cells[3].Value.ToString();                    
                    System.Data.DataSet data = null;
                    // With a table present, each row of its first table is inserted and the status
                    // shows a running count, such as "done   3"; otherwise the row is just marked
                    // done.
                    if (data != null && data.Tables!=null&& data.Tables.Count > 0)
                    {
                        dgv.Rows[i].Cells[4].Value = saveing;
                        System.Windows.Forms.Application.DoEvents();
                        System.Data.DataRow[] rows = data.Tables[0].Select();
                        foreach (System.Data.DataRow row in rows)
                        {
                            DateTime t1 = Convert.ToDateTime(row["StartTime"]);
                            DateTime t2 = Convert.ToDateTime(row["EndTime"]);
                            sql.CmdText = sb.ToString();
                            sql.Param("@EmployeeNumber", employeeNumber, 50);
                            sql.Param("@StoreCode", storeCode, 50);
                            sql.Param("@StartTime", t1);
                            sql.Param("@EndTime", t2);
                            sql.Param("@Position", row["Position"], SqlServer.DbType.NVarChar); 
                            sql.Param("@Subject", row["Subject"], SqlServer.DbType.NVarChar);
                            sql.Execute();
                            dgv.Rows[i].Cells[4].Value = success+ "   " + (++successCount);
                            System.Windows.Forms.Application.DoEvents();
                        }
                        dgv.Rows[i].Cells[4].Value = success + "   " + successCount;
                        System.Windows.Forms.Application.DoEvents();
                    }
                    else
                    {
                        dgv.Rows[i].Cells[4].Value = success;
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
                catch (Exception err)
                {
                    dgv.Rows[i].Cells[4].Value = err.Message;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            btnGet.Enabled = true;
            btnUpdate.Enabled = true;
        }

        /// <summary>
        /// Clears statuses, marks each row as sending, and for each user checks the email address;
        /// addresses of three characters or fewer get the fail text.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            btnGet.Enabled = false;
            btnUpdate.Enabled = false;
            for (int i = 0; i < dgv.Rows.Count;i++ )
            {
                dgv.Rows[i].Cells[4].Value = "";
            }
            Company company = new BELVANIA.Business.Company().GetCurrentCompany();
            string sending = Language.Get("Sending","Sending...");
            string success = Language.Get("Success","Success!");
            string fail = Language.Get("Fail","Fail!");
            for (int i = 0; i < dgv.Rows.Count; i++)
            {
                dgv.Rows[i].Cells[4].Value = sending;
                System.Windows.Forms.Application.DoEvents();
                try
                {
                    // The as cast yields null if Tag is not a User; reading EmailAddress then
                    // throws, and the catch below shows that message in the row.
                    User user = dgv.Rows[i].Tag as User;
                    // Length greater than 3 requires at least four characters.
                    if (user.EmailAddress.Length>3)
                    {
                        
                    }
                    else
                    {
                        dgv.Rows[i].Cells[4].Value = fail + Language.Get("EmailIsEmpty", "Email is empty!");
                    }
                    System.Windows.Forms.Application.DoEvents();
                }
                catch (Exception err)
                {
                    dgv.Rows[i].Cells[4].Value = err.Message;
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            btnGet.Enabled = true;
            btnUpdate.Enabled = true;
        }

       

    }
}
