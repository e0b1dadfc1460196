/*
 * Shows one customer's details while a phone order is taken, and lets the operator pick take-out,
 * delivery or close, with the choice returned through DialogResult. The constructor loads the
 * customer and hides whichever order buttons the app settings turn off. On Load, the grid is
 * filled from a consumption-list stored procedure, and the text boxes are filled from a
 * two-result-set query. Each query borrows a pooled connection and closes it as soon as its rows
 * are read. Any exception during Load sets DialogResult to Cancel.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace BELVANIA
{
    public partial class frmPhoneOrder : Form
    {
        private Business.Customer _Customer = null;
        public frmPhoneOrder(Guid CustomerID)
        {
            InitializeComponent();
            Language.Set(this);
            // Loaded before Load runs so UserInfo_Load can use it; if Get gives null, reading
            // FullName throws and Load's catch returns Cancel.
            _Customer = new Business.Customer().Get(CustomerID, ConnectionPool.ConnectionPool.ConsoleTerminalNumner);
            btnTakeOut.Visible = App.TakeOutEnabled;
            btnDelivery.Visible = App.DeliveryEnabled;
        }

        public Business.Customer GetCustomer
        {
            get
            {
                return _Customer;
            }
        }

        private void UserInfo_Load(object sender, EventArgs e)
        {
            try
            {
                lblTitle.Text = _Customer.FullName;
                // Init runs before showCustomer, so a failure in either leaves the form partly
                // filled and still returns Cancel.
                Init(_Customer.ID);
                showCustomer(_Customer.ID);
            }
            catch { DialogResult = DialogResult.Cancel; }
        }

        private void Init(Guid CustomerID)
        {
            // Clearing first keeps grid row indexes equal to the loop index i below;
            // AllowUserToAddRows is false, so no extra row shifts them.
            dgv.Rows.Clear();
            Data.SqlServer data = new Data.SqlServer();
            System.Data.SqlClient.SqlConnection c = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCustomerConsumptionList");
            // With no pooled connection the grid simply stays empty.
            if (c != null)
            {
                data.Connection = c;
                data.CmdText = "[dbo].[spGet_CustomerConsumptionList]";
                data.Param("@CustomerID", CustomerID);
                DataRow[] rows = data.GetRows();
                ConnectionPool.ConnectionPool.Close(c);
                for (int i = 0; i < rows.Length; i++)
                {
                    dgv.Rows.Add(new object[] { rows[i]["title"], rows[i]["TableID"], rows[i]["amount"] });
                    // Rows with a nonempty title are tinted Linen to set them apart.
                    if (rows[i]["title"].ToString().Length > 0)
                    {
                        dgv.Rows[i].DefaultCellStyle.BackColor = Color.Linen;
                    }
                }
            }
        }

        /// <summary>
        /// Runs a batch with two selects: one for points, birthday, address and level, and one for
        /// preferences.
        /// </summary>
        private void showCustomer(Guid CustomerID)
        {
            Data.SqlServer data = new Data.SqlServer();
            System.Data.SqlClient.SqlConnection c = ConnectionPool.ConnectionPool.Get(App.ConsoleTerminal.TerminalNumber, "FrmCustomerConsumptionList");
            if(c!=null)
            {
                data.Connection = c;
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("declare @id uniqueidentifier");
                // The Guid's string form becomes the @id literal shared by both selects.
                sb.AppendFormat("set @id='{0}'", CustomerID).AppendLine();
                sb.AppendLine("select p.CurrentPointsBalance,c.DateOfBirth,a.Address1,l.MembershipLevelName from dbo.Customer c ");
                sb.AppendLine("left join dbo.CustomerPoints p on c.ID=p.CustomerID ");
                sb.AppendLine("left join dbo.CustomerAddress a on c.AddressID=a.ID ");
                // Left joins keep the customer row even when points, address or level rows are
                // absent; those fields then show as empty text.
                sb.AppendLine("left join dbo.MembershipLevel l on c.MembershipLevel=l.MembershipLevel ");
                sb.AppendLine("where c.ID=@id");
                sb.AppendLine("select t.PreferenceType,a.Preference from dbo.CustomerPreference a ");
                sb.AppendLine("inner join dbo.CustomerPreferenceType t");
                sb.AppendLine("on a.PreferenceTypeID=t.CustomerPreferenceTypeID");
                sb.AppendLine("where a.CustomerID=@id");
                data.CmdText = sb.ToString();
                DataSet ds = data.GetDataSet();
                ConnectionPool.ConnectionPool.Close(c);
                if (ds != null)
                {
                    if (ds.Tables != null && ds.Tables.Count > 0)
                    {
                        DataRow[] rows = ds.Tables[0].Select();
                        // With no matching customer row, rows[0] throws and Load's catch turns
                        // that into Cancel.
                        tPoints.Text = rows[0]["CurrentPointsBalance"].ToString();
                        tBirthDay.Text = rows[0]["DateOfBirth"].ToString();
                        tAddress.Text = rows[0]["Address1"].ToString();
                        tLevel.Text = rows[0]["MembershipLevelName"].ToString();
                        // tPreference is set only when preferences exist; otherwise it keeps its
                        // designer text.
                        if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                        {
                            rows = ds.Tables[1].Select();
                            StringBuilder r = new StringBuilder();
                            for (int i = 0; i < rows.Length; i++)
                            {
                                // Each preference becomes one "Type:Value" line, for example
                                // Seat:Window.
                                r.AppendFormat("{0}:{1}", rows[i]["PreferenceType"], rows[i]["Preference"]).AppendLine();
                            }
                            tPreference.Text = r.ToString();
                        }
                    }
                }
            }
        }

        private void cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void btnTakeOut_Click(object sender, EventArgs e)
        {
            // Callers tell the three outcomes apart: OK for take-out, Yes for delivery, Cancel for
            // close.
            DialogResult = DialogResult.OK;
        }

        private void btnDelivery_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
        }
    }
}
