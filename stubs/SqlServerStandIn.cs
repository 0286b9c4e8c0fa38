// Stand-in for SQL Server, which is not part of this program: a DbProviderFactory, registered in
// Web.config, whose connections are Mono.Data.Sqlite's on a SQLite file and whose data adapter
// rewrites the T-SQL forms that the project's SQL uses (IsNull, STR, + joining strings) before running it.
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Stubs
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection()
        {
            return new SqliteConnection();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new SqlServerDataAdapter();
        }
    }

    public class SqlServerDataAdapter : DbDataAdapter
    {
        protected override int Fill(DataTable[] dataTables, int startRecord, int maxRecords, IDbCommand command, CommandBehavior behavior)
        {
            string strSqlTxt = Regex.Replace(command.CommandText, @"\bIsNull\(", "IFNULL(", RegexOptions.IgnoreCase);
            strSqlTxt = Regex.Replace(strSqlTxt, @"\bSTR\(([^()]*)\)", "CAST($1 AS TEXT)", RegexOptions.IgnoreCase);
            // + beside a string literal or a parameter joins strings
            command.CommandText = Regex.Replace(strSqlTxt, @"(?<=('|@\w+)\s*)\+|\+(?=\s*['@])", "||");
            return base.Fill(dataTables, startRecord, maxRecords, command, behavior);
        }
    }
}
