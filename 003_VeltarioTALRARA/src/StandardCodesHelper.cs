/*
 * Writes error records to two SQL Server tables: ErrorTrackingManager maps the fields of a
 * GmException or BODError onto columns, and DbHelper adds a SqlParameter plus the matching column
 * name and placeholder text for each field that has a value. Each insert method stamps ErrorDate
 * with DateTime.Now, builds the column list and VALUES list in step, trims the trailing ", " from
 * both, and formats them into an INSERT run on a connection opened for that call and closed in
 * finally. Fields without a value are left out of the statement rather than written as NULL.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Veltario.TALRARA
{
    class ErrorTrackingManager
    {
        #region DB Field Constants
        private const string _FErrorprocessmessage = "ErrorProcessMessage";
        private const string _FDescription = "BODDescription";
        private const string _FNote = "Note";
        private const string _FReasoncode = "ReasonCode";
        private const string _FAddinfo = "AdditionalInfo";
        private const string _FDate = "ErrorDate";
        private const string _FTYPE = "ErrorType";
        private const string _Fmessage = "ErrorMessage";
        #endregion

        #region Parameter Constants
        private const string _PErrorprocessmessage = "@ErrorProcessMessage";
        private const string _PDescription = "@Description";
        private const string _PNote = "@Note";
        private const string _PReasoncode = "@ReasonCode";
        private const string _PAddinfo = "@AdditionalInfo";
        private const string _PDate = "@Date";
        private const string _Ptype = "@Type";
        private const string _Pmessage = "@Message";
        #endregion

        #region SQL Statements
        private const string _SqlInsertexception = "INSERT INTO dbo.Exceptions ({0}) VALUES ({1})";
        private const string _SqlInsertboderror = "INSERT INTO dbo.BODErrors ({0}) VALUES ({1})";
        #endregion

        /// <summary>
        /// Returns false for a null error, true when the insert affects at least one row; a failed
        /// insert surfaces as an exception rather than false.
        /// </summary>
        internal static bool InsertException(GmException gmError, string connString)
        {
            if (gmError == null) return false;
            SqlCommand insertCommand = new SqlCommand();
            System.Text.StringBuilder fieldNames = new System.Text.StringBuilder();
            System.Text.StringBuilder parameterNames = new System.Text.StringBuilder();
            DbHelper.AddInsertParameter(_FTYPE, _Ptype, SqlDbType.Char, 500, gmError.ExceptionType, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter(_Fmessage, _Pmessage, SqlDbType.Char, 500, gmError.Message, insertCommand, fieldNames, parameterNames);
            // The Text size is the message length, or 0 when it is null, in which case
            // AddInsertParameter skips the field anyway.
            DbHelper.AddInsertParameter(_FErrorprocessmessage, _PErrorprocessmessage, SqlDbType.Text, gmError.ErrorProcessMessage == null ? 0 : gmError.ErrorProcessMessage.Length, gmError.ErrorProcessMessage, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter(_FAddinfo, _PAddinfo, SqlDbType.VarChar, 100, gmError.AddInfo, insertCommand, fieldNames, parameterNames);
            // Sets ErrorDate on the caller's object, so the caller sees the stored timestamp;
            // DateTime.Now is never MinValue, so the date column is included.
            gmError.ErrorDate = DateTime.Now;
            DbHelper.AddInsertParameter(_FDate, _PDate, SqlDbType.DateTime, 0, gmError.ErrorDate, insertCommand, fieldNames, parameterNames);
            if (fieldNames.Length > 0)
            {
                // Drops the final ", " from both lists, e.g. "ErrorType, ErrorDate, " becomes
                // "ErrorType, ErrorDate".
                fieldNames = fieldNames.Remove(fieldNames.Length - 2, 2);
                parameterNames = parameterNames.Remove(parameterNames.Length - 2, 2);
                SqlConnection cn = new SqlConnection(connString);
                try
                {
                    cn.Open();
                    insertCommand.Connection = cn;
                    insertCommand.CommandText = string.Format(_SqlInsertexception, fieldNames, parameterNames);
                    return insertCommand.ExecuteNonQuery() > 0;
                }
                catch (Exception ex)
                {
                    // The new exception carries only the original message text, prefixed to say
                    // which insert failed.
                    throw new Exception(string.Format("Error inserting Exception : {0}", ex.Message));
                }
                finally
                {
                    cn.Close();
                }
            }
            else return false;
        }

        /// <summary>
        /// Same flow as InsertException, with BODError fields written to dbo.BODErrors.
        /// </summary>
        internal static bool InsertBODError(BODError bError, string connString)
        {
            if (bError == null) return false;
            SqlCommand insertCommand = new SqlCommand();
            System.Text.StringBuilder fieldNames = new System.Text.StringBuilder();
            System.Text.StringBuilder parameterNames = new System.Text.StringBuilder();
            DbHelper.AddInsertParameter(_FErrorprocessmessage, _PErrorprocessmessage, SqlDbType.Char, 500, bError.ErrorProcessMessage, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter(_FDescription, _PDescription, SqlDbType.Char, 500, bError.Description, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter(_FNote, _PNote, SqlDbType.Char, 500, bError.Note, insertCommand, fieldNames, parameterNames);
            // ReasonCode is a Char parameter of size 5.
            DbHelper.AddInsertParameter(_FReasoncode, _PReasoncode, SqlDbType.Char, 5, bError.ReasonCode, insertCommand, fieldNames, parameterNames);
            DbHelper.AddInsertParameter(_FAddinfo, _PAddinfo, SqlDbType.VarChar, 100, bError.AddInfo, insertCommand, fieldNames, parameterNames);
            bError.ErrorDate = DateTime.Now;
            DbHelper.AddInsertParameter(_FDate, _PDate, SqlDbType.DateTime, 0, bError.ErrorDate, insertCommand, fieldNames, parameterNames);
            if (fieldNames.Length > 0)
            {
                fieldNames = fieldNames.Remove(fieldNames.Length - 2, 2);
                parameterNames = parameterNames.Remove(parameterNames.Length - 2, 2);
                SqlConnection cn = new SqlConnection(connString);
                try
                {
                    cn.Open();
                    insertCommand.Connection = cn;
                    insertCommand.CommandText = string.Format(_SqlInsertboderror, fieldNames, parameterNames);
                    return insertCommand.ExecuteNonQuery() > 0;
                }
                catch (Exception ex)
                {
                    throw new Exception(string.Format("Error inserting BOD Error : {0}", ex.Message));
                }
                finally
                {
                    cn.Close();
                }
            }
            else return false;
        }
    }
    class DbHelper
    {
        /// <summary>
        /// Each appended name is followed by ", ", which is why callers remove the last two
        /// characters.
        /// </summary>
        private const string _Addfield = "{0}, ";

        /// <summary>
        /// Help method for building dynamic insert statements
        /// </summary>
        /// <param name="fieldName">Field Name</param>
        /// <param name="paramName">Parameter name</param>
        /// <param name="dataType">Parameter Data type</param>
        /// <param name="size">Size</param>
        /// <param name="paramValue">Parameter Value</param>
        /// <param name="insertCommand">Insert Command object for adding values</param>
        /// <param name="names">Field names string to append</param>
        /// <param name="values">Parameter names string to append</param>
        internal static void AddInsertParameter(string fieldName, string paramName, SqlDbType dataType, int size, object paramValue, SqlCommand insertCommand, System.Text.StringBuilder names, System.Text.StringBuilder values)
        {
            // A field is left out when its value is null, a DateTime equal to MinValue, a decimal
            // or money value of exactly 0, an empty string, or an empty byte array.
            if (paramValue == null) return;
            if (dataType == SqlDbType.DateTime)
            {
                // Unboxing cast: a paramValue that is not a boxed DateTime throws
                // InvalidCastException here.
                DateTime date = (DateTime)paramValue;
                if (date == DateTime.MinValue)
                {
                    return;
                }
            }
            else if (dataType == SqlDbType.Money | dataType == SqlDbType.Decimal)
            {
                // Requires a boxed decimal; a boxed int or double passed with Money or Decimal
                // throws InvalidCastException.
                decimal value = (decimal)paramValue;
                if (value == 0) return;
            }
            else if (dataType == SqlDbType.Text | dataType == SqlDbType.VarChar | dataType == SqlDbType.Char)
            {
                if (paramValue.ToString().Length == 0) return;
            }
            else if (dataType == SqlDbType.Image | dataType == SqlDbType.Binary)
            {
                byte[] value = (byte[])paramValue;
                if (value.Length == 0) return;
            }

            // The parameter, column name and placeholder are appended together, so the two lists
            // always stay the same length and order.
            insertCommand.Parameters.Add(CreateParameter(paramName, dataType, size, paramValue));
            names.AppendFormat(_Addfield, fieldName);
            values.AppendFormat(_Addfield, paramName);
        }

        /// <summary>
        /// Builds a named, typed parameter and applies size only for the character, text and
        /// VarBinary types listed; for other types such as DateTime the size argument is ignored.
        /// </summary>
        internal static SqlParameter CreateParameter(string paramName, SqlDbType dataType, int size, object paramValue)
        {
            SqlParameter parameter = new SqlParameter(paramName, dataType);

            switch (dataType)
            {
                case SqlDbType.Char:
                case SqlDbType.NChar:
                case SqlDbType.NText:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                case SqlDbType.VarBinary:
                case SqlDbType.VarChar:
                    parameter.Size = size;
                    break;

            }

            parameter.Value = paramValue;

            // A null value becomes DBNull.Value, which ADO.NET requires to send SQL NULL;
            // AddInsertParameter never reaches here with null, but other callers can.
            if (parameter.Value == null)
                parameter.Value = DBNull.Value;

            return parameter;
        }
    }
}
