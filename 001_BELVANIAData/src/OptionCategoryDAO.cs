/*
 * Combines an option category record with the SQL that reads and writes it in the
 * [dbo].[OptionCategory] table. Reads build a SELECT from GetFields, always exclude rows whose
 * FlagBeDeleted is set, sort by SortOrder descending, and turn each row into an instance through
 * the private reader constructor, whose ordinals must follow GetFields. Writes format the
 * instance's fields into UPDATE or INSERT text, and Delete only sets the flag. After its statement
 * runs, each method closes the connection through ConnectionPool, even one the caller passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace BELVANIA.Data
{
    [Serializable()]
    public class OptionCategoryDAO
    {
        #region Declare protected Member Variables.
        protected int _optionCategoryID;
        protected string _optionCategoryName = string.Empty;
        protected bool _flagBeDeleted;
        /// <summary>
        /// Stored as an int and read with GetInt32, while FlagUseInstruction is a bool; the two are
        /// separate columns.
        /// </summary>
        protected int _FlagisInstruction = 0;
        protected int _SortOrder = 0;
        protected int _PriceNumber = 0;
        protected bool _FlagUseInstruction = false;

        #endregion

        #region Define Properties.

        public int OptionCategoryID
        {
            get { return _optionCategoryID; }
            set { _optionCategoryID = value; }
        }

        public int SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

        public int FlagisInstruction
        {
            get { return _FlagisInstruction; }
            set { _FlagisInstruction = value; }
        }

        public bool FlagUseInstruction
        {
            get { return _FlagUseInstruction; }
            set { _FlagUseInstruction = value; }
        }

        public int PriceNumber
        {
            get { return _PriceNumber; }
            set { _PriceNumber = value; }
        }

        public string OptionCategoryName
        {
            get { return _optionCategoryName; }
            set { _optionCategoryName = value; }
        }

        public bool FlagBeDeleted
        {
            get { return _flagBeDeleted; }
            set { _flagBeDeleted = value; }
        }

        #endregion

        #region Construct
        public OptionCategoryDAO()
        {

        }

        /// <summary>
        /// Sets every field but OptionCategoryID and FlagUseInstruction, which stay 0 and false;
        /// Insert later fills the id from the database.
        /// </summary>
        public OptionCategoryDAO(string optionCategoryName, bool flagBeDeleted, int SortOrder, int FlagisInstruction, int PriceNumber)
        {
            _optionCategoryName = optionCategoryName;
            _flagBeDeleted = flagBeDeleted;
            _SortOrder = SortOrder;
            _FlagisInstruction = FlagisInstruction;
            _PriceNumber = PriceNumber;
        }

        /// <summary>
        /// Private, so the only instances built from rows come from this class's query methods.
        /// </summary>
        private OptionCategoryDAO(SqlDataReader reader)
        {
            LoadFromReader(reader);
        }

        /// <summary>
        /// Reads ordinals 0 to 6, which must match the column order GetFields emits: id, name,
        /// deleted flag, sort order, FlagisInstruction, price number, FlagUseInstruction. Each
        /// column is DBNull-checked, so a null keeps the field's default.
        /// </summary>
        private void LoadFromReader(SqlDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                if (!reader.IsDBNull(0)) _optionCategoryID = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) _optionCategoryName = reader.GetString(1);
                if (!reader.IsDBNull(2)) _flagBeDeleted = reader.GetBoolean(2);
                if (!reader.IsDBNull(3)) _SortOrder = reader.GetInt32(3);
                if (!reader.IsDBNull(4)) _FlagisInstruction = reader.GetInt32(4);
                if (!reader.IsDBNull(5)) _PriceNumber = reader.GetInt32(5);
                if (!reader.IsDBNull(6)) _FlagUseInstruction = reader.GetBoolean(6);
            }
        }
        #endregion
        #region Declare Methods.

        /// <summary>
        /// Produces the SELECT column list with one tab-indented column per line. The last column
        /// has no trailing comma so the FROM line can follow directly. Any column added here must
        /// also be read at the matching ordinal in LoadFromReader.
        /// </summary>
        private string GetFields()
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("\t\t[OptionCategoryID],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[OptionCategoryName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SortOrder],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagisInstruction],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PriceNumber],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagUseInstruction]{0}", Environment.NewLine);
            return sb.ToString();
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. A null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Reads no instance state, so any instance, even a default one, can run it. The condition
        /// is appended as raw SQL after AND, so it must be a boolean expression such as
        /// [OptionCategoryID] = 3; a null or empty condition selects all non-deleted rows. Rows
        /// come back highest SortOrder first.
        /// </summary>
        public List<OptionCategoryDAO> GetOptionCategoryDAOs(string condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat(GetFields());
            sb.AppendFormat("FROM [dbo].[OptionCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
            {
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            }
            else
            {
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            }
            sb.AppendFormat(" order by [SortOrder] desc");
            string sqlCommand = sb.ToString();

            // If the pool yields no connection, the list is returned empty. If the query fails,
            // the error is logged with the SQL text, and any rows read before the failure are
            // still returned.
            List<OptionCategoryDAO> optionCategoryDAOs = new List<OptionCategoryDAO>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlCommand);
                    while (reader.Read()) 
                    {
                        optionCategoryDAOs.Add(new OptionCategoryDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception exc)
                {
                    Cache.WriteLog(1, "Sql:" + sqlCommand, exc.Message);
                }

                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return optionCategoryDAOs;
        }

        /// <summary>
        /// Works like the single-argument overload but limits the result with TOP. For count 5 the
        /// statement starts SELECT TOP (5), which gives the five non-deleted rows with the highest
        /// SortOrder.
        /// </summary>
        public List<OptionCategoryDAO> GetOptionCategoryDAOs(string condition,int count)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT TOP ({0}) {1}", count, Environment.NewLine);
            sb.AppendFormat(GetFields());
            sb.AppendFormat("FROM [dbo].[OptionCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
            {
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            }
            else
            {
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            }
            sb.AppendFormat(" order by [SortOrder] desc");
            string sqlCommand = sb.ToString();

            List<OptionCategoryDAO> optionCategoryDAOs = new List<OptionCategoryDAO>();
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlCommand);
                    while (reader.Read()) 
                    {
                        optionCategoryDAOs.Add(new OptionCategoryDAO(reader));
                    }
                    reader.Close();
                }
                catch (Exception exc)
                {
                    Cache.WriteLog(1, "Sql:" + sqlCommand, exc.Message);
                }

                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return optionCategoryDAOs;
        }

        /// <summary>
        /// Returns only the first row of the ordered result, so when several rows match, the one
        /// with the highest SortOrder wins. It returns null when nothing matches, when no
        /// connection is available, or when the query fails.
        /// </summary>
        public OptionCategoryDAO GetOptionCategoryDAO(string condition)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT {0}", Environment.NewLine);
            sb.AppendFormat(GetFields());
            sb.AppendFormat("FROM [dbo].[OptionCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
            {
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            }
            else
            {
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            }
            sb.AppendFormat(" order by [SortOrder] desc");
            string sqlCommand = sb.ToString();

            OptionCategoryDAO optionCategoryDAO = null;
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlCommand);
                    if (reader.Read()) 
                    {
                        optionCategoryDAO =  new OptionCategoryDAO(reader);
                    }
                    reader.Close();
                }
                catch (Exception exc)
                {
                    Cache.WriteLog(1, "Sql:" + sqlCommand, exc.Message);
                }

                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return optionCategoryDAO;
        }

        /// <summary>
        /// Selects only a constant 'X' because the presence of any row is all that matters, and
        /// deleted rows never count. The passed connection is closed through the pool afterwards,
        /// so the caller must not use it again. Returns false on a null connection or a logged
        /// error.
        /// </summary>
        public bool IsExist(string condition, SqlConnection sqlConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            sb.AppendFormat("FROM [dbo].[OptionCategory]{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                sb.AppendFormat("WHERE [FlagBeDeleted] = '0'");
            string sqlCommand = sb.ToString();

            bool isExist = false;
            if (sqlConn != null)
            {
                try
                {
                    SqlDataReader reader = SqlHelper.ExecuteReader(sqlConn, CommandType.Text, sqlCommand);
                    if (reader.Read()) isExist = true;
                    reader.Close();
                }
                catch (Exception exc)
                {
                    Cache.WriteLog(1, "Sql:" + sqlCommand, exc.Message);
                }
                
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
            return isExist;
        }


        /// <summary>
        /// Takes a fresh connection from the pool; the two-argument overload closes it.
        /// </summary>
        public bool IsExist(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return IsExist(condition, sqlConn);
        }

        /// <summary>
        /// Takes a fresh connection from the pool; Update(SqlConnection) closes it after the
        /// statement.
        /// </summary>
        public bool Update()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return Update(sqlConn);
        }


        /// <summary>
        /// Writes every field back to the row whose OptionCategoryID equals this instance's id, so
        /// the id must already be set by Insert or a loader. Numbers and bools are written as
        /// quoted N'...' literals that SQL Server converts to the column type, and a bool formats
        /// as True or False. Only the name goes through EscapeSql.
        /// </summary>
        public bool Update(SqlConnection sqlConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [dbo].[OptionCategory] SET{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[OptionCategoryName] = N'{0}',{1}", EscapeSql(_optionCategoryName), Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted] = N'{0}',{1}", _flagBeDeleted, Environment.NewLine);
            sb.AppendFormat("\t\t[SortOrder] = N'{0}',{1}", _SortOrder, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagisInstruction] = N'{0}',{1}", _FlagisInstruction, Environment.NewLine);
            sb.AppendFormat("\t\t[FlagUseInstruction] = N'{0}',{1}", _FlagUseInstruction, Environment.NewLine);
            sb.AppendFormat("\t\t[PriceNumber] = N'{0}'{1}", _PriceNumber, Environment.NewLine);
            sb.AppendFormat("WHERE{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[OptionCategoryID] = '{0}'{1}", _optionCategoryID, Environment.NewLine);
            string sqlCommand = sb.ToString();

            // There is no catch here, unlike the readers, so a failing statement throws to the
            // caller. Returns true when at least one row changed, and false when no row had this
            // id or the connection was null.
            if (sqlConn != null)
            {
                int rowsAffected = SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sqlCommand);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                if (rowsAffected != 0) return true;        
            }
            return false;
        }

        public OptionCategoryDAO Insert()
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            return Insert(sqlConn);
        }

        /// <summary>
        /// The id column is left out of the INSERT so the database assigns it. The trailing SELECT
        /// CAST(SCOPE_IDENTITY() AS int) returns that new id in the same batch, and ExecuteScalar
        /// hands it back for the int cast. The instance itself is updated with the key and
        /// returned, or null is returned when there is no connection.
        /// </summary>
        public OptionCategoryDAO Insert(SqlConnection sqlConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("INSERT INTO [dbo].[OptionCategory] ({0}", Environment.NewLine);
            sb.AppendFormat("\t\t[OptionCategoryName],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagBeDeleted],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[SortOrder],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagisInstruction],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[FlagUseInstruction],{0}", Environment.NewLine);
            sb.AppendFormat("\t\t[PriceNumber]{0}", Environment.NewLine);
            sb.AppendFormat(") VALUES ({0}", Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", EscapeSql(_optionCategoryName), Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}',{1}", _flagBeDeleted, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}', {1}", _SortOrder, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}', {1}", _FlagisInstruction, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}', {1}", _FlagUseInstruction, Environment.NewLine);
            sb.AppendFormat("\t\tN'{0}' {1}", _PriceNumber, Environment.NewLine);
            sb.AppendFormat("){0}", Environment.NewLine);
            sb.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);
            string sqlCommand = sb.ToString();
            if (sqlConn != null)
            {
                int key = (int)SqlHelper.ExecuteScalar(sqlConn, CommandType.Text, sqlCommand);
                ConnectionPool.ConnectionPool.Close(sqlConn);
                this.OptionCategoryID = key;
                return this;
            }
            else
                return null;
        }

        public void Delete(string condition)
        {
            SqlConnection sqlConn = ConnectionPool.ConnectionPool.Get();
            Delete(condition, sqlConn);
        }

        /// <summary>
        /// Performs a soft delete: rows are only flagged with FlagBeDeleted = 1, which every read
        /// in this class filters out. The condition is raw SQL; when it is null or empty, no WHERE
        /// is written and every row in the table is flagged. Nothing is returned, so the caller
        /// cannot tell how many rows changed.
        /// </summary>
        public void Delete(string condition, SqlConnection sqlConn)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("UPDATE [OptionCategory]{0}", Environment.NewLine);
            sb.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            if (!string.IsNullOrEmpty(condition))
                sb.AppendFormat("WHERE {0}", condition);
            string sqlCommand = sb.ToString();

            if (sqlConn != null)
            {
                SqlHelper.ExecuteNonQuery(sqlConn, CommandType.Text, sqlCommand);
                ConnectionPool.ConnectionPool.Close(sqlConn);
            }
        }
        #endregion
    }
}
