/*
 * Loads employee and worked-hours data from SQL Server into DataSets and writes a DataTable to a
 * comma-separated text file. GetActiveUsers runs an inline query. GetHoursByEmployee and
 * GetHoursByDate call stored procedures filtered by user id or by date. Export is an instance
 * method that takes any DataTable and writes one line per row.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;


using System.Data.SqlClient;
using BELVANIA.Data;
using BELVANIA.Business;
using System.IO;
namespace BELVANIA
{
    public class ExportHR
    {
        #region 导出员工工作时间数据至TXT文本文件

        /// <summary>
        /// Goes between column values; the last column of a line gets no trailing separator.
        /// </summary>
        private const string separate = ",";

        #region 绑定数据
        #region 绑定员工的出勤情况数据
        public static  DataSet GetActiveUsers()
        {
            SqlConnection conn = DatabaseHelper.GetDatabaseConnection();
            // Joins first and last name with a space into one FirstName column, keeping only rows
            // whose deletion flag is '0'; the result table is named "tb".
            string strsql = "select UserID,FirstName+N' '+LastName as FirstName from [user] where FlagBeDeleted='0'";
            SqlDataAdapter sda = new SqlDataAdapter(strsql, conn);
            DataSet ds = new DataSet();
            sda.Fill(ds, "tb");
            // Fill restores the connection's original state, so this Close only acts if the helper
            // returned an already open connection.
            if (conn.State != ConnectionState.Closed)
            {
                conn.Close();
            }
            return ds;
        }

        public static  DataSet GetHoursByEmployee(int user)
        {
            SqlConnection conn = DatabaseHelper.GetDatabaseConnection();
            DataSet ds = new DataSet();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter("spHumanResources_ExportHoursByEmployee", conn);
                adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                // If the call fails, the error is shown in a message box and the caller still gets
                // the DataSet, which may then be empty.
                adapter.SelectCommand.Parameters.Add("@UserID", SqlDbType.Int, 10).Value = user;

                adapter.Fill(ds);
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
            return ds;
        }

        //绑定员工工作时间数据
        public static  DataSet GetHoursByDate(string date)
        {
            SqlConnection conn = DatabaseHelper.GetDatabaseConnection();           
            DataSet ds = new DataSet();
            SqlDataAdapter adapter = new SqlDataAdapter("spHumanResources_ExportHoursByDate", conn);
            adapter.SelectCommand.CommandType = CommandType.StoredProcedure;
            // Unlike GetHoursByEmployee, nothing is caught here, so a failing call throws to the
            // caller.
            adapter.SelectCommand.Parameters.Add("@Date", SqlDbType.DateTime, 121).Value = date;

            adapter.Fill(ds);
            if (conn.State != ConnectionState.Closed)
            {
                conn.Close();
            }
            return ds;

        }
        #endregion
        #endregion

        #region 导出数据
        #region 导出员工工作时间数据
        public bool Export(string FileName, DataTable content)
        {
            try
            {
                DataRow[] allCols = content.Select();
                // Passing false overwrites any existing file, and text is written in the system's
                // default code page.
                using (StreamWriter fileWriter = new StreamWriter(FileName, false,Encoding.Default))
                {
                    for (int i = 0; i < allCols.Length; i++)
                    {
                        StringBuilder lineStr = new StringBuilder();
                        // iLen is the last column's index: for values a, b, c the loop writes
                        // "a,b," and the next line adds "c", giving "a,b,c".
                        int iLen = allCols[i].ItemArray.Length - 1;
                        for (int j = 0; j < iLen; j++)
                        {
                            lineStr.AppendFormat("{0}{1}", allCols[i][j].ToString(), ExportHR.separate);
                        }
                        lineStr.AppendFormat("{0}", allCols[i][iLen].ToString());
                        fileWriter.WriteLine(lineStr.ToString());
                    }
                    fileWriter.Flush();
                    fileWriter.Close();
                }

                return true;
            }
            catch (Exception)
            {
                // Any failure deletes the partly written file and returns false, including a
                // zero-column table, where index -1 throws.
                if (FileName != null && File.Exists(FileName)) File.Delete(FileName);
            }
            return false;
        }
        #endregion
        #endregion
        #endregion
    }
}
