namespace UI.AddVisa.Web
{
    public partial class FrmActVisaDtl
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.WebControls.TextBox TBAcmWordNum;

        protected global::System.Web.UI.WebControls.Button btnList;

        protected global::System.Web.UI.WebControls.GridView GridView1;
    }
}
