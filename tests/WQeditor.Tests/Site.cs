/*
 * Runs the site once for the whole test collection and shares one browser with every test class
 * through SiteCollection. The constructor copies the multi-editor test page into the site, starts
 * the script and polls until the site answers. Only then does it open the browser; Dispose quits
 * the browser, kills the server and deletes the copied page. Type returns to the main document,
 * but OpenDialog leaves the driver inside the dialog frame, so callers switch back themselves.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Support.UI;
using Xunit;

namespace WQeditor.Tests
{
    /// <summary>The example site, started with the project's start.sh, and one headless Chromium on it.</summary>
    public class Site : IDisposable
    {
        /// <summary>
        /// Walks up from the build output folder until it finds the folder that holds start.sh.
        /// </summary>
        public static readonly string Root = FindRoot(AppContext.BaseDirectory);
        /// <summary>A page with two editors, the second in a naming container, and a hidden third.</summary>
        static readonly string EditorsPage = Path.Combine(Root, "src", "_ASP", "Editors.aspx");
        /// <summary>
        /// Cookie handling is off so each request carries only the Cookie header a test adds
        /// itself.
        /// </summary>
        public readonly HttpClient Http = new HttpClient(new HttpClientHandler { UseCookies = false }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };
        public readonly ChromeDriver Browser;
        readonly Process server;

        public Site()
        {
            // Overwrites a copy that an earlier run may have left behind.
            File.Copy(Path.Combine(Root, "tests", "WQeditor.Tests", "Editors.aspx"), EditorsPage, true);
            server = Process.Start(new ProcessStartInfo("bash", "start.sh") { WorkingDirectory = Root });
            // Polls every 500 ms and gives up after two minutes.
            DateTime deadline = DateTime.Now.AddMinutes(2);
            while (!Started())
            {
                if (DateTime.Now > deadline) throw new TimeoutException("the site did not start");
                Thread.Sleep(500);
            }
            ChromeOptions options = new ChromeOptions { BinaryLocation = "/usr/bin/chromium" };
            options.AddArguments("--headless", "--no-sandbox", "--disable-gpu", "--disable-background-networking",
                "--disable-component-update", "--disable-sync", "--no-first-run", "--window-size=1000,800");
            Browser = new ChromeDriver(ChromeDriverService.CreateDefaultService("/usr/bin", "chromedriver"), options);
            // With this set, FindElement retries for up to 10 seconds before it throws.
            Browser.Manage().Timeouts().ImplicitWait = TimeSpan.FromSeconds(10);
        }

        bool Started()
        {
            // Result wraps connection failures in AggregateException, which counts as not started
            // yet, as does any non-success status.
            try { return Http.GetAsync("").Result.IsSuccessStatusCode; }
            catch (AggregateException) { return false; }
        }

        static string FindRoot(string dir)
        {
            // Trimming the trailing slash makes GetDirectoryName go up a level; "/a/b/bin/"
            // becomes "/a/b/bin", then "/a/b".
            return File.Exists(Path.Combine(dir, "start.sh")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
        }

        /// <summary>Opens the example page and types text into the editing frame, leaving the caret after it.</summary>
        public void OpenAndType(string text)
        {
            Browser.Navigate().GoToUrl(Http.BaseAddress);
            Type("Content_WQfcontent", text);
        }

        public void Type(string frame, string text)
        {
            // Enters the named editing iframe; the switch back at the end lets later calls start
            // from the main document.
            Browser.SwitchTo().Frame(Browser.FindElement(By.Id(frame)));
            IWebElement body = Browser.FindElement(By.TagName("body"));
            body.Click();
            body.SendKeys(text);
            Browser.SwitchTo().DefaultContent();
        }

        /// <summary>Clicks the toolbar link that runs the given script and goes into the dialog it opens.</summary>
        public void OpenDialog(string script)
        {
            Browser.FindElement(By.CssSelector("a[href*=\"" + script + "\"]")).Click();
            Browser.SwitchTo().Frame(Browser.FindElement(By.CssSelector("div.GaldanexShowFormDiv iframe")));
        }

        public object Script(string script)
        {
            return Browser.ExecuteScript(script);
        }

        public string FrameHtml()
        {
            return (string)Script("return WQeditObj.contentWindow.document.body.innerHTML");
        }

        public void Wait(Func<bool> condition)
        {
            // Gives the condition up to 15 seconds; ignoring these two exceptions lets element
            // lookups keep retrying across page reloads.
            WebDriverWait wait = new WebDriverWait(Browser, TimeSpan.FromSeconds(15));
            wait.IgnoreExceptionTypes(typeof(NoSuchElementException), typeof(StaleElementReferenceException));
            wait.Until(d => condition());
        }

        public void Dispose()
        {
            Browser.Quit();
            // Kill(true) ends the whole process tree, so the server the script started goes too.
            server.Kill(true);
            File.Delete(EditorsPage);
        }
    }

    /// <summary>
    /// Binds the collection name used on the test classes to this fixture, so one Site serves all
    /// of them.
    /// </summary>
    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<Site>
    {
    }
}
