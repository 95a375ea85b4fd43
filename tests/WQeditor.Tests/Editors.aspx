<%@ Page Language="C#" %>
<%@ Register Assembly="WQeditor" Namespace="WQeditControl" TagPrefix="WQ" %>
<!DOCTYPE html>
<html xmlns="http://www.w3.org/1999/xhtml">
<body>
    <form id="form1" runat="server">
        <WQ:WQeditor ID="First" runat="server" />
        <asp:LoginView ID="View" runat="server">
            <AnonymousTemplate><WQ:WQeditor ID="Second" runat="server" /></AnonymousTemplate>
        </asp:LoginView>
        <WQ:WQeditor ID="Hidden" runat="server" Visible="false" />
        <script type="text/javascript" src="/stubs/ie.js"></script>
        <asp:Button ID="Save" runat="server" Text="保存" />
        <p id="FirstSaved"><%= HttpUtility.HtmlEncode(First.Text) %></p>
        <p id="SecondSaved"><%= HttpUtility.HtmlEncode(((WQeditControl.WQeditor)View.FindControl("Second")).Text) %></p>
    </form>
</body>
</html>
