/*
 * A paging control that keeps page size, current page and record count in view state, so the
 * values survive postbacks. It renders one postback link per page. When a link is clicked, it
 * stores the page number from the event argument and raises PageChanged. Data code sets
 * RecordCount and reads PageSize and CurrentPage to fetch the right rows.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MyDataPager
{
    /// <summary>
    /// 分頁控制項,每頁一個回傳連結
    /// </summary>
    public class MyDataPager : WebControl, IPostBackEventHandler
    {
        public event EventHandler PageChanged;

        public int PageSize
        {
            // When unset, these properties fall back to 10 rows, page 1 and 0 records.
            get { return (int)(ViewState["PageSize"] ?? 10); }
            set { ViewState["PageSize"] = value; }
        }

        /// <summary>
        /// 目前頁,從 1 起算
        /// </summary>
        public int CurrentPage
        {
            get { return (int)(ViewState["CurrentPage"] ?? 1); }
            set { ViewState["CurrentPage"] = value; }
        }

        /// <summary>
        /// 總筆數
        /// </summary>
        public int RecordCount
        {
            get { return (int)(ViewState["RecordCount"] ?? 0); }
            set { ViewState["RecordCount"] = value; }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            // The argument is the page number that each link posts back; a value that is not a
            // number makes int.Parse throw.
            CurrentPage = int.Parse(eventArgument);
            if (PageChanged != null)
            {
                PageChanged(this, EventArgs.Empty);
            }
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // The page count is the record count divided by the page size, rounded up: 25 records
            // at 10 per page gives 3 pages. With 0 records nothing is rendered.
            for (int intPage = 1; intPage <= (RecordCount + PageSize - 1) / PageSize; intPage++)
            {
                if (intPage == CurrentPage)
                {
                    writer.Write(" " + intPage + " ");
                }
                else
                {
                    writer.Write(" <a href=\"" + Page.ClientScript.GetPostBackClientHyperlink(this, intPage.ToString()) + "\">" + intPage + "</a> ");
                }
            }
        }
    }
}
