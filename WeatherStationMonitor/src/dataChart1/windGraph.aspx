<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WindGraph.aspx.cs" Inherits="WeatherStationMonitor.dataChart1.windGraph" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>要素曲线</title>
    <script src="../js/echarts.min.js"></script>
    <script src="../js/charts.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="StationsSource" runat="server" ConnectionString="<%$ ConnectionStrings:connStr %>"
            SelectCommand="select StationID from T_Stations" />
        <p>时段 <input type="text" name="page2_jEdit1" value="<%= HttpUtility.HtmlAttributeEncode(TimeSpan1) %>" size="45" />
            站点 <select id="page2_jComboBox1" runat="server" DataSourceID="StationsSource" DataTextField="StationID" DataValueField="StationID"></select>
            要素 <select id="page2_jComboBox2" runat="server">
                <option value="WindSpeed">风速</option>
                <option value="AirTemperature">温度</option>
                <option value="Humidity">湿度</option>
                <option value="AirPressure">气压</option>
                <option value="MinuteRainRAT">雨量</option>
            </select>
            <input type="submit" value="查询" />
        </p>
        <div data-chart="<%= outChannels %>" data-times="<%= outTime %>" data-values="<%= outWindSpeed %>" style="width:800px;height:400px"></div>
    </form>
</body>
</html>
