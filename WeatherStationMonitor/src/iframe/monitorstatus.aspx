<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="monitorstatus.aspx.cs" Inherits="WeatherStationMonitor.iframe.monitorstatus" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>实时监测</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click1" />
                <asp:Button ID="btnAjax" runat="server" Text="刷新" OnClick="btnAjax_Click" />
                <p>0-10: <span id="wp0"><%= wp0 %></span> 10-25: <span id="wp10"><%= wp10 %></span> 25-50: <span id="wp25"><%= wp25 %></span> 50以上: <span id="wp50"><%= wp50 %></span></p>
                <table border="1" cellspacing="0" cellpadding="4">
                    <tr><th>站号</th><th>状态</th><th>时刻</th><th>电压</th><th>风速</th><th>风力</th><th>风向</th><th>方位</th><th>分钟雨量</th><th>小时雨量</th><th>雨级</th><th>气温</th><th>湿度</th><th>露点</th><th>气压</th></tr>
                    <%= StrHtml %>
                </table>
            </ContentTemplate>
        </asp:UpdatePanel>
        <audio src="../images/alarm.wav" <%= AutoPlay %>></audio>
        <script>function bf() { var a = document.querySelector('audio'); if (a) a.play(); } <%= AutoPlayStatus %></script>
    </form>
</body>
</html>
