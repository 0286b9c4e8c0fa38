/*
 * End-to-end tests of the pages over HTTP. SiteFixture builds and starts the site once for the
 * test class and waits until it answers. PageTests then sends GET requests and form posts through
 * the shared HttpClient and checks the returned HTML. Post copies the hidden fields from a page's
 * previous HTML into the form, so a postback carries that page's view state, which the search and
 * pager tests rely on. Each test recognises rows by text that the seeded test data places in the
 * pages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace AddVisa.Tests
{
    /// <summary>
    /// Starts the site as run.sh does, on port 8091, from a copy of src/ whose database is made afresh from
    /// db/schema.sql and data.sql; stops it when the tests end.
    /// </summary>
    public class SiteFixture : IDisposable
    {
        public readonly HttpClient Client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:8091/") };
        private readonly Process procSite;

        public SiteFixture()
        {
            // A single bash command builds both projects and recreates $ROOT with the binaries,
            // config and pages. It then loads the schema and test data into the SQLite file and
            // execs run.sh, so the process started here becomes run.sh.
            ProcessStartInfo tmpStart = new ProcessStartInfo("bash", new[] { "-c", "dotnet build stubs && dotnet build src && rm -rf $ROOT && mkdir -p $ROOT/App_Data"
                + " && cp -r src/bin src/Web.config src/*.aspx $ROOT && cat db/schema.sql tests/data.sql | sqlite3 $ROOT/App_Data/AddVisa.db && exec ./run.sh" });
            // Four levels up from the test output folder is taken as the repository root, where
            // stubs, src, db and run.sh are found.
            tmpStart.WorkingDirectory = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
            tmpStart.Environment["PORT"] = "8091";
            tmpStart.Environment["ROOT"] = Path.Combine(Path.GetTempPath(), "addvisa-test");
            procSite = Process.Start(tmpStart);
            // Polls once a second for up to 180 tries, about three minutes, because the build and
            // start happen inside this constructor. Connection failures surface from .Result as
            // AggregateException, and they are retried just like non-success responses.
            for (int intTry = 0; intTry < 180; intTry++)
            {
                try
                {
                    if (Client.GetAsync("FrmActVisaDtl.aspx").Result.IsSuccessStatusCode) return;
                }
                catch (AggregateException) { }
                Thread.Sleep(1000);
            }
            throw new TimeoutException("the site did not start");
        }

        public void Dispose()
        {
            // Kill(true) ends the whole process tree, so the server that run.sh started stops as
            // well.
            procSite.Kill(true);
        }
    }

    public class PageTests : IClassFixture<SiteFixture>
    {
        private readonly HttpClient objClient;

        public PageTests(SiteFixture parSite)
        {
            objClient = parSite.Client;
        }

        private string Get(string parUrl)
        {
            return objClient.GetStringAsync(parUrl).Result;
        }

        /// <summary>
        /// Posts the page back as a browser does: its hidden fields and the given form values.
        /// </summary>
        private string Post(string parUrl, string parHtml, params string[] parFields)
        {
            Dictionary<string, string> tmpForm = new Dictionary<string, string>();
            // The pattern expects the attribute order type, name, id, value, as WebForms writes
            // hidden fields. Values are HTML-decoded back to what a browser would send.
            foreach (Match tmpHidden in Regex.Matches(parHtml, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            {
                tmpForm[tmpHidden.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(tmpHidden.Groups[2].Value);
            }
            // parFields alternates names and values. A name that is already present overwrites the
            // copied hidden field, which is how __EVENTTARGET is set.
            for (int intField = 0; intField < parFields.Length; intField += 2)
            {
                tmpForm[parFields[intField]] = parFields[intField + 1];
            }
            HttpResponseMessage tmpResponse = objClient.PostAsync(parUrl, new FormUrlEncodedContent(tmpForm)).Result;
            string strHtml = tmpResponse.Content.ReadAsStringAsync().Result;
            // The response body goes into the assert message, so a server error page appears in
            // the failure output.
            Assert.True(tmpResponse.IsSuccessStatusCode, strHtml);
            return strHtml;
        }

        private static string Options(string parHtml, string parList)
        {
            // Matches lazily and across lines up to the first closing tag, so options are checked
            // only within that one list.
            return Regex.Match(parHtml, "<select name=\"" + parList + "\".*?</select>", RegexOptions.Singleline).Value;
        }

        [Fact]
        public void VisaDtl_ListsTheFamilyOfTheCaseInTheYear()
        {
            // A non-numeric year is expected to list the same rows as 115.
            foreach (string strYear in new[] { "115", "x" })
            {
                string strHtml = Get("FrmActVisaDtl.aspx?acmWordNum=A002&acmYear=" + strYear);
                Assert.Contains("LineA001-115", strHtml);
                Assert.Contains("LineA002-115", strHtml);
                Assert.Contains("LineA003-115", strHtml);
                Assert.Contains("普通基金", strHtml);
                // Another word number's case and year 114's lines must stay out of the list.
                Assert.DoesNotContain("LineB001", strHtml);
                Assert.DoesNotContain("LineA001-114", strHtml);
            }
        }

        [Fact]
        public void VisaDtl_SearchShowsTheTypedCase()
        {
            string strHtml = Get("FrmActVisaDtl.aspx");
            // Opening the page without a query string lists no rows.
            Assert.DoesNotContain("Line", strHtml);
            // The button's name and text go into the form so the page can tell which button
            // posted.
            strHtml = Post("FrmActVisaDtl.aspx", strHtml, "TBAcmWordNum", "B001", "btnList", "列表");
            Assert.Contains("LineB001-115", strHtml);
            Assert.DoesNotContain("LineA001", strHtml);
        }

        [Fact]
        public void MainList_ListsFillFromTheCodeTables()
        {
            string strHtml = Get("FrmActMainList.aspx");
            // U01 appears in the budget unit list, but U02 only in the work unit list. B09, P09
            // and O02 are left out of the default lists.
            Assert.Contains("value=\"U01\"", Options(strHtml, "DDLBgtDep"));
            Assert.DoesNotContain("value=\"U02\"", Options(strHtml, "DDLBgtDep"));
            Assert.Contains("value=\"U02\"", Options(strHtml, "DDLWorkDep"));
            Assert.Contains("value=\"2\"", Options(strHtml, "DDLAccKind"));
            Assert.Contains("value=\"A\"", Options(strHtml, "DDLBgtSource"));
            // Values take the "version:code" form that the year code lists build with ":" as the
            // separator.
            Assert.Contains("value=\"115:B01\"", Options(strHtml, "DDLWorkUnit"));
            Assert.DoesNotContain("B09", Options(strHtml, "DDLWorkUnit"));
            Assert.Contains("value=\"115:P01\"", Options(strHtml, "DDLPlan"));
            Assert.DoesNotContain("P09", Options(strHtml, "DDLPlan"));
            Assert.Contains("value=\"115:O01\"", Options(strHtml, "DDLOul"));
            Assert.DoesNotContain("O02", Options(strHtml, "DDLOul"));
        }

        [Fact]
        public void MainList_Mode2ListsEveryUnit()
        {
            string strHtml = Get("FrmActMainList.aspx?Mode=2");
            // With Mode=2 the budget unit list starts with a "......" item of empty value and also
            // includes U02, and O02 is listed as well.
            Assert.Contains("value=\"\">......</option>", Options(strHtml, "DDLBgtDep"));
            Assert.Contains("value=\"U02\"", Options(strHtml, "DDLBgtDep"));
            Assert.Contains("value=\"115:O02\"", Options(strHtml, "DDLOul"));
        }

        [Fact]
        public void MainList_SearchAppliesTheFiltersTogether()
        {
            string strHtml = Get("FrmActMainList.aspx");
            // The amount is typed with thousands separators, and only A001 matches both the
            // account kind and the amount.
            strHtml = Post("FrmActMainList.aspx", strHtml, "DDLAccKind", "1", "TBMoney", "1,500", "btnList", "列表");
            Assert.Contains(">A001<", strHtml);
            Assert.DoesNotContain(">A002<", strHtml);
            Assert.DoesNotContain(">A003<", strHtml);
            Assert.DoesNotContain(">B001<", strHtml);
            Assert.DoesNotContain(">C00", strHtml);

            // An amount with 14 integer digits and two decimals still finds A003.
            strHtml = Post("FrmActMainList.aspx", Get("FrmActMainList.aspx"), "TBMoney", "12,345,678,901,234.56", "btnList", "列表");
            Assert.Contains(">A003<", strHtml);
        }

        [Fact]
        public void MainList_PagerShowsTheSecondPage()
        {
            // An unfiltered list shows N10 but not A001 on page 1, so the seeded cases span at
            // least two pages.
            string strHtml = Post("FrmActMainList.aspx", Get("FrmActMainList.aspx"), "btnList", "列表");
            Assert.Contains(">N10<", strHtml);
            Assert.DoesNotContain(">A001<", strHtml);
            // Posting the pager's name as __EVENTTARGET with argument "2" acts like clicking the
            // page 2 link, and RaisePostBackEvent sets CurrentPage to 2.
            strHtml = Post("FrmActMainList.aspx", strHtml, "__EVENTTARGET", "MyDataPager1", "__EVENTARGUMENT", "2");
            Assert.Contains(">A001<", strHtml);
            Assert.Contains(">A003<", strHtml);
            Assert.DoesNotContain(">N10<", strHtml);
        }

        [Fact]
        public void MainList_RowLinksToCopyOnlyWhenTheUserMay()
        {
            string strHtml = Post("FrmActMainList.aspx", Get("FrmActMainList.aspx"), "TBAcmWordNum", "A001", "btnList", "列表");
            // The copy link carries the year, acmNo and top word number, with each & written as
            // &amp; in the HTML.
            Assert.Contains("../UI.Comm.Web/FrmActDataProxy.aspx?WorkStatus=Copy&amp;acmYear=115&amp;acmNo=1&amp;acmTopWordNum=A001", strHtml);
            Assert.DoesNotContain("檢視", strHtml);

            strHtml = Post("FrmActMainList.aspx", Get("FrmActMainList.aspx"), "TBAcmWordNum", "A002", "btnList", "列表");
            // For A002 the row shows a view link instead of a copy link.
            Assert.Contains("檢視", strHtml);
            Assert.DoesNotContain("FrmActDataProxy", strHtml);

            // With usePowerNo=2 the same A002 row gets a copy link, in line with
            // CheckActNotPowerCnt counting nothing for any permission other than 1.
            strHtml = Post("FrmActMainList.aspx?usePowerNo=2", Get("FrmActMainList.aspx?usePowerNo=2"), "TBAcmWordNum", "A002", "btnList", "列表");
            Assert.Contains("acmNo=2&amp;acmTopWordNum=A002", strHtml);
        }
    }
}
