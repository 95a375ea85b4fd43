/*
 * Drives the insert-table dialog. With valid row and column counts it expects a table of that
 * shape in the frame and the dialog hidden. With the row field left empty it expects a message,
 * unchanged content and the dialog still shown.
 */
using OpenQA.Selenium;
using Xunit;

namespace WQeditor.Tests
{
    [Collection("site")]
    public class InsertTableTests
    {
        /// <summary>
        /// Joins the cell count of each row, so two rows of three cells give "3,3"; with no table
        /// it returns an empty string.
        /// </summary>
        const string RowCells = "return Array.from(WQeditObj.contentWindow.document.querySelectorAll('table tr')).map(function (r) { return r.cells.length; }).join()";
        /// <summary>
        /// Reads the inline display style of the dialog container that OpenDialog entered.
        /// </summary>
        const string DialogDisplay = "return document.querySelector('div.GaldanexShowFormDiv').style.display";
        readonly Site site;

        public InsertTableTests(Site site)
        {
            this.site = site;
        }

        [Fact]
        public void InsertsTableOfTheGivenSizeAndClosesTheDialog()
        {
            site.OpenAndType("x");
            site.OpenDialog("WQeditInsertTable");
            site.Browser.FindElement(By.Id("Rows")).SendKeys("2");
            site.Browser.FindElement(By.Id("Cols")).SendKeys("3");
            site.Browser.FindElement(By.Id("OK")).Click();
            site.Browser.SwitchTo().DefaultContent();

            site.Wait(() => (string)site.Script(RowCells) != "");
            Assert.Equal("3,3", site.Script(RowCells));
            Assert.Equal("none", site.Script(DialogDisplay));
        }

        [Fact]
        public void EmptyRowsFieldShowsMessageAndInsertsNothing()
        {
            site.OpenAndType("x");
            site.OpenDialog("WQeditInsertTable");
            site.Browser.FindElement(By.Id("Cols")).SendKeys("3");
            site.Browser.FindElement(By.Id("OK")).Click();

            site.Wait(() => site.Browser.FindElement(By.Id("Message")).Text != "");
            Assert.Equal("行数和列数须为大于0的整数", site.Browser.FindElement(By.Id("Message")).Text);
            // Message lives in the dialog frame, so the driver switches back only after reading
            // it, before checking the main page.
            site.Browser.SwitchTo().DefaultContent();
            Assert.Equal("x", site.FrameHtml());
            Assert.Equal("block", site.Script(DialogDisplay));
        }
    }
}
