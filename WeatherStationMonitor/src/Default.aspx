<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="WeatherStationMonitor.Default" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>气象站监控</title>
</head>
<body>
    <p>用户: <%= LoginUserName %></p>
    <table width="100%">
        <tr>
            <td valign="top" width="220">
                <ul>
                    <li><a href="Default.aspx?moduleId=iframe-monitorstatus">iframe-monitorstatus</a></li>
                    <li><a href="Default.aspx?moduleId=iframe-monitorwind">iframe-monitorwind</a></li>
                    <li><a href="Default.aspx?moduleId=hisdata-query">hisdata-query</a></li>
                    <li><a href="Default.aspx?moduleId=tencentMap-MapMonitor">tencentMap-MapMonitor</a></li>
                    <li><a href="Default.aspx?moduleId=tencentMap-MapPicMonitor">tencentMap-MapPicMonitor</a></li>
                    <li><a href="Default.aspx?moduleId=baiduMapOffline-MapMonitor">baiduMapOffline-MapMonitor</a></li>
                    <li><a href="Default.aspx?moduleId=dataMonitor-PictMonitor">dataMonitor-PictMonitor</a></li>
                    <li><a href="Default.aspx?moduleId=WebSocket-DebugArea">WebSocket-DebugArea</a></li>
                    <li><a href="Default.aspx?moduleId=dataChart-windGraph">dataChart-windGraph</a></li>
                    <li><a href="Default.aspx?moduleId=dataChart-VoltageGraph.aspx">dataChart-VoltageGraph.aspx</a></li>
                    <li><a href="Default.aspx?moduleId=smsUserInfo-UserInfoList">smsUserInfo-UserInfoList</a></li>
                    <li><a href="Default.aspx?moduleId=stationMage-stationInfoList">stationMage-stationInfoList</a></li>
                    <li><a href="Default.aspx?moduleId=stationMage-CommandInfoList">stationMage-CommandInfoList</a></li>
                    <li><a href="Default.aspx?moduleId=qualityControl-LostStatistics">qualityControl-LostStatistics</a></li>
                    <li><a href="Default.aspx?moduleId=runStatuteStatistics-MonitorStatus">runStatuteStatistics-MonitorStatus</a></li>
                    <li><a href="Default.aspx?moduleId=SystemParameter-SystemParamList">SystemParameter-SystemParamList</a></li>
                </ul>
            </td>
            <td valign="top">
                <iframe id="mainFrame" name="mainFrame" src="<%= ChildrenMap %>" width="100%" height="800" frameborder="0"></iframe>
            </td>
        </tr>
    </table>
</body>
</html>
