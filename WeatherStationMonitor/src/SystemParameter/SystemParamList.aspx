<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="SystemParamList.aspx.cs" Inherits="WeatherStationMonitor.SystemParameter.SystemParamList" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>系统参数</title>
    <script src="../js/grid.js"></script>
</head>
<body>
    <form id="form1" runat="server">
        <table id="params" border="1" cellspacing="0" cellpadding="4">
            <tr><th>参数名</th><th>参数分类</th><th>参数值</th><th>备注</th></tr>
        </table>
        <script>
            fillGrid('params', [<%= StrHtml1 %>], function (row) {
                document.getElementById('hidden1').value = row.A0;
                document.getElementById('page2_jEdit1').value = row.A0;
                document.getElementById('page2_jEdit3').value = row.A1;
                document.getElementById('page2_jEdit2').value = row.A2;
                document.getElementById('page2_jEdit4').value = row.A3;
            });
        </script>
        <fieldset><legend>编辑参数 (点击表格中的一行)</legend>
            <input type="hidden" id="hidden1" runat="server" />
            参数名 <input type="text" id="page2_jEdit1" runat="server" /> 参数分类 <input type="text" id="page2_jEdit3" runat="server" />
            参数值 <input type="text" id="page2_jEdit2" runat="server" /> 备注 <input type="text" id="page2_jEdit4" runat="server" />
            <asp:Button ID="BtnEndit" runat="server" Text="保存" OnClick="BtnEndit_Click" />
        </fieldset>
    </form>
</body>
</html>
