<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MapPicMonitor1.aspx.cs" Inherits="WeatherStationMonitor.tencentMap.MapPicMonitor1" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>地图图片监测</title>
    <style>
        .map { position: relative; width: 800px; height: 600px; }
        .marker { position: absolute; background: #fff; border: 1px solid #888; padding: 2px 4px; font-size: 12px; max-width: 260px; }
    </style>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <asp:Button ID="btnAjax" runat="server" Text="刷新" OnClick="btnAjax_Click" />
                <div class="map">
                    <asp:Image ID="Image1" runat="server" ImageUrl="~/images/map.png" AlternateText="地图" Width="800" Height="600" />
                    <div class="marker" style="left:120px;top:140px"><b>T0001</b> <span id="T0001wsd"><%= T0001wsd %></span><div class="info" id="T0001dt"><%= T0001dt %></div></div>
                    <div class="marker" style="left:420px;top:260px"><b>T0002</b> <span id="T0002wsd"><%= T0002wsd %></span><div class="info" id="T0002dt"><%= T0002dt %></div></div>
                    <div class="marker" style="left:620px;top:420px"><b>T0003</b> <span id="T0003wsd"><%= T0003wsd %></span><div class="info" id="T0003dt"><%= T0003dt %></div></div>
                </div>
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
