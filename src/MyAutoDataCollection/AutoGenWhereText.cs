using MyDBTools.DBBaseTool;

namespace MyAutoDataCollection
{
    /// <summary>
    /// 自動產生查詢條件
    /// </summary>
    public static class AutoGenWhereText
    {
        /// <summary>
        /// 取得查詢條件及參數;尚無條件來源,原樣傳回
        /// </summary>
        public static void GetWhereText(ref string parWhereTxt, ref ParameterCollection parWhereC)
        {
        }
    }
}
