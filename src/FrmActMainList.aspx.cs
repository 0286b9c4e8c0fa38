/*
 * Shows a searchable, paged list of actMain records for the budget year held in session. On the
 * first request Page_Load fills the filter drop-downs. On every request it reloads the user, power
 * and year fields. btnList_Click and a pager change both go through BindGrid1Data, which asks
 * LoadGrid1Data for a table built from whichever filters are set. As each row binds,
 * GridView1_RowDataBound uses the stored user, power and year values to choose between a view
 * button and a link to the copy page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using System.Data.SqlClient;
using MyDBTools.DBBaseTool;
using MyDBTools;
using ToolsFun;
using MyAutoDataCollection;

using MyDataPager;
using MyWebTools;
using DB.BasicData.DAT;

using DB.LSBAct.DAT;
using MySessionTools;

using MyExtensionsTools;
using MySplitTools;


using DB.sysMenu.DAT;
using BL.ActFun.Biz;
using MyAutoDataCollection.AutoControlWebForm;

namespace UI.AddVisa.Web
{
    /// <summary>
    /// 追增主檔清單作業
    /// </summary>
    public partial class FrmActMainList : MyBasePage
    {
        /// <summary>
        /// 訪客編號
        /// </summary>
        private int intUsrNo = 0;
        /// <summary>
        /// 權限類別
        /// </summary>
        private int intUsePowerNo = 0;
        /// <summary>
        /// 年度
        /// </summary>
        private int intDefYear = 0;

        /// <summary>
        /// Page_Load runs before button and pager events, so the fields set at its end are ready
        /// when those events rebind the grid.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The lists are filled only on the first request. On postbacks their items and
            // selections come back through view state, and LoadGrid1Data reads them from there.
            if (IsPostBack == false)
            {
                SqlConnection Conn = null;

                DataTable tmpDT = null;

                // In mode "2" every department is offered after a leading "......" item. Otherwise
                // only the session's default unit is bound, with no leading item, so that unit is
                // the selection and LoadGrid1Data filters acvBgtDepCode by it.
                if (objParamBox.Get_Mode == "2")
                { 
                    tmpDT = BasicDataDT.GetDepDT(null, null, null, null, 0, false, null, null);
                    DDLTools.BindData(ref DDLBgtDep, ref tmpDT, "......", null, false, true);
                }
                else 
                {
                    
                    tmpDT = BasicDataDT.GetDepDT(null, SessionManager.Default_UnitNo);
                    DDLTools.BindData(ref DDLBgtDep, ref tmpDT, null, null, false, true);
                }

                //執行單位
                tmpDT = BasicDataDT.GetDepDT(null, null, null, null, 0, false, null, null);
                DDLTools.BindData(ref DDLWorkDep, ref tmpDT, "......", null, false, true);

                //款別
                tmpDT = BasicDataDT.GetAccKindDT(null, null, null, null, null);
                DDLTools.BindData(ref DDLAccKind, ref tmpDT, "......", null, false, true);
                //預算來源
                tmpDT = BasicDataDT.GetBgtSourceDT(null, null, null, null, 1, null, null, null, null);
                DDLTools.BindData(ref DDLBgtSource, ref tmpDT, "......", null,false,true);
                //計畫業務
                tmpDT = BasicDataDT.GetBizNameDT(null, SessionManager.Default_Year, null, null, null, ":", null, null); 
                DDLTools.BindData(ref DDLWorkUnit, ref tmpDT, "......", null, false, true);
                //計畫編號
                tmpDT = BasicDataDT.GetPlanDT(null, ExtenNum.ToMyInteger(SessionManager.Default_Year), null, null, "1", null, ":", false, null, null, Conn, "codPlanCode");
                DDLTools.BindData(ref DDLPlan, ref tmpDT, "......", null, false, true);
              
                //預算單位計畫-支出用途別
                int intVer = 0;
                string strPlanCode = null;
                // The outlay list is built from the plan and budget department selected right
                // after binding, so it must come after DDLPlan and DDLBgtDep are bound. Its values
                // take the form version:code; for example, codCodeVer 104 and outlay code 21 give
                // "104:21".
                PlanOulCodeTool.SplitCode(DDLPlan.SelectedValue, ref intVer, ref strPlanCode);
                tmpDT = BaseCodeDT.GetDepPlanOutlayDT(" DISTINCT  LTRIM(STR(A.codCodeVer))+':'+A.oulOutlayCode as Code," + 
                                                               " A.oulOutlayCode+ '   '+ A.oulOutlayName as Name ",
                                                       intVer, DDLBgtDep.SelectedValue, 
                                                       strPlanCode, null, 
                                                       null, null, ":", false, "2", null, null, true);
                DDLTools.BindData(ref DDLOul, ref tmpDT, "......", null, false, true);
            }

            // These are set on every request, not only the first. Page fields do not survive
            // postbacks, and RowDataBound needs them when a later event rebinds the grid.
            intUsrNo = StrFun.atoi(Session["default_UserSysNo"]);
            intUsePowerNo = StrFun.atoi(sysMenuBZ.Request("usePowerNo", true));

            intDefYear = StrFun.atoi(Session["Default_Year"]);

        }
        #region BindGrid1Data 綁定資料
        /// <summary>
        /// Replaces the grid contents with the table from LoadGrid1Data. Both the list button and
        /// page changes call it, so each rebind applies the current filter values.
        /// </summary>
        private void BindGrid1Data()
        {
            DataTable Grid1DT = LoadGrid1Data();

            this.GridView1.DataSource = Grid1DT;
            this.GridView1.DataBind();
        }
        /// <summary>
        /// 資料讀取
        /// </summary>
        /// <returns></returns>
        private DataTable LoadGrid1Data()
        {
            // strWhereTxt starts null, and each filter that is set appends an " And ..." clause
            // with its own named parameter. In C#, null plus a string yields that string, so the
            // first append needs no special case.
            string strWhereTxt = null;
            MyDBTools.DBBaseTool.ParameterCollection ParmC = new MyDBTools.DBBaseTool.ParameterCollection();

            //款別
            if (DDLAccKind.SelectedValue != "")
            {
                strWhereTxt += @" And V.acvAccKind =@parAcvAccKind ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvAccKind", DDLAccKind.SelectedValue, SqlDbType.VarChar));
            }
            //預算來源
            if (DDLBgtSource.SelectedValue != "")
            {
                strWhereTxt += @" And V.acvBgtSourceCode =@parAcvBgtSourceCode ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvBgtSourceCode", DDLBgtSource.SelectedValue, SqlDbType.VarChar));
            }
            //預算科目
            if (DDLBgtDep.SelectedValue != "")
            {
                strWhereTxt += @" And V.acvBgtDepCode =@parAcvBgtDepCode ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvBgtDepCode", DDLBgtDep.SelectedValue, SqlDbType.VarChar));
            }
            //執行單位
            if (DDLWorkDep.SelectedValue != "")
            {
                strWhereTxt += @" And M.acmWorkUnitNo =@parAcmWorkUnitNo ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmWorkUnitNo", DDLWorkDep.SelectedValue, SqlDbType.VarChar));
            }

            // flag_Year keeps the acvOutlayYear clause and its @parAcvOutlayYear parameter to at
            // most one. The first of business, plan and outlay whose version is above 0 wins, and
            // later versions are not filtered on. For example, business "104:B1" with plan
            // "103:P2" filters year 104, business code B1 and plan code P2.
            bool flag_Year = true;

            //計畫業務編號
            if (DDLWorkUnit.SelectedValue != "")
            {
                int intVer = 0;
                string strBizCode = "";

                // SplitCode fills intVer and strBizCode from the selection. A version of 0 adds no
                // year clause, and an empty code adds no code clause.
                PlanOulCodeTool.SplitCode(DDLWorkUnit.SelectedValue, ref intVer, ref strBizCode);
                if (intVer > 0)
                {
                    strWhereTxt += @" And  V.acvOutlayYear =@parAcvOutlayYear ";
                    ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvOutlayYear", intVer, SqlDbType.SmallInt));

                    flag_Year = false;
                }

                if (strBizCode != null && strBizCode != "")
                {
                    strWhereTxt += @" And  V.acvBizCode =@parAcvBizCode ";
                    ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvBizCode", strBizCode, SqlDbType.VarChar));
                }
            }

            //計畫編號
            if (DDLPlan.SelectedValue != "")
            {
                int intPlanVer = 0;
                string strPlanCode = "";


                PlanOulCodeTool.SplitCode(DDLPlan.SelectedValue, ref intPlanVer, ref strPlanCode);
                // The plan version counts only if the business selection did not already set the
                // year.
                if (intPlanVer > 0 && flag_Year)
                {
                    strWhereTxt += @" And  V.acvOutlayYear =@parAcvOutlayYear ";
                    ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvOutlayYear", intPlanVer, SqlDbType.SmallInt));

                    flag_Year = false;
                }
                if (strPlanCode != null && strPlanCode != "")
                {
                    strWhereTxt += @" And  V.acvPlanCode =@parAcvPlanCode ";
                    ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvPlanCode", strPlanCode, SqlDbType.VarChar));
                }

            }
            //預算單位計畫-支出用途別
            if (DDLOul.SelectedValue != "")
            {
                int intOulVer = 0;
                string strOulCode = "";

                PlanOulCodeTool.SplitCode(DDLOul.SelectedValue, ref intOulVer, ref strOulCode);
                // The outlay version is used only when neither business nor plan supplied a year.
                if (intOulVer > 0 && flag_Year)
                {
                    strWhereTxt += @" And  V.acvOutlayYear =@parAcvOutlayYear ";
                    ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvOutlayYear", intOulVer, SqlDbType.SmallInt));

                    flag_Year = false;
                }
                if (strOulCode != null && strOulCode != "")
                {
                    strWhereTxt += @" And  V.acvOutlayCode =@parAcvOutlayCode ";
                    ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvOutlayCode", strOulCode, SqlDbType.VarChar));
                }

            }
            if (DDLMonth.SelectedValue != "")
            {
                strWhereTxt += " And M.acmMonth =@parAcmMonth ";
                // The month selection is sent as a SmallInt parameter.
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmMonth", DDLMonth.SelectedValue, SqlDbType.SmallInt));
            }
            //用途說明
            if (TBMemo.Text != "")
            {
                strWhereTxt += @" And M.acmMemo Like @parAcmMemo ";
                // Both memo searches wrap the text in % on each side, so they match it anywhere in
                // the column.
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmMemo", "%" + TBMemo.Text + "%", SqlDbType.NVarChar));
            }
            //執行說明
            if (TBAcvMemo.Text != "")
            {
                strWhereTxt += @" And V.acvMemo Like @parAcvMemo ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvMemo", "%" + TBAcvMemo.Text + "%", SqlDbType.NVarChar));
            }
            //消耗員額 
            if(TBStaff.Text!="")
            {
                strWhereTxt += @" And M.acmWorkUserNo Like @parAcmWorkUserNo ";
                // The staff filter appends % only at the end, so it is a prefix match: "A12" finds
                // "A123" but not "XA12".
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmWorkUserNo", TBStaff.Text + "%", SqlDbType.NVarChar));
            }
            //納保金
            if (ExtenNum.ToMyDouble(ExtenNum.ToMyNumberNonFormat(TBMoney.Text)) > 0d){
                strWhereTxt += @" And M.acmMoney = @parAcmMoney ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmMoney", ExtenNum.ToMyDouble(ExtenNum.ToMyNumberNonFormat(TBMoney.Text)), SqlDbType.Money));
            }
            //執行經費
            if (ExtenNum.ToMyDouble(ExtenNum.ToMyNumberNonFormat(TBacvMoney.Text)) > 0d)
            {
                strWhereTxt += @" And V.acvMoney = @parAcvMoney ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcvMoney", ExtenNum.ToMyDouble(ExtenNum.ToMyNumberNonFormat(TBacvMoney.Text)), SqlDbType.Money));
            }
            //追增案字號
            if (TBAcmWordNum.Text.Trim() != "")
            {
                // The case number is trimmed and must match exactly.
                strWhereTxt += @" And M.acmWordNum = @parAcmWordNum ";
                ParmC.Add(DBSQLTool.GetSqlParameter("@parAcmWordNum", TBAcmWordNum.Text.Trim(), SqlDbType.VarChar));
            }
            //主要案 且非追增批憑
            strWhereTxt += @" And isnull(M.acmKidNum,'') not in ('TCase','TOther','Other') ";
            strWhereTxt += @" And isnull(M.acmFormName,'') = '' ";


            string strOrderTxt = " acmWordNum Desc ";

            // The pager is passed by ref, together with the session year as an integer, the
            // collected parameters, the where text and the descending acmWordNum order.
            return actMain.GetSelectDT(ref MyDataPager1, ExtenNum.ToMyInteger(SessionManager.Default_Year), ParmC, null, strWhereTxt, strOrderTxt, null, null);
        }
        #endregion


        #region btnList_Click 列表事件
        protected void btnList_Click(object sender, EventArgs e)
        {
            BindGrid1Data();
        }
        #endregion



        /// <summary>
        /// 資料讀取
        /// </summary>
        /// <returns></returns>
        private DataTable LoadGrid1DataV1(int parAcmNo, string parAcmWordNum, int parSMonth, int parEMonth, string parWorkUnitNo, string parBgtUnitNo, string parSelectTxt, string parWhereTxt, string parOrderTxt)
        {
            DataTable DT = null;

            int intStart = 0;
            int intEnd = 0;

            intStart = MyDataPager1.PageSize * (MyDataPager1.CurrentPage - 1) + 1;
            intEnd = MyDataPager1.PageSize * (MyDataPager1.CurrentPage);

            string strWhereTxt = null;
            MyDBTools.DBBaseTool.ParameterCollection parWhereC = new MyDBTools.DBBaseTool.ParameterCollection();
            AutoGenWhereText.GetWhereText(ref strWhereTxt, ref parWhereC);

            StringBuilder strExecTxt = new StringBuilder();

            if (objParamBox.Get_HisListFlag.ToString() == "9")
            {
                if (SessionManager.Default_UserNo.ToString() == "")
                {
                    strExecTxt.AppendLine(" And M.acmWorkUserNo = @parAcmWorkUserNo ");
                }
                else
                {
                    strExecTxt.AppendLine(" And M.acmEmpNo = @parAcmEmpNo ");
                }

            }

            return DT;

        }

        /// <summary>
        /// A page change rebinds with the same filter controls, whose values survive the postback.
        /// </summary>
        protected void MyDataPager1_PageChanged1(object sender, EventArgs e)
        {
            BindGrid1Data();
        }

        protected void GridView1_SelectedIndexChanged(object sender, EventArgs e)
        {

            

        }

        protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows hold these templated controls, so header, footer and pager rows are
            // skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label LBdgAcmWordNum = (Label)e.Row.FindControl("LBdgAcmWordNum");
                LinkButton btnView = (LinkButton)e.Row.FindControl("btnView");
                HyperLink HLView = (HyperLink)e.Row.FindControl("HLView");
                // The count is taken per row from the stored year, the row's trimmed case number
                // and the user number. A power number of 0 is sent as 1.
                int intNotPowerCnt = DataChecker.CheckActNotPowerCnt(intDefYear, LBdgAcmWordNum.Text.Trim(), 0, intUsrNo, intUsePowerNo == 0 ? 1 : intUsePowerNo, "Default");
                // A positive count shows the postback button and hides the hyperlink. A count of 0
                // does the reverse and builds the link.
                if (intNotPowerCnt > 0)
                {
                    btnView.Visible = true;
                    HLView.Visible = false;
                }
                else
                {
                    Label LBdgAcmYear = (Label)e.Row.FindControl("LBdgAcmYear");
                    HiddenField HFdgAcmNo = (HiddenField)e.Row.FindControl("HFdgAcmNo");

                    btnView.Visible = false;
                    HLView.Visible = true;
                    // For example, year label 104, hidden acmNo 12 and case number A001 give
                    // "...FrmActDataProxy.aspx?WorkStatus=Copy&acmYear=104&acmNo=12&acmTopWordNum=A001".
                    // The row's own case number is sent as acmTopWordNum.
                    HLView.NavigateUrl = "../UI.Comm.Web/FrmActDataProxy.aspx?WorkStatus=Copy&acmYear=" + LBdgAcmYear.Text + "&acmNo=" + HFdgAcmNo.Value + "&acmTopWordNum=" + LBdgAcmWordNum.Text;
                }
            }
        }

        protected void GridView1_RowCreated(object sender, GridViewRowEventArgs e)
        {
            
        }
    }
}
