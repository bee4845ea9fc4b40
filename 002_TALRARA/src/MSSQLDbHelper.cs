/*
 * Runs ADO.NET calls against the configured SQL Server and builds simple INSERT, UPDATE and DELETE
 * statements from parameter arrays. A call without a transaction uses a fresh connection. A
 * transaction from CreateSqlTransaction carries its own open connection, which the caller must
 * commit or roll back and then close. Column names come from parameter names with '@' and an
 * 'Original' prefix removed. Where parameters are cloned under @WhereN names so they can sit
 * beside set parameters for the same column. Null entries in any array are skipped.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace TALRARA
{
    /// <summary>
    /// Runs the application's SQL against GWM_DB. Every call without a transaction opens and
    /// closes its own pooled connection; parameters are detached after each call so that callers
    /// can re-use their arrays.
    /// </summary>
    internal static class MSSQLDbHelper
    {
        #region Private Fields

        /// <summary>
        /// Null until set. While null, each read of CONNECTIONSTRING asks GWMConfigManager again.
        /// </summary>
        private static string _ConnectionString;

        #endregion

        #region Properties

        /// <summary>
        /// The connection string; the one GWMConfigManager builds unless it has been set.
        /// </summary>
        internal static string CONNECTIONSTRING
        {
            get { return _ConnectionString ?? GWMConfigManager.ConnectionString; }
            set { _ConnectionString = value; }
        }

        #endregion

        #region Methods

        internal static SqlParameter CreateSqlParameter(string paramName, SqlDbType dataType, int size, object paramValue)
        {
            return DbHelper.CreateParameter(paramName, dataType, size, paramValue);
        }

        /// <summary>
        /// The reader owns its connection, which closes with the reader.
        /// </summary>
        internal static SqlDataReader ExecuteReader(string sql, SqlParameter[] parameters)
        {
            // The connection is not in a using block because the returned reader must keep it
            // open. CommandBehavior.CloseConnection closes it when the reader is closed or
            // disposed.
            SqlConnection connection = new SqlConnection(CONNECTIONSTRING);
            SqlCommand command = CreateCommand(sql, parameters, connection);
            try
            {
                connection.Open();
                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                // If opening or executing fails, no reader exists to close the connection, so it
                // is closed here before the exception is rethrown.
                connection.Close();
                throw;
            }
            finally
            {
                // Runs after the reader is returned and detaches the parameters, since a
                // SqlParameter can belong to only one command's collection at a time.
                command.Parameters.Clear();
            }
        }

        internal static DataTable ExecuteDataTable(string sql, SqlParameter[] parameters)
        {
            DataTable table = new DataTable();
            using (SqlConnection connection = new SqlConnection(CONNECTIONSTRING))
            using (SqlCommand command = CreateCommand(sql, parameters, connection))
            using (SqlDataAdapter adapter = new SqlDataAdapter(command))
            {
                try
                {
                    // Fill opens and closes the connection itself, so no Open call is needed.
                    adapter.Fill(table);
                }
                finally
                {
                    command.Parameters.Clear();
                }
            }
            return table;
        }

        internal static int ExecuteNonQuery(string sql, SqlParameter[] parameters, SqlTransaction transaction)
        {
            // The command joins the transaction's connection, which stays open afterwards.
            // SqlClient refuses to run a command on that connection unless its Transaction is set.
            if (transaction != null)
            {
                using (SqlCommand command = CreateCommand(sql, parameters, transaction.Connection))
                {
                    command.Transaction = transaction;
                    try
                    {
                        return command.ExecuteNonQuery();
                    }
                    finally
                    {
                        command.Parameters.Clear();
                    }
                }
            }

            // Without a transaction, the statement runs and commits on its own connection.
            using (SqlConnection connection = new SqlConnection(CONNECTIONSTRING))
            using (SqlCommand command = CreateCommand(sql, parameters, connection))
            {
                try
                {
                    connection.Open();
                    return command.ExecuteNonQuery();
                }
                finally
                {
                    command.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Opens a connection of its own and begins a transaction on it.
        /// </summary>
        internal static SqlTransaction CreateSqlTransaction()
        {
            SqlConnection connection = new SqlConnection(CONNECTIONSTRING);
            connection.Open();
            // Pass the returned transaction to ExecuteNonQuery or ExecuteSqlInsert, then commit or
            // roll back and dispose transaction.Connection.
            return connection.BeginTransaction();
        }

        /// <summary>
        /// Inserts one row; each parameter's name without the '@' is its column.
        /// </summary>
        internal static void ExecuteSqlInsert(string table, SqlParameter[] parameters, SqlTransaction transaction)
        {
            StringBuilder columns = new StringBuilder();
            StringBuilder values = new StringBuilder();
            foreach (SqlParameter parameter in parameters)
            {
                if (parameter == null)
                    continue;
                // The separator goes before every entry but the first, so @Name and @Code give the
                // columns "Name, Code" and the values "@Name, @Code".
                if (columns.Length > 0)
                {
                    columns.Append(", ");
                    values.Append(", ");
                }
                columns.Append(ColumnName(parameter));
                values.Append(parameter.ParameterName);
            }
            // The whole array, nulls included, goes on to CreateCommand, which skips the same
            // nulls, so the names and parameters line up.
            ExecuteNonQuery(string.Format("INSERT INTO {0} ({1}) VALUES ({2})", table, columns, values), parameters, transaction);
        }

        /// <summary>
        /// Updates the rows matching every where parameter and returns how many changed. A where
        /// parameter named @OriginalX matches column X, so the set list may give X a new value.
        /// </summary>
        internal static int ExecuteSqlUpdate(string table, SqlParameter[] setParameters, SqlParameter[] whereParameters)
        {
            StringBuilder sets = new StringBuilder();
            foreach (SqlParameter parameter in setParameters)
            {
                if (parameter == null)
                    continue;
                if (sets.Length > 0)
                    sets.Append(", ");
                // For example, @Name and @Code give "Name = @Name, Code = @Code".
                sets.AppendFormat("{0} = {1}", ColumnName(parameter), parameter.ParameterName);
            }

            // Only the clones are attached to the command, so the caller's where parameters stay
            // free of it.
            SqlParameter[] where = WhereParameters(whereParameters);
            // Null slots from either array are carried into the combined array and dropped by
            // CreateCommand.
            SqlParameter[] all = new SqlParameter[setParameters.Length + where.Length];
            setParameters.CopyTo(all, 0);
            where.CopyTo(all, setParameters.Length);

            // For example, set @Name with where @OriginalID gives "UPDATE T SET Name = @Name WHERE
            // ID = @Where0".
            return ExecuteNonQuery(string.Format("UPDATE {0} SET {1} WHERE {2}", table, sets, WhereClause(whereParameters)), all, null);
        }

        internal static void ExecuteSqlDelete(string table, SqlParameter[] whereParameters)
        {
            // Uses the same @WhereN naming as ExecuteSqlUpdate and always runs outside a
            // transaction.
            ExecuteNonQuery(string.Format("DELETE FROM {0} WHERE {1}", table, WhereClause(whereParameters)), WhereParameters(whereParameters), null);
        }

        private static SqlCommand CreateCommand(string sql, SqlParameter[] parameters, SqlConnection connection)
        {
            // A null parameters array is allowed and gives a command with no parameters.
            SqlCommand command = new SqlCommand(sql, connection);
            if (parameters != null)
            {
                foreach (SqlParameter parameter in parameters)
                {
                    if (parameter != null)
                        command.Parameters.Add(parameter);
                }
            }
            return command;
        }

        private static string ColumnName(SqlParameter parameter)
        {
            string column = parameter.ParameterName.TrimStart('@');
            // The prefix check ignores case, so @OriginalID and @originalID both give ID. Names
            // without the prefix only lose their '@'.
            return column.StartsWith("Original", StringComparison.OrdinalIgnoreCase) ? column.Substring("Original".Length) : column;
        }

        /// <summary>
        /// The where parameters are copied under names of their own, so that they never clash
        /// with a set parameter of the same column.
        /// </summary>
        private static SqlParameter[] WhereParameters(SqlParameter[] whereParameters)
        {
            // Each copy keeps the index of its original, so slot i is @Where i and null slots stay
            // null, matching the numbers WhereClause writes.
            SqlParameter[] copies = new SqlParameter[whereParameters.Length];
            for (int i = 0; i < whereParameters.Length; i++)
            {
                if (whereParameters[i] == null)
                    continue;
                // Cloning leaves the caller's parameter unattached and unrenamed.
                copies[i] = (SqlParameter)((ICloneable)whereParameters[i]).Clone();
                copies[i].ParameterName = "@Where" + i;
            }
            return copies;
        }

        private static string WhereClause(SqlParameter[] whereParameters)
        {
            StringBuilder where = new StringBuilder();
            for (int i = 0; i < whereParameters.Length; i++)
            {
                if (whereParameters[i] == null)
                    continue;
                // The index i counts null slots too: for {null, @OriginalID} the clause reads "ID
                // = @Where1", matching the clone in slot 1.
                if (where.Length > 0)
                    where.Append(" AND ");
                where.AppendFormat("{0} = @Where{1}", ColumnName(whereParameters[i]), i);
            }
            // Returns an empty string when every entry is null.
            return where.ToString();
        }

        #endregion
    }
}
