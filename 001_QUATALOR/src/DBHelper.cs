/*
 * Builds SqlParameter objects for SQL commands. For INSERT statements, it adds a parameter only
 * when the value differs from its type's default. Each time it does, it appends the column name
 * and the parameter name to two builders, from which the caller assembles the column list and the
 * VALUES list.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace QUATALOR
{
    class DbHelper
    {
        private const string ADDFIELD = "{0}, ";

        #region CreateParameter Method

        internal static SqlParameter CreateParameter(string paramName, SqlDbType dataType, int size,
          object paramValue)
        {
            SqlParameter param = new SqlParameter(paramName, dataType);

            switch (dataType)
            {
                case SqlDbType.Char:
                case SqlDbType.VarChar:
                case SqlDbType.VarBinary:
                case SqlDbType.NText:
                case SqlDbType.NChar:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                    // Size is applied only to the character, text and varbinary types listed
                    // above. For example, VarChar with 500 gets Size 500, while DateTime ignores
                    // the size argument, so callers can pass 0 for it.
                    param.Size = size;
                    break;
            }

            // We initialize the value if it was 'null'-able
            param.Value = paramValue;

            // Null becomes DBNull.Value, so the command sends SQL NULL instead of leaving the
            // parameter without a value.
            if (param.Value == null)
                param.Value = DBNull.Value;

            return param;
        }

        #endregion

        #region AddInsertParameter Method

        // Only add the parameter when the value is different from the default one
        internal static void AddInsertParameter(string fieldName, string paramName, 
            SqlDbType dataType, int size, object paramValue, SqlCommand insertCommand, StringBuilder names, StringBuilder values)
        {

            // A null value adds no parameter and no column, so the INSERT leaves that column out
            // entirely.
            if (paramValue == null)
                return;

            if (dataType == SqlDbType.DateTime)
            {
                // The unboxing cast requires the runtime type to match dataType. A boxed int
                // passed with Money or Decimal, or a string passed with DateTime, throws
                // InvalidCastException.
                DateTime dateVal = (DateTime)paramValue;
                if (dateVal == DateTime.MinValue)
                    return;
            }
            else if (dataType == SqlDbType.Money | dataType == SqlDbType.Decimal)
            {
                decimal decimalVal = (decimal)paramValue;
                if (decimalVal == 0)
                    return;
            }
            else if (dataType == SqlDbType.Text | dataType == SqlDbType.VarChar | dataType == SqlDbType.Char)
            {
                // Only Text, VarChar and Char are checked here. Empty strings for NChar, NVarChar
                // and NText are still inserted.
                if (paramValue.ToString().Length == 0)
                    return;
            }
            else if (dataType == SqlDbType.Image | dataType == SqlDbType.Binary)
            {
                byte[] imageInBytes = (byte[])paramValue;
                if (imageInBytes.Length == 0)
                    return;
            }

            // The parameter and both name entries are added together, which keeps the column list,
            // the VALUES list and the command's parameters in the same order.
            insertCommand.Parameters.Add(CreateParameter(paramName, dataType, size, paramValue));
            names.AppendFormat(ADDFIELD, fieldName);
            values.AppendFormat(ADDFIELD, paramName);
        }

        #endregion
    }
}
