/*
 * Turns any object into an int through its string form, giving 0 for null or non-numeric values.
 */
using System;
using MyExtensionsTools;

namespace ToolsFun
{
    /// <summary>
    /// 字串函式
    /// </summary>
    public static class StrFun
    {
        /// <summary>
        /// 轉為整數,非數字時為 0
        /// </summary>
        public static int atoi(object parVal)
        {
            return Convert.ToString(parVal).ToMyInteger();
        }
    }
}
