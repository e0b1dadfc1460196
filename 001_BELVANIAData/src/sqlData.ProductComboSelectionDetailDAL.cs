/*
 * Reads and writes rows of dbo.ProductComboSelectionDetail through instance methods that assemble
 * SQL text, run it on a connection from ConnectionPool.ConnectionPool and return the connection
 * afterwards. GetFields supplies the shared column list to the three SELECT builders. The Get
 * methods keep only rows whose FlagBeDeleted is '0', while IsExist does not filter them. Insert
 * reads the new identity back in the same batch and stores it on the object, and Delete only flags
 * rows. The helpers at the end turn product and combo-selection IDs into the raw WHERE fragments
 * the other methods expect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;

namespace BELVANIA.Data
{
    /// <summary>
    /// 产品所在组合详细Data Access Layer
    /// </summary>
    [Serializable]
    public class ProductComboSelectionDetailDAL
    {
        /// <summary>
        /// 成员，实体
        /// </summary>
        private ProductComboSelectionDetailInfo productComboSelectionDetailInfo = null;
        /// <summary>
        /// Each list query replaces this with a fresh list at its start, so a list handed out
        /// earlier is never refilled by a later call; between calls it still holds the last result.
        /// </summary>
        private List<ProductComboSelectionDetailInfo> productComboSelectionDetailInfos = new List<ProductComboSelectionDetailInfo>();

        /// <summary>
        /// Appends the five columns one per line, with no comma after the last so the FROM line can
        /// follow directly; callers write SELECT before it and FROM after it.
        /// </summary>
        private void GetFields(StringBuilder myStringBuilder)
        {
            myStringBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ComboSelectionID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductComboSelectionDetailID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[SelectionNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
        }


        public List<ProductComboSelectionDetailInfo> GetProductComboSelectionDetailInfos(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            GetFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductComboSelectionDetail]{0}", Environment.NewLine);
            // The condition is ANDed after the deleted-row filter and must be a bare expression;
            // there is no ORDER BY, so row order is whatever the server returns.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSql = myStringBuilder.ToString();
            productComboSelectionDetailInfos = new List<ProductComboSelectionDetailInfo>();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    SqlDataReader Rdr = SqlHelper.ExecuteReader(myConnection, CommandType.Text, strSql);
                    while (Rdr.Read())
                    {
                        // Each row becomes one ProductComboSelectionDetailInfo; after a logged
                        // failure, rows read before it stay in the list.
                        productComboSelectionDetailInfos.Add(new ProductComboSelectionDetailInfo(Rdr));
                    }
                    Rdr.Close();
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                // Reached after success and after a logged failure alike, so the connection is
                // always handed back once it was obtained.
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
            return productComboSelectionDetailInfos;
        }

        public List<ProductComboSelectionDetailInfo> GetProductComboSelectionDetailInfos(string condition, int count)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            // With count 10 at most ten rows come back; without an ORDER BY, which ten is not
            // fixed.
            myStringBuilder.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            GetFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductComboSelectionDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSql = myStringBuilder.ToString();
            productComboSelectionDetailInfos = new List<ProductComboSelectionDetailInfo>();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    SqlDataReader Rdr = SqlHelper.ExecuteReader(myConnection, CommandType.Text, strSql);
                    while (Rdr.Read())
                    {
                        productComboSelectionDetailInfos.Add(new ProductComboSelectionDetailInfo(Rdr));
                    }
                    Rdr.Close();
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
            return productComboSelectionDetailInfos;
        }

        public ProductComboSelectionDetailInfo GetProductComboSelectionDetailInfo(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT {0}", Environment.NewLine);
            GetFields(myStringBuilder);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductComboSelectionDetail]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                myStringBuilder.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string strSql = myStringBuilder.ToString();
            // Cleared first so that no row, no connection or a failed query yields null rather
            // than the previous result kept in the field.
            productComboSelectionDetailInfo = null;
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    SqlDataReader Rdr = SqlHelper.ExecuteReader(myConnection, CommandType.Text, strSql);
                    // Soft-deleted rows are excluded here, and only the first returned row is
                    // used.
                    if (Rdr.Read())
                    {
                        productComboSelectionDetailInfo = new ProductComboSelectionDetailInfo(Rdr);
                    }
                    Rdr.Close();
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
            return productComboSelectionDetailInfo;
        }

        public bool IsExist(string condition)
        {
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("FROM [dbo].[ProductComboSelectionDetail]{0}", Environment.NewLine);
            // Unlike the Get methods, no FlagBeDeleted filter is added, so a soft-deleted row
            // counts as existing; an empty condition asks whether the table has any row at all.
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);
            string strSql = myStringBuilder.ToString();
            bool result = false;
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    SqlDataReader Rdr = SqlHelper.ExecuteReader(myConnection, CommandType.Text, strSql);
                    if (Rdr.Read())
                    {
                        result = true;
                    }
                    Rdr.Close();
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
            return result;
        }


        #region Method

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public void Update(ProductComboSelectionDetailInfo productComboSelectionDetailInfo)
        {

            // Rows are found by ProductID and ComboSelectionID, not by
            // ProductComboSelectionDetailID, and the SET writes those same two values back. This
            // call therefore cannot move a row to another product or selection; it changes
            // SelectionNumber and FlagBeDeleted and clears FlagSyncToServer.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("UPDATE [dbo].[ProductComboSelectionDetail] SET{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductID] = N'{0}',{1}", productComboSelectionDetailInfo.ProductID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ComboSelectionID] = N'{0}',{1}", productComboSelectionDetailInfo.ComboSelectionID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[SelectionNumber] = N'{0}',{1}", productComboSelectionDetailInfo.SelectionNumber, Environment.NewLine);
            // false is formatted as the text False.
            myStringBuilder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", productComboSelectionDetailInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("WHERE{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductID] = '{0}'{1}", productComboSelectionDetailInfo.ProductID, Environment.NewLine);
            myStringBuilder.AppendFormat("AND\t[ComboSelectionID] = '{0}'{1}", productComboSelectionDetailInfo.ComboSelectionID, Environment.NewLine);
            string strSql = myStringBuilder.ToString();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                // There is no try block here: a SQL error reaches the caller, and with no
                // connection nothing is written.
                SqlHelper.ExecuteNonQuery(myConnection, CommandType.Text, strSql);
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public ProductComboSelectionDetailInfo Insert(ProductComboSelectionDetailInfo productComboSelectionDetailInfo)
        {

            // ProductComboSelectionDetailID is left out of the column list; the value the table
            // creates for it is read back below.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("INSERT INTO [dbo].[ProductComboSelectionDetail] ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ProductID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[ComboSelectionID],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[SelectionNumber],{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat(") VALUES ({0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", productComboSelectionDetailInfo.ProductID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", productComboSelectionDetailInfo.ComboSelectionID, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\tN'{0}',{1}", productComboSelectionDetailInfo.SelectionNumber, Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t'{0}' {1}", productComboSelectionDetailInfo.FlagBeDeleted, Environment.NewLine);
            myStringBuilder.AppendFormat("){0}", Environment.NewLine);
            // Runs in the same batch and scope as the INSERT, so ExecuteScalar returns the new
            // row's identity. The format has no placeholder, so the newline argument is ignored;
            // the previous line already ends with a newline.
            myStringBuilder.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string strSql = myStringBuilder.ToString();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    // If the scalar is null, the unboxing cast throws, the error is logged and the
                    // object keeps its old ID; the object is still returned below.
                    int result = (int)SqlHelper.ExecuteScalar(myConnection, CommandType.Text, strSql);
                    productComboSelectionDetailInfo.ProductComboSelectionDetailID = result;
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(myConnection);
                // Null is returned only when no connection was available.
                return productComboSelectionDetailInfo;
            }
            else
                return null;
        }

        public void Delete(string condition)
        {

            // Soft delete that sets FlagBeDeleted to '1' and clears FlagSyncToServer; an empty
            // condition adds no WHERE and marks every row in the table.
            StringBuilder myStringBuilder = new StringBuilder();
            myStringBuilder.AppendFormat("UPDATE [ProductComboSelectionDetail]{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            myStringBuilder.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                myStringBuilder.AppendFormat("WHERE {0}", condition);
            string strSql = myStringBuilder.ToString();
            SqlConnection myConnection = ConnectionPool.ConnectionPool.Get();
            if (myConnection != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(myConnection, CommandType.Text, strSql);
                }
                catch (System.Exception err)
                {
                    Cache.WriteLog((int)EventLogEntryType.Error, "Sql:" + strSql, err.Message);
                }
                ConnectionPool.ConnectionPool.Close(myConnection);
            }
        }

        #endregion


        #region My Generated Method

        public List<ProductComboSelectionDetailInfo> GetByProduct(int productId)
        {
            // For product 12 the condition is [ProductID] = '12', and only the non-deleted rows
            // for that product come back.
            string condition = String.Format("[ProductID] = '{0}'", productId);
            return GetProductComboSelectionDetailInfos(condition);
        }

        public ProductComboSelectionDetailInfo GetByComboSelection(int comboSelectionId)
        {
            // Several rows can share one ComboSelectionID, but only the first non-deleted one the
            // server returns comes back.
            string condition = String.Format("[ComboSelectionID] = '{0}'", comboSelectionId);
            return GetProductComboSelectionDetailInfo(condition);
        }

        public void Delete(ProductComboSelectionDetailInfo productComboSelectionDetailInfo)
        {
            // For ProductID 5 and ComboSelectionID 9, this flags every row with both values, which
            // is the same key pair that Update matches on.
            string condition = String.Format("[ProductID] = '{0}' AND [ComboSelectionID] = '{1}'", productComboSelectionDetailInfo.ProductID, productComboSelectionDetailInfo.ComboSelectionID);
            this.Delete(condition);
        }

        #endregion
    }
}
