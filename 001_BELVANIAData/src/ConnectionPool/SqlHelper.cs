/*
 * Builds SqlCommand objects for text or stored procedures and runs them as non-query, reader,
 * scalar or DataSet calls. Every call goes through PrepareCommand, which opens the connection when
 * needed and turns null input values into DBNull. Calls that pass a procedure name with loose
 * values first go through ProcedureParameters, which fills copies of the procedure's parameters
 * taken from SqlHelperParameterCache. After running, Detach empties the command's parameter
 * collection. Overloads that take a connection leave it open for the caller. Those that take a
 * connection string make and dispose their own, except ExecuteReader, whose reader closes it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace BELVANIA.Data
{
    /// <summary>
    /// Runs commands on a connection or a connection string. A stored procedure called with values
    /// takes SqlParameter values as its own parameters, so output values come back in the caller's array;
    /// other values are given to the procedure's parameters in order.
    /// </summary>
    public static class SqlHelper
    {
        private static SqlCommand PrepareCommand(SqlConnection connection, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            // The connection-string overloads pass a new, closed connection and rely on this open;
            // a connection that is already open is used as it is.
            if (connection.State != ConnectionState.Open)
            {
                connection.Open();
            }
            SqlCommand command = new SqlCommand(commandText, connection);
            command.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    // Null entries in the array are skipped, so callers may leave gaps.
                    if (p == null) continue;
                    // A parameter whose Value is null isn't sent to the server, so a procedure
                    // would report it as not supplied; DBNull sends SQL NULL instead. Output-only
                    // parameters are left alone, and this changes the caller's own parameter
                    // objects.
                    if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && p.Value == null)
                    {
                        p.Value = DBNull.Value;
                    }
                    command.Parameters.Add(p);
                }
            }
            return command;
        }

        private static SqlParameter[] ProcedureParameters(SqlConnection connection, string spName, object[] parameterValues)
        {
            if (parameterValues == null || parameterValues.Length == 0)
            {
                return null;
            }
            // A params object[] call that passes a SqlParameter[] gets that same array back, so
            // the caller's parameters, and any output values on them, are used directly.
            if (parameterValues is SqlParameter[])
            {
                return (SqlParameter[])parameterValues;
            }
            SqlParameter[] commandParameters = SqlHelperParameterCache.GetSpParameterSet(connection, spName);
            // Values fill parameters by position and the loop stops at the shorter list. For a
            // procedure with @a and @b, values {5} set @a to 5 and leave @b's Value null, which
            // PrepareCommand turns into DBNull; a third value would be ignored.
            for (int i = 0; i < commandParameters.Length && i < parameterValues.Length; i++)
            {
                // A value that is itself a parameter contributes only its Value, so its name and
                // direction are not used.
                IDataParameter given = parameterValues[i] as IDataParameter;
                object value = given != null ? given.Value : parameterValues[i];
                commandParameters[i].Value = value ?? DBNull.Value;
            }
            return commandParameters;
        }

        private static void Detach(SqlCommand command)
        {
            // the parameters may be used again with another command
            command.Parameters.Clear();
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteNonQuery(connection, commandType, commandText, (SqlParameter[])null);
        }

        public static int ExecuteNonQuery(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters))
            {
                int result = command.ExecuteNonQuery();
                Detach(command);
                return result;
            }
        }

        public static int ExecuteNonQuery(SqlConnection connection, string spName, params object[] parameterValues)
        {
            return ExecuteNonQuery(connection, CommandType.StoredProcedure, spName, ProcedureParameters(connection, spName, parameterValues));
        }

        /// <summary>Runs the SQL text on the connection of the given terminal.</summary>
        public static int ExecuteNonQuery(SqlConnection connection, string terminalNumber, string commandText)
        {
            return ExecuteNonQuery(connection, CommandType.Text, commandText, (SqlParameter[])null);
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return ExecuteNonQuery(connection, commandType, commandText, commandParameters);
            }
        }

        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteReader(connection, commandType, commandText, (SqlParameter[])null);
        }

        public static SqlDataReader ExecuteReader(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters);
            // The connection stays open after the reader closes, and the caller closes it.
            SqlDataReader reader = command.ExecuteReader();
            // Output and return values arrive only after the reader is closed, so when any
            // parameter isn't Input the parameters stay on the command for the caller to read
            // after closing; with inputs only they are detached at once.
            if (commandParameters == null || Array.TrueForAll(commandParameters, p => p == null || p.Direction == ParameterDirection.Input))
            {
                Detach(command);
            }
            return reader;
        }

        public static SqlDataReader ExecuteReader(SqlConnection connection, string spName, params object[] parameterValues)
        {
            return ExecuteReader(connection, CommandType.StoredProcedure, spName, ProcedureParameters(connection, spName, parameterValues));
        }

        /// <summary>The reader owns its connection: closing the reader closes the connection.</summary>
        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            try
            {
                SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters);
                // CloseConnection makes closing the reader also close the connection made above,
                // which no using block covers.
                SqlDataReader reader = command.ExecuteReader(CommandBehavior.CloseConnection);
                Detach(command);
                return reader;
            }
            catch
            {
                // If the command fails before a reader exists, nothing else would close the
                // connection, so it is closed here before rethrowing.
                connection.Close();
                throw;
            }
        }

        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteScalar(connection, commandType, commandText, (SqlParameter[])null);
        }

        public static object ExecuteScalar(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters))
            {
                object result = command.ExecuteScalar();
                Detach(command);
                return result;
            }
        }

        public static object ExecuteScalar(SqlConnection connection, string spName, params object[] parameterValues)
        {
            return ExecuteScalar(connection, CommandType.StoredProcedure, spName, ProcedureParameters(connection, spName, parameterValues));
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return ExecuteScalar(connection, commandType, commandText, commandParameters);
            }
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText)
        {
            return ExecuteDataset(connection, commandType, commandText, (SqlParameter[])null);
        }

        public static DataSet ExecuteDataset(SqlConnection connection, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlCommand command = PrepareCommand(connection, commandType, commandText, commandParameters))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                DataSet ds = new DataSet();
                // Fill puts each result set into its own DataTable and leaves open the connection
                // that PrepareCommand opened.
                adapter.Fill(ds);
                Detach(command);
                return ds;
            }
        }

        public static DataSet ExecuteDataset(SqlConnection connection, string spName, params object[] parameterValues)
        {
            return ExecuteDataset(connection, CommandType.StoredProcedure, spName, ProcedureParameters(connection, spName, parameterValues));
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                return ExecuteDataset(connection, commandType, commandText, commandParameters);
            }
        }
    }

    /// <summary>
    /// The parameters of a stored procedure, discovered from the server once and handed out as copies.
    /// </summary>
    public static class SqlHelperParameterCache
    {
        private static readonly Dictionary<string, SqlParameter[]> cache = new Dictionary<string, SqlParameter[]>(StringComparer.OrdinalIgnoreCase);

        public static SqlParameter[] GetSpParameterSet(SqlConnection connection, string spName)
        {
            // Procedure names compare without case, but entries differ per connection string, so
            // the same procedure on two terminals' databases is derived once for each.
            string key = connection.ConnectionString + ":" + spName;
            SqlParameter[] cached;
            lock (cache)
            {
                cache.TryGetValue(key, out cached);
            }
            if (cached == null)
            {
                // DeriveParameters needs an open connection, so a closed one is opened here and
                // left open.
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                using (SqlCommand command = new SqlCommand(spName, connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    SqlCommandBuilder.DeriveParameters(command);
                    List<SqlParameter> discovered = new List<SqlParameter>();
                    foreach (SqlParameter p in command.Parameters)
                    {
                        // The return value is left out so that positions match the caller's
                        // values, with position 0 as the first declared parameter.
                        if (p.Direction != ParameterDirection.ReturnValue)
                        {
                            discovered.Add(p);
                        }
                    }
                    // Clearing frees the derived parameters from the command before it is
                    // disposed, so the cached array belongs to no collection.
                    command.Parameters.Clear();
                    cached = discovered.ToArray();
                }
                // Two threads that miss at once both derive and the later write wins; both arrays
                // describe the same parameters.
                lock (cache)
                {
                    cache[key] = cached;
                }
            }
            SqlParameter[] copy = new SqlParameter[cached.Length];
            for (int i = 0; i < cached.Length; i++)
            {
                // Callers set values on what they receive, so each gets clones, and the cached
                // array keeps no values from one call to the next.
                copy[i] = (SqlParameter)((ICloneable)cached[i]).Clone();
            }
            return copy;
        }
    }
}
