<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="monitorwind.aspx.cs" Inherits="WeatherStationMonitor.iframe.monitorwind" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>风速监测</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Button ID="btnAjax" runat="server" Text="刷新" OnClick="btnAjax_Click" />
        <p>T0001: <span id="wsT0001"><%= wsT0001 %></span> T0002: <span id="wsT0002"><%= wsT0002 %></span> T0003: <span id="wsT0003"><%= wsT0003 %></span></p>
        <table border="1" cellspacing="0" cellpadding="4">
            <tr><th>站号</th><th>状态</th><th>时刻</th><th>电压</th><th>风速</th><th>风力</th><th>风向</th><th>方位</th><th>分钟雨量</th><th>小时雨量</th><th>雨级</th><th>气温</th><th>湿度</th><th>露点</th><th>气压</th></tr>
            <%= StrHtml %>
        </table>
    </form>
</body>
</html>
