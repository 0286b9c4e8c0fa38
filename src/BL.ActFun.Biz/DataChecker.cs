/*
 * Counts the records of a case that the given user may not copy. It returns 0 at once unless the
 * permission number is 1; otherwise it runs a Count query through DBSQLTool with typed parameters.
 */
using System;
using System.Data;
using MyDBTools;
using MyDBTools.DBBaseTool;

namespace BL.ActFun.Biz
{
    /// <summary>
    /// 案件檢核
    /// </summary>
    public static class DataChecker
    {
        /// <summary>
        /// 案件(parAcmNo 為 0 時含其所有主檔)中使用者不可複製的筆數;權限 1 為非本人登打者,其他權限為 0
        /// </summary>
        public static int CheckActNotPowerCnt(int parAcmYear, string parAcmWordNum, int parAcmNo, int parUserSysNo, int parPowerNo, string parKind)
        {
            // Only permission 1 is restricted, and any other value skips the query.
            if (parPowerNo != 1)
            {
                return 0;
            }
            ParameterCollection ParmC = new ParameterCollection();
            ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmYear", parAcmYear, SqlDbType.SmallInt));
            ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmWordNum", parAcmWordNum, SqlDbType.VarChar));
            ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmNo", parAcmNo, SqlDbType.Int));
            ParmC.Add(DBSQLTool.GetSqlParameter("@parUserSysNo", parUserSysNo, SqlDbType.Int));
            // With acmNo 0 the query matches every record of the year and word number. IsNull
            // treats a row with no acmEmpNo as employee 0, so such a row is counted for every user
            // number except 0. Count(*) always yields one row.
            return Convert.ToInt32(DBSQLTool.GetDBVal("Select Count(*) From actMain Where acmYear=@parAcmYear And acmWordNum=@parAcmWordNum And (@parAcmNo=0 Or acmNo=@parAcmNo) And IsNull(acmEmpNo, 0)<>@parUserSysNo", ParmC));
        }
    }
}
