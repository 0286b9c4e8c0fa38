namespace UI.AddVisa.Web
{
    public partial class FrmActMainList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.DropDownList DDLAccKind;

        protected global::System.Web.UI.WebControls.DropDownList DDLBgtSource;

        protected global::System.Web.UI.WebControls.DropDownList DDLBgtDep;

        protected global::System.Web.UI.WebControls.DropDownList DDLWorkDep;

        protected global::System.Web.UI.WebControls.DropDownList DDLWorkUnit;

        protected global::System.Web.UI.WebControls.DropDownList DDLMonth;

        protected global::System.Web.UI.WebControls.DropDownList DDLPlan;

        protected global::System.Web.UI.WebControls.DropDownList DDLOul;

        protected global::System.Web.UI.WebControls.TextBox TBStaff;

        protected global::System.Web.UI.WebControls.TextBox TBAcmWordNum;

        protected global::System.Web.UI.WebControls.TextBox TBMemo;

        protected global::System.Web.UI.WebControls.TextBox TBMoney;

        protected global::System.Web.UI.WebControls.TextBox TBAcvMemo;

        protected global::System.Web.UI.WebControls.TextBox TBacvMoney;

        protected global::System.Web.UI.WebControls.Button btnList;

        protected global::System.Web.UI.WebControls.GridView GridView1;

        protected global::MyDataPager.MyDataPager MyDataPager1;
    }
}
