<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="login.aspx.cs" Inherits="WeatherStationMonitor.Login" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>气象站监控 - 登录</title>
</head>
<body>
    <form id="page1_jHtmlForm1" runat="server">
        <p>用户名 <input type="text" name="txtName" value="<%= HttpUtility.HtmlAttributeEncode(LoginUserName) %>" /></p>
        <p>密码 <input type="password" name="txtPwd" /></p>
        <p><span id="outText" runat="server"><%= LoginMessage %></span></p>
        <p><input type="submit" value="登录" /></p>
    </form>
</body>
</html>
