using System.Collections.Generic;
using System.Data.SqlClient;

namespace MyDBTools.DBBaseTool
{
    /// <summary>
    /// 查詢參數集合
    /// </summary>
    public class ParameterCollection : List<SqlParameter>
    {
    }
}
