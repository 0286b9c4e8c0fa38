/*
 * Runs SQL text with parameters against the connection named DBConnStr, using the provider factory
 * that its providerName names. Callers build SqlParameter objects with GetSqlParameter. GetDBTable
 * copies each of them into a provider parameter and fills a DataTable, and GetDBVal takes the
 * first cell of that table.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using MyDBTools.DBBaseTool;

namespace MyDBTools
{
    /// <summary>
    /// 資料庫存取,連線取自 Web.config 的 DBConnStr 及其 providerName
    /// </summary>
    public static class DBSQLTool
    {
        /// <summary>
        /// 取得查詢參數
        /// </summary>
        public static SqlParameter GetSqlParameter(string parName, object parValue, SqlDbType parType)
        {
            SqlParameter tmpParm = new SqlParameter(parName, parType);
            tmpParm.Value = parValue;
            return tmpParm;
        }

        /// <summary>
        /// 取得查詢結果
        /// </summary>
        public static DataTable GetDBTable(string parSqlTxt, ParameterCollection parParmC)
        {
            ConnectionStringSettings tmpConnSet = ConfigurationManager.ConnectionStrings["DBConnStr"];
            // The factory comes from configuration, so statements run on whichever provider is
            // registered under that name.
            DbProviderFactory tmpFactory = DbProviderFactories.GetFactory(tmpConnSet.ProviderName);
            DataTable DT = new DataTable();

            using (DbConnection Conn = tmpFactory.CreateConnection())
            {
                Conn.ConnectionString = tmpConnSet.ConnectionString;
                DbCommand Cmd = Conn.CreateCommand();
                Cmd.CommandText = parSqlTxt;
                // Only the name, DbType and value are copied. The SqlDbType set in GetSqlParameter
                // reaches the provider as the DbType that SqlParameter maps it to, for example
                // SmallInt to Int16.
                foreach (SqlParameter tmpParm in parParmC)
                {
                    DbParameter tmpDbParm = Cmd.CreateParameter();
                    tmpDbParm.ParameterName = tmpParm.ParameterName;
                    tmpDbParm.DbType = tmpParm.DbType;
                    tmpDbParm.Value = tmpParm.Value;
                    Cmd.Parameters.Add(tmpDbParm);
                }
                DbDataAdapter tmpAdapter = tmpFactory.CreateDataAdapter();
                tmpAdapter.SelectCommand = Cmd;
                // Fill opens and closes the connection itself, and the using block disposes it
                // even if the query throws.
                tmpAdapter.Fill(DT);
            }
            return DT;
        }

        /// <summary>
        /// 取得第一筆第一欄的值,無資料時為 null
        /// </summary>
        public static object GetDBVal(string parSqlTxt, ParameterCollection parParmC)
        {
            DataTable DT = GetDBTable(parSqlTxt, parParmC);
            // A first cell holding SQL NULL yields DBNull.Value, not null.
            return DT.Rows.Count > 0 ? DT.Rows[0][0] : null;
        }
    }
}
