<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="DebugArea.aspx.cs" Inherits="WeatherStationMonitor.WebSocket1.DebugArea" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>调试区</title>
</head>
<body>
    <form id="form1" runat="server">
        <p>调试区</p>
        <textarea id="debugText" rows="20" cols="100"></textarea>
    </form>
</body>
</html>
