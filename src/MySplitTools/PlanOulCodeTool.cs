/*
 * Splits a "version:code" value, as built by the year code lists, back into its two parts.
 */
using MyExtensionsTools;

namespace MySplitTools
{
    /// <summary>
    /// 計畫、用途別代碼工具
    /// </summary>
    public static class PlanOulCodeTool
    {
        /// <summary>
        /// 拆開 "版本:代碼";無 ":" 時只設代碼,空值時都不變
        /// </summary>
        public static void SplitCode(string parValue, ref int parVer, ref string parCode)
        {
            if (string.IsNullOrEmpty(parValue))
            {
                return;
            }
            int intPos = parValue.IndexOf(':');
            if (intPos >= 0)
            {
                parVer = parValue.Substring(0, intPos).ToMyInteger();
            }
            // With no colon, intPos is -1 and the whole value becomes the code. For example,
            // "115:P01" sets 115 and "P01", while "P01" keeps the old version and sets "P01".
            parCode = parValue.Substring(intPos + 1);
        }
    }
}
