<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="monitorstatus.aspx.cs" Inherits="WeatherStationMonitor.MainPage4.monitorstatus" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>单站实时监测</title>
    <script src="../js/echarts.min.js"></script>
    <script src="../js/charts.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <p>站点
            <select name="page1_jComboBox1_select">
                <% foreach (var station in new WeatherStationMonitor.BLL.StationsBLL().GetList()) { %>
                <option value="<%: station.StationID %>"<%= station.StationID == queryStationID ? " selected" : "" %>><%: station.StationID %> <%: station.StationName %></option>
                <% } %>
            </select>
            <asp:Button ID="Button1" runat="server" Text="查询" />
        </p>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Button ID="btnAjax" runat="server" Text="刷新" OnClick="btnAjax_Click" />
                <img src="../images/<%= imageUer %>.png" alt="站点照片" width="200" />
                <table border="1" cellspacing="0" cellpadding="4">
                    <tr><td>站号</td><td id="StationID"><%= StationID %></td><td>站名</td><td><%: StationName %></td><td>方位</td><td><%: MechPosition %></td></tr>
                    <tr><td>数据时刻</td><td><%= DataTime %></td><td>通信状态</td><td style="color:<%= StatusColour %>"><%= CommStatus %></td><td>终端地址</td><td><%= strDateTime %></td></tr>
                    <tr><td>电压</td><td><%= Voltage %></td><td>风速</td><td><%= WindSpeed %> (<%= WindSpeedLevel %>)</td><td>风向</td><td><%= WindDirection %> <%= WindDirection16 %></td></tr>
                    <tr><td>2分钟风速/风向</td><td><%= WindSpeed2 %> / <%= WindDirection2 %></td><td>10分钟风速/风向</td><td><%= WindSpeed10 %> / <%= WindDirection10 %></td><td></td><td></td></tr>
                    <tr><td>最大风速</td><td><%= WindSpeedMax %> / <%= WindSpeedMaxDirection %> / <%= WindSpeedMaxTime %></td><td>极大风速</td><td><%= WindSpeedExtre %> / <%= WindSpeedExtreDirection %> / <%= WindSpeedExtreTime %></td><td></td><td></td></tr>
                    <tr><td>分钟雨量</td><td><%= MinuteRainRAT %></td><td>小时雨量</td><td><%= HourRainRAT %> (<%= MinuteRainRATLevel %>)</td><td></td><td></td></tr>
                    <tr><td>气温</td><td><%= AirTemperature %></td><td>最高气温</td><td><%= AirTemperatureMax %> (<%= AirTemperatureMaxTime %>)</td><td>最低气温</td><td><%= AirTemperatureMin %> (<%= AirTemperatureMinTime %>)</td></tr>
                    <tr><td>相对湿度</td><td><%= Humidity %> <span style="display:inline-block;width:<%= minusHumidity %>px;background:#ccc">&nbsp;</span></td><td>最低湿度</td><td><%= HumidityMin %> (<%= HumidityMinTime %>)</td><td>水汽压/露点</td><td><%= VaporPressure %> / <%= TemperatureDewPoint %></td></tr>
                    <tr><td>气压</td><td><%= AirPressure %></td><td>最高气压</td><td><%= AirPressureMax %> (<%= AirPressureMaxTime %>)</td><td>最低气压</td><td><%= AirPressureMin %> (<%= AirPressureMinTime %>)</td></tr>
                </table>
                <div data-chart="11分钟气温" data-times="<%= str1DateTime %>" data-values="<%= strAirTemperature %>" style="width:600px;height:300px"></div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
