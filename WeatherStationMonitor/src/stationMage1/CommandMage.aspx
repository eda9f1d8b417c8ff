<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CommandMage.aspx.cs" Inherits="WeatherStationMonitor.stationMage1.WebForm1" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>命令管理</title>
    <script src="../js/grid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table id="commands" border="1" cellspacing="0" cellpadding="4">
            <tr><th>命令名</th><th>命令行</th><th>说明</th></tr>
        </table>
        <script>fillGrid('commands', [<%= StrHtml %>]);</script>
    </form>
</body>
</html>
