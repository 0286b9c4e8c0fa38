/*
 * Binds a DataTable that has Code and Name columns to a drop-down list.
 */
using System.Data;
using System.Web.UI.WebControls;

namespace MyWebTools
{
    /// <summary>
    /// 下拉選單工具
    /// </summary>
    public static class DDLTools
    {
        /// <summary>
        /// 以 Code、Name 欄綁定;parFirstText 不為 null 時加在第一項,值為 ""
        /// </summary>
        public static void BindData(ref DropDownList parDDL, ref DataTable parDT, string parFirstText, string parOpt4, bool parOpt5, bool parOpt6)
        {
            parDDL.DataSource = parDT;
            parDDL.DataValueField = "Code";
            parDDL.DataTextField = "Name";
            parDDL.DataBind();
            // The optional first item is inserted after DataBind, because binding replaces the
            // list's items. Its empty value lets a page tell "no choice" apart from a real code.
            if (parFirstText != null)
            {
                parDDL.Items.Insert(0, new ListItem(parFirstText, ""));
            }
        }
    }
}
