<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="monitorstatus.aspx.cs" Inherits="WeatherStationMonitor.MainPage3.monitorstatus" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>T0001 实时监测</title>
    <script src="../js/echarts.min.js"></script>
    <script src="../js/charts.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Button ID="Button1" runat="server" Text="查询" OnClick="Button1_Click1" />
                <asp:Button ID="btnAjax" runat="server" Text="刷新" OnClick="btnAjax_Click" />
                <table border="1" cellspacing="0" cellpadding="4">
                    <tr><td>T0001 数据时刻</td><td><%= outDateTime %></td><td>风速</td><td><%= outWindSpeed %> (<%= outWindSpeedLevel %>)</td><td>风向</td><td><%= outWindDirection %> <%= outWindDirectionDir %></td></tr>
                    <tr><td>气温</td><td><%= outAirTemperature %></td><td>湿度</td><td><%= outHumidity %></td><td>雨量 分钟/小时</td><td><%= outMinuteRainRAT %> / <%= outHourRainRAT %> (<%= outHourRainRATLevel %>)</td></tr>
                </table>
                <div data-chart="风速" data-times="<%= strDataTime %>" data-values="<%= strWindSpeed %>" style="width:600px;height:250px"></div>
                <div data-chart="气温" data-times="<%= strDataTime %>" data-values="<%= strAirTemperature %>" style="width:600px;height:250px"></div>
                <div data-chart="湿度" data-times="<%= strDataTime %>" data-values="<%= strHumidity %>" style="width:600px;height:250px"></div>
                <div data-chart="分钟雨量" data-times="<%= strDataTime %>" data-values="<%= strMinuteRainRAT %>" style="width:600px;height:250px"></div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
