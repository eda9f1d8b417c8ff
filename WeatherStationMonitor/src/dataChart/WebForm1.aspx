<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebForm1.aspx.cs" Inherits="WeatherStationMonitor.dataChart.WebForm1" EnableEventValidation="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>数据表</title>
</head>
<body>
    <form id="form1" runat="server">
        <p><asp:TextBox ID="TextBox1" runat="server" /> <asp:TextBox ID="TextBox2" runat="server" /> <asp:TextBox ID="TextBox3" runat="server" />
            <input type="text" id="text1" runat="server" />
            <asp:Button ID="Button1" runat="server" Text="提交" OnClick="Button1_Click" />
            <asp:Button ID="Button2" runat="server" Text="导出Excel" OnClick="Button2_Click" />
        </p>
        <asp:SqlDataSource ID="HisDataSource" runat="server" ConnectionString="<%$ ConnectionStrings:connStr %>"
            SelectCommand="select StationId, DataTime, WindSpeed, AirTemperature, Humidity, AirPressure, Voltage from T_HisData order by Id" />
        <asp:GridView ID="GridView1" runat="server" DataSourceID="HisDataSource" AutoGenerateSelectButton="true"
            OnSelectedIndexChanged="GridView1_SelectedIndexChanged" />
    </form>
</body>
</html>
