<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LostStatistics.aspx.cs" Inherits="WeatherStationMonitor.stationMage1.LostStatistics" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>缺报统计</title>
    <script src="../js/grid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <p>时段 <input type="text" name="page5_jEdit1" size="45" value="<%= HttpUtility.HtmlAttributeEncode(TimeSpan1) %>" />
            站点 <select name="page5_jComboBox1">
                <option value="all">全部</option>
                <% foreach (var station in new WeatherStationMonitor.BLL.StationsBLL().GetList()) { %><option><%: station.StationID %></option><% } %>
            </select>
            <input type="submit" value="统计" /> <%= Date %></p>
        <h3>5分钟至3小时无数据 (或所选时段)</h3>
        <table id="lost" border="1" cellspacing="0" cellpadding="4"><tr><th>站名</th><th>站号</th><th>方位</th><th>DTU标识</th><th>客户端地址端口</th><th>数据时刻</th><th>SIM卡号</th><th>抢修人员</th><th>抢修人手机</th><th></th><th></th></tr></table>
        <h3>3至24小时无数据</h3>
        <table id="lost1" border="1" cellspacing="0" cellpadding="4"><tr><th>站名</th><th>站号</th><th>方位</th><th>DTU标识</th><th>客户端地址端口</th><th>数据时刻</th><th>SIM卡号</th><th>抢修人员</th><th>抢修人手机</th><th></th><th></th></tr></table>
        <h3>24小时以上无数据</h3>
        <table id="lost2" border="1" cellspacing="0" cellpadding="4"><tr><th>站名</th><th>站号</th><th>方位</th><th>DTU标识</th><th>客户端地址端口</th><th>数据时刻</th><th>SIM卡号</th><th>抢修人员</th><th>抢修人手机</th><th></th><th></th></tr></table>
        <script>
            fillGrid('lost', [<%= StrHtml %>]);
            fillGrid('lost1', [<%= StrHtml1 %>]);
            fillGrid('lost2', [<%= StrHtml2 %>]);
        </script>
    </form>
</body>
</html>
