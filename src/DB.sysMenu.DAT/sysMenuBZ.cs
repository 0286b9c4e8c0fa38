/*
 * Reads a query-string value of the current request by name, giving null when it is absent;
 * parOpt2 is not read.
 */
using System.Web;

namespace DB.sysMenu.DAT
{
    /// <summary>
    /// 選單作業
    /// </summary>
    public static class sysMenuBZ
    {
        /// <summary>
        /// 取得查詢字串參數
        /// </summary>
        public static string Request(string parName, bool parOpt2)
        {
            return HttpContext.Current.Request.QueryString[parName];
        }
    }
}
