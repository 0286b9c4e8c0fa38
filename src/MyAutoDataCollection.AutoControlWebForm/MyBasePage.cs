/*
 * Gives pages a shared MyParamBox. Its properties read Mode and HisListFlag from the current
 * request's query string on every access and turn a missing value into an empty string.
 */
using System.Web;
using System.Web.UI;

namespace MyAutoDataCollection.AutoControlWebForm
{
    /// <summary>
    /// 共用基底頁
    /// </summary>
    public class MyBasePage : Page
    {
        protected MyParamBox objParamBox = new MyParamBox();
    }

    /// <summary>
    /// 查詢字串參數,未帶時為 ""
    /// </summary>
    public class MyParamBox
    {
        public string Get_Mode { get { return HttpContext.Current.Request.QueryString["Mode"] ?? ""; } }

        public string Get_HisListFlag { get { return HttpContext.Current.Request.QueryString["HisListFlag"] ?? ""; } }
    }
}
