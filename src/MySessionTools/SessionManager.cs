/*
 * Exposes the signed-in user's year, unit and employee number as read-only strings, each read from
 * the current request's session through one shared lookup.
 */
using System;
using System.Web;

namespace MySessionTools
{
    /// <summary>
    /// 登入者的 Session 資料,未設定時為 ""
    /// </summary>
    public static class SessionManager
    {
        /// <summary>
        /// 預設年度
        /// </summary>
        public static string Default_Year { get { return GetVal("Default_Year"); } }

        /// <summary>
        /// 登入者單位
        /// </summary>
        public static string Default_UnitNo { get { return GetVal("Default_UnitNo"); } }

        /// <summary>
        /// 登入者員工編號
        /// </summary>
        public static string Default_UserNo { get { return GetVal("Default_UserNo"); } }

        /// <summary>
        /// Needs a live request with session state; otherwise HttpContext.Current or its Session is
        /// null and this throws.
        /// </summary>
        private static string GetVal(string parKey)
        {
            // Convert.ToString turns a missing key's null into "", and any other stored object
            // into its string form.
            return Convert.ToString(HttpContext.Current.Session[parKey]);
        }
    }
}
