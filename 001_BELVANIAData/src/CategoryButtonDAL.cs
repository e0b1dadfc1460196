/*
 * Reads and writes rows of the [dbo].[CategoryButton] table by building SQL text in a
 * StringBuilder and running it on a connection borrowed from ConnectionPool.ConnectionPool. Every
 * read puts [FlagBeDeleted] = '0' in front of any caller condition, so rows marked deleted stay
 * invisible. Delete only sets that flag and never removes rows. Read methods catch errors, log
 * them through BELVANIA.Cache.WriteLog and return whatever was gathered, while Update, Insert and
 * Delete return the connection and let errors reach the caller. The instance helpers build a
 * condition string and call the static query methods, and InsertUpdate looks a row up first to
 * choose between Insert and Update.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    [Serializable]
    public class CategoryButtonDAL
    {

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' SQL literal, e.g. it's
        /// becomes it''s; null becomes an empty string.
        /// </summary>
        private static string Quote(object value)
        {
            return value == null ? String.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns every non-deleted row that matches condition, a raw SQL predicate appended after
        /// AND; a null or empty condition returns all non-deleted rows. An empty list comes back
        /// when nothing matches, when no connection is available and when the query fails, so
        /// callers cannot tell these cases apart.
        /// </summary>
        public static List<CategoryButtonInfo> GetCategoryButtonInfos(string condition)
        {
            List<CategoryButtonInfo> categoryButtonInfos = new List<CategoryButtonInfo>();
            StringBuilder mSelectQuery = new StringBuilder();
            mSelectQuery.AppendFormat("SELECT {0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[CategoryButtonID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[CategoryID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("FROM [dbo].[CategoryButton]{0}", Environment.NewLine);
            // The condition is pasted in verbatim, so it must be a complete predicate with string
            // values already quoted, e.g. [CategoryID] = '3'.
            if(!String.IsNullOrEmpty(condition))
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = mSelectQuery.ToString();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            // Without a connection no query runs, and the empty list is returned without anything
            // being logged.
            if (mainconnection == null) return categoryButtonInfos;
            try
            {
                // The reader, positioned on each row in turn, is passed to the CategoryButtonInfo
                // constructor, so the columns selected above are all that constructor has to work
                // with.
                SqlDataReader myReader = SqlHelper.ExecuteReader(mainconnection, System.Data.CommandType.Text, sql);

                while (myReader.Read()) 
                {
                    categoryButtonInfos.Add(new CategoryButtonInfo(myReader));
                }
                myReader.Close();
            }
            catch (Exception ex)
            {
                BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
            }
            // The catch swallows the exception and execution falls through to here, so the
            // connection goes back to the pool both after success and after a logged failure.
            ConnectionPool.ConnectionPool.Close(mainconnection);

            return categoryButtonInfos;
        }

        /// <summary>
        /// Works like the one-argument overload but limits the result with TOP; count 5 gives
        /// SELECT TOP 5. There is no ORDER BY, so the server decides which rows are kept.
        /// </summary>
        public static List<CategoryButtonInfo> GetCategoryButtonInfos(string condition, int count)
        {
            List<CategoryButtonInfo> categoryButtonInfos = new List<CategoryButtonInfo>();
            StringBuilder mSelectQuery = new StringBuilder();
            mSelectQuery.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[CategoryButtonID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[CategoryID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("FROM [dbo].[CategoryButton]{0}", Environment.NewLine);
            if(!String.IsNullOrEmpty(condition))
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = mSelectQuery.ToString();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection == null) return categoryButtonInfos;
            try
            {
                SqlDataReader myReader = SqlHelper.ExecuteReader(mainconnection, System.Data.CommandType.Text, sql);

                while (myReader.Read()) 
                {
                    categoryButtonInfos.Add(new CategoryButtonInfo(myReader));
                }
                myReader.Close();
            }
            catch (Exception ex)
            {
                BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
            }
            ConnectionPool.ConnectionPool.Close(mainconnection);

            return categoryButtonInfos;
        }

        /// <summary>
        /// Returns the first matching non-deleted row. It returns null when nothing matches, when
        /// no connection is available, or when the query fails and is logged.
        /// </summary>
        public static CategoryButtonInfo GetCategoryButtonInfo(string condition)
        {
            CategoryButtonInfo categoryButtonInfo = null;
            StringBuilder mSelectQuery = new StringBuilder();
            mSelectQuery.AppendFormat("SELECT {0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[CategoryButtonID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[CategoryID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("FROM [dbo].[CategoryButton]{0}", Environment.NewLine);
            if(!String.IsNullOrEmpty(condition))
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = mSelectQuery.ToString();
            categoryButtonInfo = null;

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection == null) return null;
            try
            {
                SqlDataReader myReader = SqlHelper.ExecuteReader(mainconnection, System.Data.CommandType.Text, sql);

                // Only the first row is read, and any further matches are ignored.
                if (myReader.Read())
                {
                    categoryButtonInfo = new CategoryButtonInfo(myReader);
                }
                myReader.Close();
            }
            catch (Exception ex)
            {
                BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
            }
            ConnectionPool.ConnectionPool.Close(mainconnection);

            return categoryButtonInfo;
        }

        /// <summary>
        /// Selects the constant 'X' because only the presence of a row matters, and returns true
        /// once one non-deleted match is read. A missing connection or a logged failure gives
        /// false, the same result as no match.
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder mSelectQuery = new StringBuilder();
            mSelectQuery.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("FROM [dbo].[CategoryButton]{0}", Environment.NewLine);
            if(!String.IsNullOrEmpty(condition))
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = mSelectQuery.ToString();
            bool isExist = false;

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection == null) return isExist;
            try
            {
                SqlDataReader myReader = SqlHelper.ExecuteReader(mainconnection, System.Data.CommandType.Text, sql);

                if (myReader.Read())
                {
                    isExist = true;
                }
                myReader.Close();
            }
            catch (Exception ex)
            {
                BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
            }
            ConnectionPool.ConnectionPool.Close(mainconnection);

            return isExist;
        }

        /// <summary>
        /// Overwrites the row whose CategoryButtonID matches and marks it as not yet synced; the ID
        /// itself is never changed.
        /// </summary>
        public static void Update(CategoryButtonInfo categoryButtonInfo)
        {
            StringBuilder mUpdateQuery = new StringBuilder();
            mUpdateQuery.AppendFormat("UPDATE [dbo].[CategoryButton] SET{0}", Environment.NewLine);
            mUpdateQuery.AppendFormat("\t\t[ColorID] = N'{0}',{1}", categoryButtonInfo.ColorID, Environment.NewLine);
            // Only Description goes through Quote; the other values are formatted directly into
            // their literals.
            mUpdateQuery.AppendFormat("\t\t[Description] = N'{0}',{1}", Quote(categoryButtonInfo.Description), Environment.NewLine);
            mUpdateQuery.AppendFormat("\t\t[CategoryID] = N'{0}',{1}", categoryButtonInfo.CategoryID, Environment.NewLine);
            // The boolean false is formatted as the text False, which SQL Server turns into 0 when
            // the column is bit, so every update resets the sync flag.
            mUpdateQuery.AppendFormat("\t\t[FlagSyncToServer] = N'{0}',{1}", false, Environment.NewLine);
            mUpdateQuery.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", categoryButtonInfo.FlagBeDeleted, Environment.NewLine);
            mUpdateQuery.AppendFormat("WHERE{0}", Environment.NewLine);
            mUpdateQuery.AppendFormat("\t\t[CategoryButtonID] = '{0}'{1}", categoryButtonInfo.CategoryButtonID, Environment.NewLine);

            string sql = mUpdateQuery.ToString();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            // When the pool gives no connection, the update is silently skipped. Otherwise the
            // finally block returns the connection even if the command throws, and the exception
            // then reaches the caller.
            if (mainconnection != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(mainconnection, System.Data.CommandType.Text, sql);
                }
                finally
                {
                    ConnectionPool.ConnectionPool.Close(mainconnection);
                }
            }
        }

        /// <summary>
        /// Inserts a row with the CategoryButtonID the caller supplies, so the ID has to be set
        /// beforehand and must not already be in use. On success it returns the same object
        /// unchanged, and it returns null only when no connection was available.
        /// </summary>
        public static CategoryButtonInfo Insert(CategoryButtonInfo categoryButtonInfo)
        {
            StringBuilder mInsertQuery = new StringBuilder();
            mInsertQuery.AppendFormat("INSERT INTO [dbo].[CategoryButton] ({0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t[CategoryButtonID],{0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t[Description],{0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t[CategoryID],{0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            mInsertQuery.AppendFormat(") VALUES ({0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t'{0}',{1}", categoryButtonInfo.CategoryButtonID, Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t'{0}',{1}", categoryButtonInfo.ColorID, Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t'{0}',{1}", Quote(categoryButtonInfo.Description), Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t'{0}',{1}", categoryButtonInfo.CategoryID, Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t'{0}'{1}", categoryButtonInfo.FlagBeDeleted, Environment.NewLine);
            mInsertQuery.AppendFormat("){0}", Environment.NewLine);

            string sql = mInsertQuery.ToString();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection != null)
            {
                try
                {
                    // The scalar result is discarded, because the INSERT selects no value.
                    SqlHelper.ExecuteScalar(mainconnection, System.Data.CommandType.Text, sql);
                }
                finally
                {
                    ConnectionPool.ConnectionPool.Close(mainconnection);
                }
                return categoryButtonInfo;
            }

            return null;
        }

        /// <summary>
        /// Marks matching rows as deleted and not synced instead of removing them. With a null or
        /// empty condition no WHERE clause is appended, so every row in the table is flagged.
        /// </summary>
        public static void Delete(string condition)
        {
            StringBuilder mDeleteQuery = new StringBuilder();
            mDeleteQuery.AppendFormat("UPDATE [CategoryButton]{0}", Environment.NewLine);
            mDeleteQuery.AppendFormat("   SET [FlagBeDeleted] = '1',{0}", Environment.NewLine);
            mDeleteQuery.AppendFormat("\t\t[FlagSyncToServer] = N'{0}'{1}", false, Environment.NewLine);
            if(!String.IsNullOrEmpty(condition))
                mDeleteQuery.AppendFormat("WHERE {0}", condition);

            string sql = mDeleteQuery.ToString();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection != null)
            {
                try
                {
                    SqlHelper.ExecuteNonQuery(mainconnection, System.Data.CommandType.Text, sql);
                }
                finally
                {
                    ConnectionPool.ConnectionPool.Close(mainconnection);
                }
            }
        }

        /// <summary>
        /// Calls the unfiltered static query, so every non-deleted button is returned.
        /// </summary>
        public List<CategoryButtonInfo> GetAllCategoryButtons()
        {
            return GetCategoryButtonInfos(null);
        }

        /// <summary>
        /// Returns the first non-deleted button of a category, e.g. categoryId 7 gives the
        /// condition [CategoryID] = '7'. Only one row comes back even when several buttons share
        /// the category.
        /// </summary>
        public CategoryButtonInfo GetCategoryButtonByCategoryID(int categoryId)
        {
            String condition = String.Format("[CategoryID] = '{0}'", categoryId);

            return GetCategoryButtonInfo(condition);
        }

        /// <summary>
        /// Looks the button up by ID through GetCategoryButtonInfo and returns null when no
        /// non-deleted row has that ID.
        /// </summary>
        public CategoryButtonInfo GetCategoryButton(int categoryButtonId)
        {
            String condition = String.Format("[CategoryButtonID] = '{0}'", categoryButtonId);

            return GetCategoryButtonInfo(condition);
        }

        /// <summary>
        /// Upserts by lookup: if no non-deleted row has this CategoryButtonID, Insert runs,
        /// otherwise Update runs. A row that exists but is flagged deleted, or a lookup that fails
        /// and is logged, also leads to Insert for that ID.
        /// </summary>
        public void InsertUpdate(CategoryButtonInfo cbi)
        {
            if (GetCategoryButton(cbi.CategoryButtonID) == null)
                Insert(cbi);
            else
                Update(cbi);
        }
    }
}
