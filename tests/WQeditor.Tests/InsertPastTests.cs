/*
 * Tests the insert-attachment dialog in two ways. Through the browser, it uploads a temp file and
 * expects the editing frame to gain an img tag for .png or a link for .txt, and the file to appear
 * in the site's upload folder. Through raw HTTP, the Upload helper replays the dialog's postback
 * with no file or with no editor cookie, and the test checks the refusal message and that nothing
 * was written.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using OpenQA.Selenium;
using Xunit;

namespace WQeditor.Tests
{
    [Collection("site")]
    public class InsertPastTests
    {
        static readonly string UploadFolder = Path.Combine(Site.Root, "src", "_ASP", "upload");
        readonly Site site;

        public InsertPastTests(Site site)
        {
            this.site = site;
        }

        [Theory]
        [InlineData(".png", "<img src=\"/upload/{0}\">")]
        [InlineData(".txt", "<a href=\"/upload/{0}\">/upload/{0}</a>")]
        public void UploadsTheFileAndInsertsIt(string extension, string inserted)
        {
            // A GUID in the name keeps runs apart and lets the Contains wait match only this
            // upload.
            string name = "t" + Guid.NewGuid().ToString("N") + extension;
            string chosen = Path.Combine(Path.GetTempPath(), name);
            // Both cases write the same fixed bytes, so only the extension decides which markup
            // gets inserted.
            File.WriteAllBytes(chosen, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg=="));
            site.OpenAndType("x");
            site.OpenDialog("WQeditInsertPast");
            site.Browser.FindElement(By.Id("Past")).SendKeys(chosen);
            site.Browser.FindElement(By.Id("Upload")).Click();
            // WQeditObj, which FrameHtml reads, lives in the main document, so the driver leaves
            // the dialog frame first.
            site.Browser.SwitchTo().DefaultContent();

            site.Wait(() => site.FrameHtml().Contains(name));
            // The typed "x" stays first because the caret was left after it; for tabc.txt the
            // expected result is x<a href="/upload/tabc.txt">/upload/tabc.txt</a>.
            Assert.Equal("x" + string.Format(inserted, name), site.FrameHtml());
            Assert.True(File.Exists(Path.Combine(UploadFolder, name)));
        }

        [Fact]
        public async Task RefusesUploadWithoutFileOrWithoutEditorCookie()
        {
            string name = "t" + Guid.NewGuid().ToString("N") + ".txt";
            Assert.Contains("请选择要上传的文件", await Upload(true, null));
            Assert.Contains("请从编辑器中上传附件", await Upload(false, name));
            Assert.False(File.Exists(Path.Combine(UploadFolder, name)));
        }

        async Task<string> Upload(bool editorCookie, string fileName)
        {
            // Fetches the dialog page first because the postback must carry the view state and
            // event validation values it holds.
            string page = await site.Http.GetStringAsync("ELROREL.InsertPast.aspx");
            MultipartFormDataContent form = new MultipartFormDataContent();
            foreach (string field in new[] { "__VIEWSTATE", "__EVENTVALIDATION" })
                form.Add(new StringContent(Regex.Match(page, "id=\"" + field + "\" value=\"([^\"]*)\"").Groups[1].Value), field);
            // Sending the button's name and caption makes the server treat the post as a click on
            // Upload.
            form.Add(new StringContent("上传"), "Upload");
            // The file part is named Past to match the file input the dialog posts.
            if (fileName != null) form.Add(new ByteArrayContent(Encoding.ASCII.GetBytes("text")), "Past", fileName);
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "ELROREL.InsertPast.aspx") { Content = form };
            if (editorCookie) request.Headers.Add("Cookie", "WQeditCookie=WQedit");
            return await (await site.Http.SendAsync(request)).Content.ReadAsStringAsync();
        }
    }
}
