<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PictMonitor.aspx.cs" Inherits="WeatherStationMonitor.dataMonitor2.PictMonitor" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>图片监测</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>
            <select name="page1_jComboBox1_select">
                <% foreach (var station in new WeatherStationMonitor.BLL.StationsBLL().GetList()) { %>
                <option value="<%: station.StationID %>"<%= station.StationID == queryStationID ? " selected" : "" %>><%: station.StationID %> <%: station.StationName %></option>
                <% } %>
            </select>
            <input type="submit" value="查询" />
        </p>
        <img src="../images/<%= imageUer %>.png" alt="站点照片" width="400" />
        <table border="1" cellspacing="0" cellpadding="4">
                <tr><td>站号</td><td id="StationID"><%= StationID %></td><td>数据时刻</td><td><%= DataTime %></td><td>通信状态</td><td><%= CommStatus %></td></tr>
                <tr><td>终端地址</td><td><%= RemoteEndPoint %></td><td>电压</td><td><%= Voltage %></td><td>风速/风向</td><td><%= WindSpeed %> / <%= WindDirection %></td></tr>
                <tr><td>2分钟风速/风向</td><td><%= WindSpeed2 %> / <%= WindDirection2 %></td><td>10分钟风速/风向</td><td><%= WindSpeed10 %> / <%= WindDirection10 %></td><td></td><td></td></tr>
                <tr><td>最大风速</td><td><%= WindSpeedMax %> / <%= WindSpeedMaxDirection %> / <%= WindSpeedMaxTime %></td><td>极大风速</td><td><%= WindSpeedExtre %> / <%= WindSpeedExtreDirection %> / <%= WindSpeedExtreTime %></td><td></td><td></td></tr>
                <tr><td>站名</td><td><%: StationName %></td><td>方位</td><td><%: MechPosition %></td><td>雨量 分钟/小时</td><td><%= MinuteRainRAT %> / <%= HourRainRAT %></td></tr>
                <tr><td>气温</td><td><%= AirTemperature %></td><td>最高气温</td><td><%= AirTemperatureMax %> (<%= AirTemperatureMaxTime %>)</td><td>最低气温</td><td><%= AirTemperatureMin %> (<%= AirTemperatureMinTime %>)</td></tr>
                <tr><td>相对湿度</td><td><%= Humidity %></td><td>最低湿度</td><td><%= HumidityMin %> (<%= HumidityMinTime %>)</td><td>水汽压/露点</td><td><%= VaporPressure %> / <%= TemperatureDewPoint %></td></tr>
                <tr><td>气压</td><td><%= AirPressure %></td><td>最高气压</td><td><%= AirPressureMax %> (<%= AirPressureMaxTime %>)</td><td>最低气压</td><td><%= AirPressureMin %> (<%= AirPressureMinTime %>)</td></tr>
        </table>
    </form>
</body>
</html>
