<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="query.aspx.cs" Inherits="WeatherStationMonitor.hisdata1.query" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>历史数据查询</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="StationsSource" runat="server" ConnectionString="<%$ ConnectionStrings:connStr %>"
            SelectCommand="select StationID from T_Stations union all select 'all'" />
        <p>站点 <select id="page1_jComboBox1" runat="server" DataSourceID="StationsSource" DataTextField="StationID" DataValueField="StationID"></select>
            时段 <input type="text" id="page1_jEdit1" runat="server" size="45" title="开始 - 结束, 如 2018/11/01 00:00:00 - 2018/11/01 23:59:59" />
            <asp:Button ID="page1_jButton1" runat="server" Text="查询" OnClick="page1_jButton1_Click" />
            <asp:Button ID="page1_jButton2" runat="server" Text="导出Excel" OnClick="page1_jButton2_Click" />
        </p>
        <table id="rows" border="1" cellspacing="0" cellpadding="4">
            <tr><th>台站号</th><th>时间</th><th>风速</th><th>风向</th><th>2分钟风速</th><th>2分钟风向</th><th>10分钟风速</th><th>10分钟风向</th><th>最大风速</th><th>最大风速风向</th><th>最大风速时间</th><th>极大风速</th><th>极大风速风向</th><th>极大风速时间</th><th>分钟雨量</th><th>小时雨量</th><th>气温</th><th>最高气温</th><th>最高气温时间</th><th>最低气温</th><th>最低气温时间</th><th>相对湿度</th><th>最小相对湿度</th><th>最小相对湿度时间</th><th>水气压</th><th>露点温度</th><th>本站气压</th><th>最高本站气压</th><th>最高本站气压时间</th><th>最低本站气压</th><th>最低本站气压时间</th></tr>
        </table>
        <script src="../js/grid.js"></script>
        <script>fillGrid('rows', [<%= StrHtml %>]);</script>
    </form>
</body>
</html>
