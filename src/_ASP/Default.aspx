<%@ Page Language="C#" %>
<%@ Register Assembly="WQeditor" Namespace="WQeditControl" TagPrefix="WQ" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>WQeditor</title>
</head>
<body>
    <form id="form1" runat="server">
        <WQ:WQeditor ID="Content" runat="server" Width="600" Height="320" />
        <script type="text/javascript" src="/stubs/ie.js"></script>
        <asp:Button ID="Save" runat="server" Text="保存" />
        <p id="Saved"><%= HttpUtility.HtmlEncode(Content.Text) %></p>
    </form>
</body>
</html>
