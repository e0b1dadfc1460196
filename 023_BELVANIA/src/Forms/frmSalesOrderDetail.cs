using System.Windows.Forms;
using BELVANIA.Data;

namespace BELVANIA.Forms
{
    /// <summary>
    /// The lines of one of a customer's orders (SalesOrderDetail with the product names), read only.
    /// ReChecked tells the caller the order was changed here, which this view never does.
    /// </summary>
    public class frmSalesOrderDetail : DetailDialog
    {
        private readonly DataGridView dgvLines = new DataGridView();

        public bool ReChecked { get; private set; }

        public frmSalesOrderDetail(BELVANIA.Business.SalesOrder order)
        {
            this.Name = "frmSalesOrderDetail";
            this.Text = Language.Get("SalesOrder", "Sales Order") + " " + order.Id;
            SqlServer sql = new SqlServer();
            sql.IsConn(DatabaseHelper.GetDatabaseConnectionString());
            sql.CmdText = "Select d.[OrderLineNumber],p.[ProductName],d.[Quantity],d.[UnitPrice],d.[SalesAmount],d.[TaxAmount] From [SalesOrderDetail] d Left Join [Product] p On p.[ProductID]=d.[ProductID]"
                + " Where d.[SalesOrderID]=@SalesOrderID And ISNULL(d.[FlagBeDeleted],0)=0 Order By d.[OrderLineNumber]";
            sql.Param("@SalesOrderID", order.Id, 50);
            dgvLines.ReadOnly = true;
            dgvLines.AllowUserToAddRows = false;
            dgvLines.DataSource = sql.GetTable();
            AddField("dgvLines", Language.Get("OrderItems", "Items"), dgvLines);
            dgvLines.Width = 560;
            this.Width = 740;
            btnCancel.Visible = false;
        }
    }
}
