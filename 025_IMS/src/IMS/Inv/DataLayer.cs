/*
 * Loads inventory tables as DataTables by running fixed SELECT statements through one static
 * SqlServer shared by every DataLayer instance. Each query method builds its SQL and passes it to
 * GetDataTable, which checks the connection first and returns an empty table when it is down, so
 * an empty result can mean either no rows or no connection. GetNewDataTable filters a table
 * already in memory without touching the database.
 */
using System.Text;
using BELVANIA.Data;
using System.Data;

namespace IMS.Inv
{
    public class DataLayer
    {
        public DataLayer()
        {
        }

        /// <summary>
        /// Clone copies only the schema; Select applies a DataTable filter expression such as
        /// "isActive = true", and ImportRow copies each match, so dt itself is left unchanged.
        /// </summary>
        public static DataTable GetNewDataTable(DataTable dt, string condition)
        {
            DataTable newdt = new DataTable();
            newdt = dt.Clone();
            DataRow[] drow = dt.Select(condition);
            for (int i = 0; i < drow.Length; i++)
            {
                newdt.ImportRow(drow[i]);
            }

            return newdt;
        }
        public DataTable GetDataTable(string Sql)
        {
            if (Server.IsConn())
            {
                return (Server.GetTable(Sql));
            }
            else
            {
                return new DataTable();
            }
        }
        /// <summary>
        /// Static, so the connection object is created once and shared by all instances and by the
        /// static members.
        /// </summary>
        public static SqlServer Server = new SqlServer();
        
        public DataTable GetMaterialCategory()
        {
            StringBuilder sqlSTR = new StringBuilder();
            sqlSTR.AppendLine("SELECT  * FROM  inv.CodeMaterialCategory ");
            // Keeps active rows only; the unit conversion and invoice queries below read every row
            // unfiltered.
            sqlSTR.AppendLine("Where isActive = 'true'  ");
            return (GetDataTable(sqlSTR.ToString()));
        }
        public DataTable GetMaterialData()
        {
            StringBuilder sqlSTR = new StringBuilder();
            sqlSTR.AppendLine("SELECT  * FROM  inv.MaterialData ");
            sqlSTR.AppendLine("Where isActive = 'true'  ");
            return (GetDataTable(sqlSTR.ToString()));
        }
        public DataTable GetUnitConversion()
        {
            StringBuilder sqlSTR = new StringBuilder();
            sqlSTR.AppendLine("SELECT  * FROM  inv.unitConversion ");
            return (GetDataTable(sqlSTR.ToString()));
        }
        public DataTable GetSupplier()
        {
            StringBuilder sqlSTR = new StringBuilder();
            sqlSTR.AppendLine("SELECT  * FROM  inv.SupplierData ");
            sqlSTR.AppendLine("Where isActive = 'true'  ");
            return (GetDataTable(sqlSTR.ToString()));
        }
        public DataTable GetInvoice()
        {
            StringBuilder sqlSTR = new StringBuilder();
            sqlSTR.AppendLine("SELECT  * FROM  inv.Invoice ");
            return (GetDataTable(sqlSTR.ToString()));
        }
        public DataTable GetInvoiceData()
        {
            StringBuilder sqlSTR = new StringBuilder();
            sqlSTR.AppendLine("SELECT  * FROM  inv.InvoiceData ");
            return (GetDataTable(sqlSTR.ToString()));
        }
        public DataTable GetInvoiceDetail()
        {
            StringBuilder sqlSTR = new StringBuilder();
            sqlSTR.AppendLine("SELECT  * FROM  inv.InvoiceDetail ");
            return (GetDataTable(sqlSTR.ToString()));
        }
    }
}
