/*
 * Reads and writes rows of the [dbo].[Color] table with SQL text built in a StringBuilder and run
 * on a connection taken from ConnectionPool.ConnectionPool. Reads always put [FlagBeDeleted] = '0'
 * in front of the caller's condition, catch and log failures through BELVANIA.Cache.WriteLog, and
 * fall back to an empty list, null or false. Insert lets the database assign ColorID and copies it
 * back onto the object passed in, while Delete only sets the deleted flag. The instance GetColor
 * overloads build a condition from an ID or a color code and pass it to GetColorInfo.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using BELVANIA.ConnectionPool;

namespace BELVANIA.Data
{
    [Serializable]
    public class ColorDAL
    {

        /// <summary>
        /// Doubles single quotes so a value fits inside a '...' literal, e.g. a'b becomes a''b;
        /// null becomes an empty string.
        /// </summary>
        private static string Quote(object value)
        {
            return value == null ? String.Empty : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// Returns all non-deleted colors that match condition, a raw predicate appended after AND;
        /// null or empty means no extra filter. A missing connection and a logged query failure
        /// both give an empty list.
        /// </summary>
        public static List<ColorInfo> GetColorInfos(string condition)
        {
            StringBuilder mSelectQuery = new StringBuilder();
            mSelectQuery.AppendFormat("SELECT {0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ButtonColorName],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorCode],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("FROM [dbo].[Color]{0}", Environment.NewLine);
            if(!String.IsNullOrEmpty(condition))
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = mSelectQuery.ToString();
            List<ColorInfo> colorInfos = new List<ColorInfo>();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection == null) return colorInfos;
            try
            {
                // The reader on each row is passed to the ColorInfo constructor, so the four
                // selected columns are what that constructor has available.
                SqlDataReader myReader = SqlHelper.ExecuteReader(mainconnection, System.Data.CommandType.Text, sql);

                while (myReader.Read()) 
                {
                    colorInfos.Add(new ColorInfo(myReader));
                }
                myReader.Close();
            }
            catch (Exception ex)
            {
                BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
            }
            // Reached both after success and after a caught and logged failure, so the connection
            // is handed back in either case.
            ConnectionPool.ConnectionPool.Close(mainconnection);

            return colorInfos;
        }

        /// <summary>
        /// Same as the overload above but capped at count rows by TOP; without an ORDER BY the
        /// server chooses which rows are returned.
        /// </summary>
        public static List<ColorInfo> GetColorInfos(string condition, int count)
        {
            StringBuilder mSelectQuery = new StringBuilder();
            mSelectQuery.AppendFormat("SELECT TOP {0}{1}", count, Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ButtonColorName],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorCode],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("FROM [dbo].[Color]{0}", Environment.NewLine);
            if(!String.IsNullOrEmpty(condition))
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = mSelectQuery.ToString();
            List<ColorInfo> colorInfos = new List<ColorInfo>();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection == null) return colorInfos;
            try
            {
                SqlDataReader myReader = SqlHelper.ExecuteReader(mainconnection, System.Data.CommandType.Text, sql);

                while (myReader.Read()) 
                {
                    colorInfos.Add(new ColorInfo(myReader));
                }
                myReader.Close();
            }
            catch (Exception ex)
            {
                BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
            }
            ConnectionPool.ConnectionPool.Close(mainconnection);

            return colorInfos;
        }

        /// <summary>
        /// Returns the first non-deleted match, or null when nothing matches, no connection is
        /// available, or the query fails and is logged.
        /// </summary>
        public static ColorInfo GetColorInfo(string condition)
        {
            StringBuilder mSelectQuery = new StringBuilder();
            mSelectQuery.AppendFormat("SELECT {0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorID],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ButtonColorName],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[ColorCode],{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("FROM [dbo].[Color]{0}", Environment.NewLine);
            if(!String.IsNullOrEmpty(condition))
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0' AND {0}", condition);
            else
                mSelectQuery.AppendFormat("WHERE [FlagBeDeleted] = '0'");

            string sql = mSelectQuery.ToString();
            ColorInfo colorInfo = null;

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection == null) return null;
            try
            {
                SqlDataReader myReader = SqlHelper.ExecuteReader(mainconnection, System.Data.CommandType.Text, sql);

                if (myReader.Read())
                {
                    colorInfo = new ColorInfo(myReader);
                }
                myReader.Close();
            }
            catch (Exception ex)
            {
                BELVANIA.Cache.WriteLog(1, "Sql:" + sql, ex.Message);
            }
            ConnectionPool.ConnectionPool.Close(mainconnection);

            return colorInfo;
        }

        /// <summary>
        /// Returns true only when a non-deleted row matches; the constant 'X' is selected because
        /// only the presence of a row matters.
        /// </summary>
        public static bool IsExist(string condition)
        {
            StringBuilder mSelectQuery = new StringBuilder();
            mSelectQuery.AppendFormat("SELECT 'X'{0}", Environment.NewLine);
            mSelectQuery.AppendFormat("FROM [dbo].[Color]{0}", Environment.NewLine);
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
        /// Rewrites the name, code and deleted flag of the row with the given ColorID; unlike the
        /// category-button update, no sync flag is set. An exception from the command goes straight
        /// to the caller.
        /// </summary>
        public static void Update(ColorInfo colorInfo)
        {
            StringBuilder mUpdateQuery = new StringBuilder();
            mUpdateQuery.AppendFormat("UPDATE [dbo].[Color] SET{0}", Environment.NewLine);
            mUpdateQuery.AppendFormat("\t\t[ButtonColorName] = N'{0}',{1}", Quote(colorInfo.ButtonColorName), Environment.NewLine);
            mUpdateQuery.AppendFormat("\t\t[ColorCode] = N'{0}',{1}", Quote(colorInfo.ColorCode), Environment.NewLine);
            mUpdateQuery.AppendFormat("\t\t[FlagBeDeleted] = '{0}'{1}", colorInfo.FlagBeDeleted, Environment.NewLine);
            mUpdateQuery.AppendFormat("WHERE{0}", Environment.NewLine);
            mUpdateQuery.AppendFormat("\t\t[ColorID] = '{0}'{1}", colorInfo.ColorID, Environment.NewLine);

            string sql = mUpdateQuery.ToString();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection != null)
            {
                SqlHelper.ExecuteNonQuery(mainconnection, System.Data.CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(mainconnection);
            }
        }

        /// <summary>
        /// Inserts a row without a ColorID and lets the database generate it. Returns the same
        /// object with its new ID, or null only when no connection is available.
        /// </summary>
        public static ColorInfo Insert(ColorInfo colorInfo)
        {
            StringBuilder mInsertQuery = new StringBuilder();
            mInsertQuery.AppendFormat("INSERT INTO [dbo].[Color] ({0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t[ButtonColorName],{0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t[ColorCode],{0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t[FlagBeDeleted]{0}", Environment.NewLine);
            mInsertQuery.AppendFormat(") VALUES ({0}", Environment.NewLine);
            mInsertQuery.AppendFormat("\t\tN'{0}',{1}", Quote(colorInfo.ButtonColorName), Environment.NewLine);
            mInsertQuery.AppendFormat("\t\tN'{0}',{1}", Quote(colorInfo.ColorCode), Environment.NewLine);
            mInsertQuery.AppendFormat("\t\t'{0}' {1}", colorInfo.FlagBeDeleted, Environment.NewLine);
            mInsertQuery.AppendFormat("){0}", Environment.NewLine);
            // Runs as a second statement in the same batch, so ExecuteScalar returns the identity
            // generated by this INSERT in this scope.
            mInsertQuery.AppendFormat("SELECT CAST(SCOPE_IDENTITY() AS int)", Environment.NewLine);

            string sql = mInsertQuery.ToString();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection != null)
            {
                // The CAST in the SQL makes the scalar an int, which this unboxing cast requires;
                // the value then replaces colorInfo.ColorID.
                int colorid = (int)SqlHelper.ExecuteScalar(mainconnection, System.Data.CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(mainconnection);
                colorInfo.ColorID = colorid;
                return colorInfo;
            }

            return null;
        }

        /// <summary>
        /// Flags matching colors as deleted instead of removing them. With a null or empty
        /// condition no WHERE clause is added, so every color is flagged. Unlike the other writers,
        /// this is an instance method.
        /// </summary>
        public void Delete(string condition)
        {
            StringBuilder mDeleteQuery = new StringBuilder();
            mDeleteQuery.AppendFormat("UPDATE [Color]{0}", Environment.NewLine);
            mDeleteQuery.AppendFormat("   SET [FlagBeDeleted] = '1'{0}", Environment.NewLine);
            if(!String.IsNullOrEmpty(condition))
                mDeleteQuery.AppendFormat("WHERE {0}", condition);

            string sql = mDeleteQuery.ToString();

            SqlConnection mainconnection = ConnectionPool.ConnectionPool.Get();
            if (mainconnection != null)
            {
                SqlHelper.ExecuteNonQuery(mainconnection, System.Data.CommandType.Text, sql);
                ConnectionPool.ConnectionPool.Close(mainconnection);
            }
        }

        /// <summary>
        /// Builds an ID condition, e.g. colorId 12 gives [ColorID] = '12', and returns the first
        /// non-deleted match or null.
        /// </summary>
        public ColorInfo GetColor(int colorId)
        {
            String condition = String.Format("[ColorID] = '{0}'", colorId);

            return GetColorInfo(condition);
        }

        /// <summary>
        /// Passes the code through Quote so an embedded apostrophe stays inside the literal, then
        /// returns the first non-deleted color with that code, or null.
        /// </summary>
        public ColorInfo GetColor(string colorCode)
        {
            String condition = String.Format("[ColorCode] = '{0}'", Quote(colorCode));

            return GetColorInfo(condition);
        }
    }
}
