<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MonitorStatus.aspx.cs" Inherits="WeatherStationMonitor.runStatuteStatistics.MonitorStatus" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>运行状态统计</title>
    <script src="../js/grid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table id="status" border="1" cellspacing="0" cellpadding="4">
            <tr><th>站号</th><th>数据时刻</th><th>抄报率(当天)</th><th>抄报率(最近60分钟)</th><th>电压</th><th>终端地址</th></tr>
        </table>
        <script>fillGrid('status', [<%= StrHtml %>]);</script>
    </form>
</body>
</html>
