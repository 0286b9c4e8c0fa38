/*
 * Extension helpers that turn strings into numbers and return 0 instead of throwing when the text
 * does not parse, plus a helper that strips thousands separators.
 */
using System.Globalization;

namespace MyExtensionsTools
{
    /// <summary>
    /// 數字轉換,非數字時為 0
    /// </summary>
    public static class ExtenNum
    {
        public static int ToMyInteger(this string parVal)
        {
            int intVal;
            // TryParse uses the current culture and sets 0 on failure, which covers null, blanks
            // and values outside the int range.
            int.TryParse(parVal, out intVal);
            return intVal;
        }

        public static double ToMyDouble(this string parVal)
        {
            double dblVal;
            // The invariant culture makes "." the decimal point whatever the server's culture is.
            // "1,500" fails here and gives 0, so commas must first be stripped with
            // ToMyNumberNonFormat.
            double.TryParse(parVal, NumberStyles.Float, CultureInfo.InvariantCulture, out dblVal);
            return dblVal;
        }

        /// <summary>
        /// 去除千分位
        /// </summary>
        public static string ToMyNumberNonFormat(this string parVal)
        {
            // Null becomes "" rather than throwing.
            return (parVal ?? "").Replace(",", "");
        }
    }
}
