/*
 * Writes exception and BOD error records to two SQL tables and reads them back. Each insert method
 * stamps the record with the current time and calls DbHelper.AddInsertParameter once per column,
 * which fills the command and two name lists. It then hands these pieces to Insert, which trims
 * the lists and fills the INSERT template. Reads go through MSSQLDbHelper.ExecuteReader and number
 * the rows as they arrive in date order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace TALRARA
{
    /// <summary>
    /// Stores and reads the logged exceptions and BOD errors (tables Exceptions and BODErrors).
    /// </summary>
    internal class ErrorTrackingManager
    {
        #region SQL Statements

        private const string SqlInsertexception = "INSERT INTO Exceptions ({0}) VALUES ({1})";
        private const string SqlInsertboderror = "INSERT INTO BODErrors ({0}) VALUES ({1})";
        private const string SqlSelectexceptions = "SELECT ErrorType, ErrorMessage, ErrorProcessMessage, AdditionalInfo, ErrorDate FROM Exceptions ORDER BY ErrorDate";
        private const string SqlSelectboderrors = "SELECT BODDescription, AdditionalInfo, ErrorDate FROM BODErrors ORDER BY ErrorDate";

        #endregion

        #region Methods

        internal static void InsertException(GmException gmError)
        {
            SqlCommand insertCommand = new SqlCommand();
            StringBuilder fieldNames = new StringBuilder();
            StringBuilder parameterNames = new StringBuilder();

            // The caller's object is changed too, so it carries the same timestamp that is stored.
            gmError.ErrorDate = DateTime.Now;
            // Each call gives the column, parameter name, type, size and value, and the order of
            // the calls sets the column order in the statement.
            DbHelper.AddInsertParameter("ErrorType", "@Type", SqlDbType.Char, 500, gmError.ExceptionType, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter("ErrorMessage", "@Message", SqlDbType.Char, 500, gmError.Message, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter("ErrorProcessMessage", "@ErrorProcessMessage", SqlDbType.Text, 0, gmError.ErrorProcessMessage, insertCommand, fieldNames, parameterNames);
            // The dealer order number goes into the AdditionalInfo column, which BOD errors also
            // use for their document time. FindAllExceptions maps it back to DealerOrderNumber.
            DbHelper.AddInsertParameter("AdditionalInfo", "@AdditionalInfo", SqlDbType.VarChar, 100, gmError.DealerOrderNumber, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter("ErrorDate", "@Date", SqlDbType.DateTime, 0, gmError.ErrorDate, insertCommand, fieldNames, parameterNames);

            Insert(SqlInsertexception, insertCommand, fieldNames, parameterNames);
        }

        internal static void InsertBODError(BODError bodError)
        {
            SqlCommand insertCommand = new SqlCommand();
            StringBuilder fieldNames = new StringBuilder();
            StringBuilder parameterNames = new StringBuilder();

            // As with exceptions, the passed object receives the stored timestamp.
            bodError.ErrorDate = DateTime.Now;
            DbHelper.AddInsertParameter("BODDescription", "@Description", SqlDbType.Char, 500, bodError.Description, insertCommand, fieldNames, parameterNames);
            // The document time is stored as text in AdditionalInfo, not in a date column.
            DbHelper.AddInsertParameter("AdditionalInfo", "@AdditionalInfo", SqlDbType.VarChar, 100, bodError.DocumentDateTime, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter("ErrorDate", "@Date", SqlDbType.DateTime, 0, bodError.ErrorDate, insertCommand, fieldNames, parameterNames);

            Insert(SqlInsertboderror, insertCommand, fieldNames, parameterNames);
        }

        /// <summary>
        /// All logged exceptions, numbered from 1 in the order they were logged.
        /// </summary>
        internal static Dictionary<int, GmException> FindAllExceptions()
        {
            Dictionary<int, GmException> exceptions = new Dictionary<int, GmException>();
            // A null array means no parameters. Disposing the reader also closes the connection
            // that ExecuteReader tied to it.
            using (SqlDataReader reader = MSSQLDbHelper.ExecuteReader(SqlSelectexceptions, null))
            {
                while (reader.Read())
                {
                    GmException gmException = new GmException();
                    // IDs are positions, not stored keys: with three rows the oldest gets 1 and
                    // the newest 3, and the numbers shift whenever an older row is removed.
                    gmException.ExceptionID = exceptions.Count + 1;
                    gmException.ExceptionType = reader["ErrorType"].ToString();
                    gmException.Message = reader["ErrorMessage"].ToString();
                    gmException.ErrorProcessMessage = reader["ErrorProcessMessage"].ToString();
                    gmException.DealerOrderNumber = reader["AdditionalInfo"].ToString();
                    // Ordinal 4 is ErrorDate in the SELECT list. GetDateTime throws if that column
                    // holds NULL.
                    gmException.ErrorDate = reader.GetDateTime(4);
                    exceptions.Add(gmException.ExceptionID, gmException);
                }
            }
            return exceptions;
        }

        /// <summary>
        /// All logged BOD errors, numbered from 1 in the order they were logged.
        /// </summary>
        internal static Dictionary<int, BODError> FindAllBodErrors()
        {
            Dictionary<int, BODError> bodErrors = new Dictionary<int, BODError>();
            using (SqlDataReader reader = MSSQLDbHelper.ExecuteReader(SqlSelectboderrors, null))
            {
                while (reader.Read())
                {
                    BODError bodError = new BODError();
                    // Numbered the same way as exceptions, by position in ErrorDate order.
                    bodError.ErrorIndex = bodErrors.Count + 1;
                    bodError.Description = reader["BODDescription"].ToString();
                    bodError.DocumentDateTime = reader["AdditionalInfo"].ToString();
                    // Ordinal 2 is ErrorDate in this SELECT list.
                    bodError.ErrorDate = reader.GetDateTime(2);
                    bodErrors.Add(bodError.ErrorIndex, bodError);
                }
            }
            return bodErrors;
        }

        /// <summary>
        /// The two lists must hold the names in the same order, because {0} of the template
        /// receives the columns and {1} receives the parameter names.
        /// </summary>
        private static void Insert(string sql, SqlCommand insertCommand, StringBuilder fieldNames, StringBuilder parameterNames)
        {
            // Drops the last two characters of each list, which must be the separator left after
            // the final name. If no parameter was added, Length - 2 is negative and Remove throws.
            fieldNames.Remove(fieldNames.Length - 2, 2);
            parameterNames.Remove(parameterNames.Length - 2, 2);

            // Uses a new connection for each insert, and the using block closes it even when
            // ExecuteNonQuery throws.
            using (SqlConnection connection = new SqlConnection(MSSQLDbHelper.CONNECTIONSTRING))
            {
                connection.Open();
                insertCommand.Connection = connection;
                insertCommand.CommandText = string.Format(sql, fieldNames, parameterNames);
                insertCommand.ExecuteNonQuery();
            }
        }

        #endregion
    }
}
