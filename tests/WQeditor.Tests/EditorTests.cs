/*
 * Checks the editor page through the shared Site fixture, once over raw HTTP and twice in the
 * browser. The HTTP test reads the rendered markup and the Set-Cookie header, then sends that
 * cookie back and expects it not to be set again. The browser tests bold some text, switch to code
 * view and back, and post the page. They then read what the server echoed, on the single-editor
 * page and on a page with several editors.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Net.Http;
using OpenQA.Selenium;
using Xunit;

namespace WQeditor.Tests
{
    [Collection("site")]
    public class EditorTests
    {
        /// <summary>
        /// xUnit builds this fixture once for the whole "site" collection and injects it, so the
        /// browser keeps its state between tests; each browser test navigates before it acts.
        /// </summary>
        readonly Site site;

        public EditorTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public async Task RendersTheEditorAndSetsItsCookieOnce()
        {
            HttpResponseMessage first = await site.Http.GetAsync("");
            string html = await first.Content.ReadAsStringAsync();
            Assert.Equal("utf-8", first.Content.Headers.ContentType.CharSet);
            Assert.Contains("ID=\"Content_WQEditTable\"", html);
            Assert.Contains("<textarea id=\"Content\" name=\"Content\">", html);
            Assert.Contains("width:600px", html);
            Assert.Contains("src=\"/editimage/bold.gif\"", html);
            Assert.Contains(first.Headers.GetValues("Set-Cookie"), c => c.StartsWith("WQeditCookie=WQedit"));

            HttpRequestMessage again = new HttpRequestMessage(HttpMethod.Get, "");
            // Http is built with UseCookies off, so the cookie has to be added by hand; sending
            // the value the first response set should stop the server from setting it again.
            again.Headers.Add("Cookie", "WQeditCookie=WQedit");
            HttpResponseMessage second = await site.Http.SendAsync(again);
            // Passes when there is no Set-Cookie header at all, or when there is one that does not
            // start with WQeditCookie.
            Assert.False(second.Headers.TryGetValues("Set-Cookie", out var cookies) && cookies.Any(c => c.StartsWith("WQeditCookie")));
        }

        [Fact]
        public void BoldTextSurvivesCodeViewAndSave()
        {
            site.OpenAndType("hello world");
            // Ctrl+A inside the frame selects all of the typed text, so the bold command wraps the
            // whole string.
            site.Type("Content_WQfcontent", Keys.Control + "a");
            site.Browser.FindElement(By.CssSelector("a[href*=\"'bold'\"]")).Click();
            site.Wait(() => site.FrameHtml() == "<b>hello world</b>");
            site.Browser.FindElement(By.CssSelector("a[href*=\"'code'\"]")).Click();
            IWebElement design = site.Browser.FindElement(By.CssSelector("a[href*=\"'design'\"]"));
            // In code view the frame shows the markup as text, so innerText returns the tags
            // themselves.
            Assert.Equal("<b>hello world</b>", site.Script("return WQeditObj.contentWindow.document.body.innerText"));
            design.Click();
            site.Wait(() => site.FrameHtml() == "<b>hello world</b>");
            site.Browser.FindElement(By.Id("Save")).Click();

            // Saved stays empty until the postback renders it; Wait ignores missing or stale
            // elements while the page reloads.
            site.Wait(() => site.Browser.FindElement(By.Id("Saved")).Text != "");
            Assert.Equal("<b>hello world</b>", site.Browser.FindElement(By.Id("Saved")).Text);
            Assert.Equal("<b>hello world</b>", site.FrameHtml());
        }

        [Fact]
        public void EditorsOnOnePageKeepTheirOwnTextAndAHiddenOneRendersNothing()
        {
            site.Browser.Navigate().GoToUrl(new System.Uri(site.Http.BaseAddress, "Editors.aspx"));
            Assert.Null(site.Script("return document.getElementById('Hidden')"));
            site.Type("First_WQfcontent", "one" + Keys.Control + "a");
            site.Browser.FindElement(By.CssSelector("#First_WQEditTable a[href*=\"'bold'\"]")).Click();
            site.Wait(() => site.FrameHtml() == "<b>one</b>");
            // The second editor sits in a naming container, so its frame id carries the View_
            // prefix.
            site.Type("View_Second_WQfcontent", "two");
            site.Browser.FindElement(By.Id("Save")).Click();

            site.Wait(() => site.Browser.FindElement(By.Id("FirstSaved")).Text != "");
            Assert.Equal("<b>one</b>", site.Browser.FindElement(By.Id("FirstSaved")).Text);
            Assert.Equal("two", site.Browser.FindElement(By.Id("SecondSaved")).Text);
        }
    }
}
