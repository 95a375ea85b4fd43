<%@ Page Language="C#" %>
<script runat="server">
    protected void Upload_Click(object sender, EventArgs e)
    {
        HttpCookie mark = Request.Cookies["WQeditCookie"];
        if (mark == null || mark.Value != "WQedit")
        {
            Message.Text = "请从编辑器中上传附件";
            return;
        }
        if (!Past.HasFile)
        {
            Message.Text = "请选择要上传的文件";
            return;
        }
        string folder = Server.MapPath("~/upload/");
        System.IO.Directory.CreateDirectory(folder);
        Past.SaveAs(System.IO.Path.Combine(folder, Past.FileName));
        string rootPath = Request.ApplicationPath == "/" ? "/" : Request.ApplicationPath + "/";
        string url = rootPath + "upload/" + HttpUtility.UrlPathEncode(Past.FileName);
        ClientScript.RegisterStartupScript(GetType(), "insert", "parent.WQeditInsertHTML(\"" + HttpUtility.JavaScriptStringEncode(url) + "\");", true);
    }
</script>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>插入附件</title>
    <style type="text/css">
        body { margin:0px; padding:16px; font-size:12px; font-family:Tahoma; color:#444444; background-color:#D5E4F2; }
        p { margin:0px 0px 12px 0px; }
    </style>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
        <p><b>插入附件</b></p>
        <p>图片(jpg、png、bmp、gif)插入为图片，Flash 和媒体文件插入为播放器，其他文件插入为链接。</p>
        <p><asp:FileUpload ID="Past" runat="server" /></p>
        <p><asp:Label ID="Message" runat="server" ForeColor="#C00000" /></p>
        <p>
            <asp:Button ID="Upload" runat="server" Text="上传" OnClick="Upload_Click" />
            <input type="button" value="取消" onclick="parent.WQeditInsertClosed();" />
        </p>
    </form>
</body>
</html>
