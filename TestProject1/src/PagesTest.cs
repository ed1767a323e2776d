/*
 * Integration tests that drive a running website over HTTP at the base URL in the SiteUrl app
 * setting, each starting after the inherited reload of sample data. Get fetches a page. PostBack
 * resends the inputs scraped from the last response together with an event target and argument, so
 * each step passes its HTML on to the next and the page state carries over. Column pulls one
 * column out of the returned tables, and some tests check stored rows directly through a data
 * context or StudentService.
 */
using System.Collections.Specialized;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using LinqToSqlGaltanor;
using LinqToSqlGaltanor.Services;

namespace TestProject1
{
    /// <summary>
    ///通过运行中的网站测试四个页面：先 GET，再像浏览器那样带 __EVENTTARGET 与 __EVENTARGUMENT 回发表单
    ///</summary>
    [TestClass()]
    public class PagesTest : SampleDataTest
    {
        private readonly WebClient client = new WebClient { Encoding = Encoding.UTF8 };

        private string Get(string page)
        {
            return client.DownloadString(ConfigurationManager.AppSettings["SiteUrl"] + page);
        }

        /// <summary>
        /// 回发页面的表单：隐藏字段与文本框带原值，fields 成对给出要改的字段名与值
        /// </summary>
        private string PostBack(string page, string html, string target, string argument, params string[] fields)
        {
            var form = new NameValueCollection();
            // Only tags that start exactly with <input type="hidden" or <input type="text" are
            // scraped, so view state and text boxes go back; other inputs and selects are not
            // posted.
            foreach (Match input in Regex.Matches(html, "<input type=\"(?:hidden|text)\"[^>]*>"))
            {
                var name = Regex.Match(input.Value, "name=\"([^\"]*)\"").Groups[1].Value;
                // A missing value attribute gives an empty string. HtmlDecode turns entities back
                // into the raw text a browser would send.
                form[name] = WebUtility.HtmlDecode(Regex.Match(input.Value, "value=\"([^\"]*)\"").Groups[1].Value);
            }
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            // fields alternates name and value and is applied last, so it overrides scraped
            // values; an odd count throws IndexOutOfRangeException.
            for (int i = 0; i < fields.Length; i += 2)
            {
                form[fields[i]] = fields[i + 1];
            }
            var bytes = client.UploadValues(ConfigurationManager.AppSettings["SiteUrl"] + page, form);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 表格中每行 width 个数据格，取第 index 列
        /// </summary>
        private static string[] Column(string html, int width, int index)
        {
            var cells = Regex.Matches(html, "<td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value.Trim()).ToArray();
            // Cells are counted in document order across every td without inner tags; with width 5
            // and index 3, cells 3, 8, 13 and so on are returned.
            return cells.Where((cell, i) => i % width == index).ToArray();
        }

        [TestMethod()]
        public void StartPageLinksTheGridPagesTest()
        {
            var html = Get("");
            foreach (var page in new[] { "GridNoCodePageForm.aspx", "GridViewEditForm.aspx", "GridViewSortForm.aspx" })
            {
                StringAssert.Contains(html, "href=\"" + page + "\"");
            }
        }

        [TestMethod()]
        public void SecondCoursePageTest()
        {
            var html = Get("GridNoCodePageForm.aspx");
            CollectionAssert.AreEqual(new[] { "101", "102", "103", "104", "105" }, Column(html, 4, 0));
            html = PostBack("GridNoCodePageForm.aspx", html, "gridViewCourse", "Page$2");
            CollectionAssert.AreEqual(new[] { "106", "107", "108", "109" }, Column(html, 4, 0));
        }

        [TestMethod()]
        public void EmptyCourseListAlertTest()
        {
            // The removal lasts only until the next test's reload of sample data.
            new DataClassesDataContext().ExecuteCommand("DELETE FROM dbo.\"Course\"");
            StringAssert.StartsWith(Get("GridNoCodePageForm.aspx"), "<script>alert('没有数据了！');</script>");
        }

        [TestMethod()]
        public void DeleteStudentTest()
        {
            // The argument is a zero-based row index, so Delete$1 removes the second row, 1002, as
            // the expected list shows.
            var html = PostBack("GridViewEditForm.aspx", Get("GridViewEditForm.aspx"), "gridViewCourse", "Delete$1");
            StringAssert.StartsWith(html, "<script>alert('删除成功');</script>");
            CollectionAssert.AreEqual(new[] { "1001", "1003", "1004", "1005", "1006" }, Column(html, 5, 0));
        }

        /// <summary>
        /// 编辑第一行，Age 改为 77、Road 留空后更新；再编辑第二行并取消，不存储
        /// </summary>
        [TestMethod()]
        public void EditUpdateAndCancelTest()
        {
            var html = PostBack("GridViewEditForm.aspx", Get("GridViewEditForm.aspx"), "gridViewCourse", "Edit$0");
            // ctl02 here and ctl03 further down address the first and second data rows, matching
            // Edit$0 and Edit$1.
            html = PostBack("GridViewEditForm.aspx", html, "gridViewCourse$ctl02$ctl00", "",
                "gridViewCourse$ctl02$ctl05", "77", "gridViewCourse$ctl02$ctl06", "");
            Assert.AreEqual(77, new StudentService().GetById("1001").Age);
            Assert.IsNull(new StudentService().GetById("1001").Road);
            StringAssert.DoesNotMatch(html, new Regex("type=\"text\""));

            html = PostBack("GridViewEditForm.aspx", html, "gridViewCourse", "Edit$1");
            // The 66 posted along with Cancel is dropped, so Age keeps its sample value 19.
            html = PostBack("GridViewEditForm.aspx", html, "gridViewCourse", "Cancel$1", "gridViewCourse$ctl03$ctl05", "66");
            Assert.AreEqual(19, new StudentService().GetById("1002").Age);
            StringAssert.DoesNotMatch(html, new Regex("type=\"text\""));
        }

        [TestMethod()]
        public void SortByAgeTwiceTest()
        {
            var html = PostBack("GridViewSortForm.aspx", Get("GridViewSortForm.aspx"), "gridViewCourse", "Sort$Age");
            CollectionAssert.AreEqual(new[] { "18", "19", "20", "21", "22", "23" }, Column(html, 5, 3));
            // Sorting the same column again reverses the order.
            html = PostBack("GridViewSortForm.aspx", html, "gridViewCourse", "Sort$Age");
            CollectionAssert.AreEqual(new[] { "23", "22", "21", "20", "19", "18" }, Column(html, 5, 3));
        }
    }
}
