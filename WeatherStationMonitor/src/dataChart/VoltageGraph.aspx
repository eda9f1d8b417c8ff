<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="VoltageGraph.aspx.cs" Inherits="WeatherStationMonitor.dataChart.VoltageGraph" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>电压曲线</title>
    <script src="../js/echarts.min.js"></script>
    <script src="../js/charts.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:SqlDataSource ID="StationsSource" runat="server" ConnectionString="<%$ ConnectionStrings:connStr %>"
            SelectCommand="select StationID from T_Stations" />
        <p>时段 <input type="text" id="page1_jEdit1" runat="server" size="45" />
            站点 <select id="page1_jComboBox1" runat="server" DataSourceID="StationsSource" DataTextField="StationID" DataValueField="StationID"></select>
            <input type="submit" value="查询" />
        </p>
        <div data-chart="电压(V)" data-times="<%= outTime %>" data-values="<%= outWindSpeed %>" style="width:800px;height:400px"></div>
    </form>
</body>
</html>
