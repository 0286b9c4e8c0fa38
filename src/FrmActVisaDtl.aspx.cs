/*
 * Lists actVisa detail rows, joined to their actMain case and several code tables, for every case
 * in a year that shares a root case with a given case number. Page_Load takes the case number and
 * year from the query string, falling back to the session year and then to the calendar year minus
 * 1911. It loads the grid on the first request, and btnList_Click reloads it with the number typed
 * into TBAcmWordNum. LoadGridData passes the root-matching condition to GetSelectDT, which binds
 * the year and case number into the query that GetSelectSqlTxt builds.
 */
using System;
using System.Text; 
using System.Data;
using MyDBTools.DBBaseTool;
using MyDBTools; 
using MySessionTools;
using MyExtensionsTools;

namespace UI.AddVisa.Web
{
    /// <summary>
    /// 2015/02/25 Create
    /// 替代分案之案件明細表
    /// </summary>
    public partial class FrmActVisaDtl : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields are reset at the start of each request by Page_Load.
        /// </summary>
        private string strDefAcmWordNum = null;
        private int intDefAcmYear = 0;

        /// <summary>
        /// 頁面載入時進行的動作
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //案件編號
            strDefAcmWordNum = (Request.QueryString["acmWordNum"]==null) ? "" : Request.QueryString["acmWordNum"];
            //年度
            // 系統預設年度
            String strDefAcmYear = (Request.QueryString["acmYear"] == null) ? "" : Request.QueryString["acmYear"]; 
            // A missing or non-numeric acmYear leaves 0, which triggers the fallbacks below.
            int.TryParse(strDefAcmYear, out intDefAcmYear);
            if (intDefAcmYear == 0) intDefAcmYear = ExtenNum.ToMyInteger(SessionManager.Default_Year);
            if (intDefAcmYear == 0)
            {
                intDefAcmYear = DateTime.Now.Year - 1911;
            }

            // The textbox is filled from the query string only on the first request, so a number
            // the user typed is not overwritten on postback.
            if (!this.IsPostBack)
            {
                TBAcmWordNum.Text = strDefAcmWordNum;

                LoadGridData();
            }
        }

        /// <summary>
        /// 載入資料
        /// </summary>
        private void LoadGridData()
        {
            // With no case number the grid is not rebound and keeps what it showed.
            if (!string.IsNullOrEmpty(strDefAcmWordNum))
            {
                // Each row's root is acmTopWordNum, else acmSourWordNum, else acmWordNum. The
                // subquery finds the given case's root in the same year and keeps the rows sharing
                // it. For example, if case B has top number A and case A has neither, asking for B
                // lists A and B. The subquery expects one actMain row per year and case number.
                string strWhereTxt = " And IsNull(IsNull(M.acmTopWordNum, M.acmSourWordNum), M.acmWordNum)=(Select IsNull(IsNull(MD.acmTopWordNum, MD.acmSourWordNum), MD.acmWordNum) From actMain MD Where MD.acmYear=M.acmYear And  MD.acmWordNum=@parAcmTopWordNum)";
                 
                // The case number fills @parAcmTopWordNum, which the condition above uses.
                DataTable dt = GetSelectDT(intDefAcmYear, strDefAcmWordNum, strWhereTxt, null);

                this.GridView1.DataSource = dt;
                this.GridView1.DataBind();
            }
        }

        /// <summary>
        /// 取得頭號案件編號
        /// </summary>
        /// <returns></returns>
        private string GetAcmTopWordNum()
        {
            string strSqlTxt = @"
                            Select Distinct Top 1 IsNull(IsNull(M.acmTopWordNum, M.acmSourWordNum), M.acmWordNum) 
                            From actMain M
                            Where acmYear=@parAcmYear
                            And (M.acmTopWordNum=@parAcmWordNum Or M.acmSourWordNum=@parAcmWordNum Or M.acmWordNum=@parAcmWordNum)
                            ";

            ParameterCollection parWhereC = new ParameterCollection();

            parWhereC.Add(DBSQLTool.GetSqlParameter("@parAcmYear", SessionManager.Default_Year, SqlDbType.SmallInt));
            parWhereC.Add(DBSQLTool.GetSqlParameter("@parAcmWordNum", strDefAcmWordNum, SqlDbType.VarChar));
            return DBSQLTool.GetDBVal(strSqlTxt, parWhereC).ToString();
        }

        /// <summary>
        /// 取得資料
        /// </summary>
        /// <param name="parAcmYear"></param>
        /// <param name="parAcmTopWordNum"></param>
        /// <param name="parWhereTxt"></param>
        /// <param name="parOrderTxt"></param>
        /// <returns></returns>
        private DataTable GetSelectDT(int parAcmYear, string parAcmTopWordNum, string parWhereTxt, string parOrderTxt)
        {
            string strSqlTxt = GetSelectSqlTxt(parWhereTxt, parOrderTxt);
            ParameterCollection parWhereC = new ParameterCollection();

            parWhereC.Add(DBSQLTool.GetSqlParameter("@parAcmYear", parAcmYear, SqlDbType.SmallInt));
            parWhereC.Add(DBSQLTool.GetSqlParameter("@parAcmTopWordNum", parAcmTopWordNum, SqlDbType.VarChar));
            // Both parameters are always bound, matching the names used in the join and the where
            // text.
            return DBSQLTool.GetDBTable(strSqlTxt, parWhereC);
        }

        /// <summary>
        /// 取得SQL語法
        /// </summary>
        /// <param name="parWhereTxt"></param>
        /// <param name="parOrderTxt"></param>
        /// <returns></returns>
        private string GetSelectSqlTxt(string parWhereTxt, string parOrderTxt)
        {
            StringBuilder sbSqlTxt = new StringBuilder();
           
            sbSqlTxt.AppendLine("Select  ");
            sbSqlTxt.AppendLine("   V.acmYear, V.acmNo, V.acvNo, V.acvBgtYear, V.acvBgtMonth, V.acvPlanCode ");
            sbSqlTxt.AppendLine(" , V.acvOutlayYear, V.acvOutlayCode, V.acvBgtSourceCode, V.acvAccKind ");
            sbSqlTxt.AppendLine(" , V.acvBizCode, V.acvPrePayFlag, V.acvMoney, V.acvMemo, V.acmNoPrv  ");
            sbSqlTxt.AppendLine(" , V.inspect, V.acvPassAdjustMoney, V.acvNextYearFlag, V.acvBgtKindSet  ");
            sbSqlTxt.AppendLine(" , K.accKindName, BO.orgName, PN.plnPlanName As PlanName , O.oulOutlayName As OulName  ");
            sbSqlTxt.AppendLine("  , BZ.bizName, BD.dptName As BgtDepName ");
            sbSqlTxt.AppendLine(" , M.acmBgtUnitNo, M.acmWorkUnitNo ");
            sbSqlTxt.AppendLine(" , V.acvBgtDepCode, BDV.dptName As acvBgtDepName  ");
            sbSqlTxt.AppendLine(" , V.acvPlanCateCode, PC.plnCateName, IsNull(PN.plnAliasNo, plnPlanCode) As plnAliasNo  ");
            sbSqlTxt.AppendLine(" , V.acvCostKind, CK.cskName As CostKindName  ");
            sbSqlTxt.AppendLine(" , AN.laName As inspectName ");
            sbSqlTxt.AppendLine(" , M.acmWordNum ");
            sbSqlTxt.AppendLine("  From actVisa V ");
            // The inner join keeps only cases in the requested year, and through them only visa
            // rows of that year.
            sbSqlTxt.AppendLine("Join actMain M On  M.acmYear = @parAcmYear And M.acmYear=V.acmYear And M.acmNo=V.acmNo ");
            // Wrapping the code in IsNull(...,'') lets a null code match a code row keyed by an
            // empty string.
            sbSqlTxt.AppendLine("   Left Join codAccKindName K On   IsNull(V.acvAccKind, '') = K.accKind    ");
            sbSqlTxt.AppendLine("   Left Join codBgtOrigin BO On   IsNull(V.acvBgtSourceCode, '') = BO.orgCode  ");
            sbSqlTxt.AppendLine("   Left Join codPlanCode PN On   IsNull( V.acvPlanCode,'') = PN.plnPlanCode   And IsNull(V.acvOutlayYear,'') = PN.codCodeVer   ");
            sbSqlTxt.AppendLine("   Left Join codOutlayCode O On  V.acvOutlayCode = O.oulOutlayCode   And V.acvOutlayYear = O.codCodeVer   ");
            sbSqlTxt.AppendLine("   Left Join codBizName BZ On  IsNull(V.acvBizCode,'' ) = BZ.BizCode  And IsNull(V.acvOutlayYear, '') = BZ.codCodeVer    ");
            // BD names the case's budget unit, falling back to its mark unit. BDV prefers the visa
            // row's own acvBgtDepCode and uses that same fallback otherwise.
            sbSqlTxt.AppendLine("   Left Join codDepartName BD On  BD.dptCode  = IsNull(M.acmBgtUnitNo, M.acmMarkUnitNo)   ");
            sbSqlTxt.AppendLine("   Left Join codDepartName BDV On  BDV.dptCode  =  IsNull(V.acvBgtDepCode, IsNull(M.acmBgtUnitNo, M.acmMarkUnitNo))   ");
            sbSqlTxt.AppendLine("   Left Join codPlanCategory PC On PC.plnCateCode=IsNull(V.acvPlanCateCode,'')  ");
            sbSqlTxt.AppendLine("   Left Join codCostKind CK On CK.cskCode= V.acvCostKind ");
            sbSqlTxt.AppendLine("   Left Join codLocalAuditName AN On AN.laCode= V.inspect ");
            // "1=1" lets every appended clause start with "And".
            sbSqlTxt.AppendLine("  Where 1=1 ");

            if (parWhereTxt != null)
            {
                sbSqlTxt.AppendLine(parWhereTxt);
            }

            sbSqlTxt.AppendLine(" Order By ");
            if (parOrderTxt != null)
            {
                sbSqlTxt.AppendLine(parOrderTxt);
            }
            else
            {
                // Without order text, rows are sorted by the first selected column, V.acmYear.
                sbSqlTxt.AppendLine(" 1 ");
            }

            return sbSqlTxt.ToString();
        }

        /// <summary>
        /// 列表事件
        /// </summary>
        protected void btnList_Click(object sender, EventArgs e)
        {
            // Page_Load has already set this from the query string on this postback. The click
            // replaces it with the typed number so the list follows the textbox.
            strDefAcmWordNum = TBAcmWordNum.Text;
            LoadGridData();
        }
    }
}
