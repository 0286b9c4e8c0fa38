/*
 * Builds Select statements over the code tables and returns the results as DataTables. By default
 * the columns are shaped as Code and Name for drop-down lists. Each public getter chooses a table
 * and a default column list, then passes its own where text and parameters to GetCodeDT, which
 * joins them into one statement and runs it through DBSQLTool. Year-versioned tables go through
 * GetYearCodeDT, which filters by codCodeVer and prefixes each code with its version and a
 * separator. BaseCodeDT runs a join query and appends a filter only for each argument that is
 * given.
 */
using System.Data;
using System.Data.SqlClient;
using MyDBTools;
using MyDBTools.DBBaseTool;
using MyExtensionsTools;

namespace DB.BasicData.DAT
{
    /// <summary>
    /// 基本代碼資料;parSelectTxt 為 null 時取 Code、Name 欄
    /// </summary>
    public static class BasicDataDT
    {
        /// <summary>
        /// 單位,parDepCode 有值時只取該單位
        /// </summary>
        public static DataTable GetDepDT(string parSelectTxt, string parDepCode, object parOpt3 = null, object parOpt4 = null, int parOpt5 = 0, bool parOpt6 = false, object parOpt7 = null, object parOpt8 = null)
        {
            string strWhereTxt = "";
            ParameterCollection ParmC = new ParameterCollection();
            // A null or empty unit code adds no where clause, so every unit is returned.
            if (!string.IsNullOrEmpty(parDepCode))
            {
                strWhereTxt = " Where dptCode=@parDptCode ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parDptCode", parDepCode, SqlDbType.VarChar));
            }
            // The where text is appended to the table name, because GetCodeDT places everything
            // after From.
            return GetCodeDT(parSelectTxt ?? "dptCode As Code, dptName As Name", "codDepartName" + strWhereTxt, ParmC);
        }

        /// <summary>
        /// 款別
        /// </summary>
        public static DataTable GetAccKindDT(string parSelectTxt, object parOpt2, object parOpt3, object parOpt4, object parOpt5)
        {
            return GetCodeDT(parSelectTxt ?? "accKind As Code, accKindName As Name", "codAccKindName", new ParameterCollection());
        }

        /// <summary>
        /// 預算來源
        /// </summary>
        public static DataTable GetBgtSourceDT(string parSelectTxt, object parOpt2, object parOpt3, object parOpt4, int parOpt5, object parOpt6, object parOpt7, object parOpt8, object parOpt9)
        {
            return GetCodeDT(parSelectTxt ?? "orgCode As Code, orgName As Name", "codBgtOrigin", new ParameterCollection());
        }

        /// <summary>
        /// 年度的計畫業務,Code 為 "版本" + parSplit + "代碼"
        /// </summary>
        public static DataTable GetBizNameDT(string parSelectTxt, string parYear, object parOpt3, object parOpt4, object parOpt5, string parSplit, object parOpt7, object parOpt8)
        {
            // A year that is not a number becomes 0 through ToMyInteger, so only rows of version 0
            // match.
            return GetYearCodeDT(parSelectTxt, "BizCode", "bizName", "codBizName", parYear.ToMyInteger(), parSplit);
        }

        /// <summary>
        /// 年度的計畫,Code 為 "版本" + parSplit + "代碼"
        /// </summary>
        public static DataTable GetPlanDT(string parSelectTxt, int parYear, object parOpt3, object parOpt4, string parOpt5, object parOpt6, string parSplit, bool parOpt8, object parOpt9, object parOpt10, SqlConnection parConn, string parOpt12)
        {
            return GetYearCodeDT(parSelectTxt, "plnPlanCode", "plnPlanName", "codPlanCode", parYear, parSplit);
        }

        /// <summary>
        /// The separator is sent as a parameter, so the database does the joining. For example,
        /// version 115 with ":" turns a row with code P01 into Code "115:P01", which is the form
        /// that SplitCode takes apart.
        /// </summary>
        private static DataTable GetYearCodeDT(string parSelectTxt, string parCodeCol, string parNameCol, string parTable, int parYear, string parSplit)
        {
            ParameterCollection ParmC = new ParameterCollection();
            ParmC.Add(DBSQLTool.GetSqlParameter("@parCodeVer", parYear, SqlDbType.SmallInt));
            ParmC.Add(DBSQLTool.GetSqlParameter("@parSplit", parSplit, SqlDbType.VarChar));
            // A caller's parSelectTxt replaces the whole default column list, so it must supply
            // its own Code and Name aliases if the result is bound by DDLTools.
            return GetCodeDT(parSelectTxt ?? "LTRIM(STR(codCodeVer)) + @parSplit + " + parCodeCol + " As Code, " + parNameCol + " As Name", parTable + " Where codCodeVer=@parCodeVer", ParmC);
        }

        /// <summary>
        /// The texts are joined as given. parFromTxt must therefore begin with a table name and
        /// carry any Where clause, and every parameter name in the text needs a match in parParmC.
        /// </summary>
        internal static DataTable GetCodeDT(string parSelectTxt, string parFromTxt, ParameterCollection parParmC)
        {
            return DBSQLTool.GetDBTable("Select " + parSelectTxt + " From " + parFromTxt, parParmC);
        }
    }

    /// <summary>
    /// 代碼關聯資料
    /// </summary>
    public static class BaseCodeDT
    {
        /// <summary>
        /// 單位計畫所用的支出用途別(A 為 codOutlayCode);版本 0、空的單位或計畫不設限
        /// </summary>
        public static DataTable GetDepPlanOutlayDT(string parSelectTxt, int parVer, string parDepCode, string parPlanCode, object parOpt5, object parOpt6, object parOpt7, string parSplit, bool parOpt9, string parOpt10, object parOpt11, object parOpt12, bool parOpt13)
        {
            // 1=1 lets each later filter begin with And, whether or not an earlier filter was
            // added.
            string strWhereTxt = " Where 1=1 ";
            ParameterCollection ParmC = new ParameterCollection();
            // A version of 0 or below adds no version filter.
            if (parVer > 0)
            {
                strWhereTxt += " And B.codCodeVer=@parCodeVer ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parCodeVer", parVer, SqlDbType.SmallInt));
            }
            if (!string.IsNullOrEmpty(parDepCode))
            {
                strWhereTxt += " And B.dptCode=@parDptCode ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parDptCode", parDepCode, SqlDbType.VarChar));
            }
            if (!string.IsNullOrEmpty(parPlanCode))
            {
                strWhereTxt += " And B.plnPlanCode=@parPlanCode ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parPlanCode", parPlanCode, SqlDbType.VarChar));
            }
            // Unlike the other getters, this one has no default column list, so callers supply the
            // select text. The join keeps only outlay codes that codDepPlanOutlay links at the
            // same version.
            return BasicDataDT.GetCodeDT(parSelectTxt, "codOutlayCode A Join codDepPlanOutlay B On B.codCodeVer=A.codCodeVer And B.oulOutlayCode=A.oulOutlayCode" + strWhereTxt, ParmC);
        }
    }
}
