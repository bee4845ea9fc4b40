/*
 * Creates SqlParameter objects and assembles the pieces of a parameterized INSERT.
 * AddInsertParameter skips empty values. For every other value it adds a parameter to the command
 * and appends matching column and parameter names to two StringBuilders, which the caller turns
 * into the column list and the VALUES list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

using TALRARA;

namespace TALRARA
{
    class DbHelper
    {
        private const string ADDFIELD = "{0}, ";

        /// <summary>
        /// Size is applied only to the character types and VarBinary, and is ignored for all
        /// others. A null value becomes DBNull.Value.
        /// </summary>
        internal static SqlParameter CreateParameter( string paramName, SqlDbType dataType, int size, object paramValue )
        {
            SqlParameter param = new SqlParameter( paramName, dataType );
            switch (dataType)
            {
                case SqlDbType.Char:
                case SqlDbType.NChar:
                case SqlDbType.NText:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                case SqlDbType.VarBinary:
                case SqlDbType.VarChar:
                    param.Size = size;
                    break;
            }
            param.Value = paramValue;
            if (param.Value == null)
                param.Value = DBNull.Value;
            return param;
        }
        internal static void AddInsertParameter(string fieldName, string paramName, SqlDbType dataType, int size, object paramValue, SqlCommand insertCommand, StringBuilder names, StringBuilder values)
        {
            if (paramValue == null)
                return;
            if (dataType == SqlDbType.DateTime)
            {
                DateTime dt = (DateTime)paramValue;
                if (dt == DateTime.MinValue)
                    return;
            }
            else if ((dataType == SqlDbType.Money) || (dataType == SqlDbType.Decimal))
            {
                decimal dc = (decimal)paramValue;
                if (dc == 0)
                    return;
            }
            else if ((dataType == SqlDbType.Text) || (dataType == SqlDbType.VarChar) || (dataType == SqlDbType.Char))
            {
                if (paramValue.ToString().Length == 0)
                    return;
            }
            else if ((dataType == SqlDbType.Image) || (dataType == SqlDbType.Binary))
            {
                Byte[] sb = (Byte[])paramValue;
                if (sb.Length == 0)
                    return;
            }
            insertCommand.Parameters.Add(CreateParameter(paramName, dataType, size, paramValue));
            names.AppendFormat(ADDFIELD, fieldName);
            values.AppendFormat(ADDFIELD, paramName);
        }
    }
}
