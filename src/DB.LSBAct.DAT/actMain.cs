/*
 * Pages through a year's main records. It first counts the matches into the pager, then fetches
 * only the rows of the current page, numbered by ROW_NUMBER over the caller's order.
 */
using System;
using System.Data;
using MyDBTools;
using MyDBTools.DBBaseTool;

namespace DB.LSBAct.DAT
{
    /// <summary>
    /// 追增主檔
    /// </summary>
    public static class actMain
    {
        /// <summary>
        /// 年度的主檔(M),每案一筆;條件可含其明細(V);只取分頁器目前頁,並設定其總筆數
        /// </summary>
        public static DataTable GetSelectDT(ref MyDataPager.MyDataPager parPager, int parAcmYear, ParameterCollection parParmC, string parSelectTxt, string parWhereTxt, string parOrderTxt, object parOpt7, object parOpt8)
        {
            // The inner query joins actVisa so that conditions can test V columns. Filtering M by
            // acmNo In (...) returns each main record once, even when several V rows match. The
            // same From text serves both the count and the page query.
            string strFromTxt = " From actMain M Where M.acmYear=@parAcmYear And M.acmNo In (Select M.acmNo From actMain M Left Join actVisa V On V.acmYear=M.acmYear And V.acmNo=M.acmNo Where M.acmYear=@parAcmYear " + parWhereTxt + ")";

            parParmC.Add(DBSQLTool.GetSqlParameter("@parAcmYear", parAcmYear, SqlDbType.SmallInt));
            parPager.RecordCount = Convert.ToInt32(DBSQLTool.GetDBVal("Select Count(*) " + strFromTxt, parParmC));

            // For example, page 2 with a page size of 10 gives rows 11 to 20. These parameters are
            // added after the count, which does not use them.
            parParmC.Add(DBSQLTool.GetSqlParameter("@parStart", parPager.PageSize * (parPager.CurrentPage - 1) + 1, SqlDbType.Int));
            parParmC.Add(DBSQLTool.GetSqlParameter("@parEnd", parPager.PageSize * parPager.CurrentPage, SqlDbType.Int));
            return DBSQLTool.GetDBTable("Select * From (Select ROW_NUMBER() Over (Order By " + parOrderTxt + ") As RowNo, " + (parSelectTxt ?? "M.*") + strFromTxt + ") T Where RowNo Between @parStart And @parEnd Order By RowNo", parParmC);
        }
    }
}
