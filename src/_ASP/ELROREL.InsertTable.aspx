<%@ Page Language="C#" %>
<script runat="server">
    protected void OK_Click(object sender, EventArgs e)
    {
        int rows, cols;
        if (!int.TryParse(Rows.Text, out rows) || !int.TryParse(Cols.Text, out cols) || rows < 1 || cols < 1)
        {
            Message.Text = "行数和列数须为大于0的整数";
            return;
        }
        System.Text.StringBuilder html = new System.Text.StringBuilder("<table border=\"1\">");
        for (int i = 0; i < rows; i++)
        {
            html.Append("<tr>");
            for (int j = 0; j < cols; j++) html.Append("<td>&nbsp;</td>");
            html.Append("</tr>");
        }
        html.Append("</table>");
        ClientScript.RegisterStartupScript(GetType(), "insert", "parent.WQeditInsertHTML(\"" + HttpUtility.JavaScriptStringEncode(html.ToString()) + "\");", true);
    }
</script>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title>插入表格</title>
    <style type="text/css">
        body { margin:0px; padding:12px; font-size:12px; font-family:Tahoma; color:#444444; background-color:#D5E4F2; }
        td { font-size:12px; padding:4px; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <table>
            <tr><td colspan="2"><b>插入表格</b></td></tr>
            <tr><td>行数</td><td><asp:TextBox ID="Rows" runat="server" Columns="6" /></td></tr>
            <tr><td>列数</td><td><asp:TextBox ID="Cols" runat="server" Columns="6" /></td></tr>
            <tr><td colspan="2"><asp:Label ID="Message" runat="server" ForeColor="#C00000" /></td></tr>
            <tr><td colspan="2">
                <asp:Button ID="OK" runat="server" Text="确定" OnClick="OK_Click" />
                <input type="button" value="取消" onclick="parent.WQeditInsertClosed();" />
            </td></tr>
        </table>
    </form>
</body>
</html>
