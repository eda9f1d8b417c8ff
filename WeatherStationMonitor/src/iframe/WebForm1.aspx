<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="WeatherStationMonitor.iframe.WebForm1" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>局部刷新</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p><asp:Label ID="lblNonAjax" runat="server" /></p>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <table border="1" cellspacing="0" cellpadding="4">
                    <tr><th>站号</th><th>状态</th><th>时刻</th><th>电压</th><th>风速</th><th>风向</th><th>2分钟风速</th><th>2分钟风向</th><th>10分钟风速</th><th>10分钟风向</th><th>最大风速</th><th>最大风向</th><th>极大风速</th><th>极大风向</th><th>极大时刻</th></tr>
                    <asp:Label ID="lblText" runat="server" />
                </table>
                <asp:Button ID="btnAjax" runat="server" Text="局部刷新" OnClick="btnAjax_Click" />
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="btnNonAjax" runat="server" Text="整页刷新" OnClick="btnNonAjax_Click" />
    </form>
</body>
</html>
