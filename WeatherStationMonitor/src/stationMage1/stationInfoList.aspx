<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="stationInfoList.aspx.cs" Inherits="WeatherStationMonitor.stationMage1.stationInfoList" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>台站信息</title>
    <script src="../js/grid.js"></script>
</head>
<body>
    <form id="from" runat="server">
        <p><asp:Button ID="page1_jButton5" runat="server" Text="刷新" />
            <asp:Button ID="page1_jButton3" runat="server" Text="查询" />
            <asp:Button ID="Button6" runat="server" Text="导出Excel" OnClick="Button6_Click" /></p>
        <table id="page1_jDataGrid1" runat="server" border="1" cellspacing="0" cellpadding="4">
            <tr><th>台站名</th><th>方位</th><th>台站号</th><th>客户端地址端口</th><th>DTU标识</th><th>经度</th><th>纬度</th><th>海拔高度</th><th>紧急联系人</th><th>紧急联系人电话</th><th>SIM卡号</th></tr>
        </table>
        <script>
            fillGrid('page1_jDataGrid1', [<%= StrHtml %>], function (row) {
                document.getElementById('hidden1').value = row.A2;
                var fields = { page1_jEdit21: row.A2, page1_jEdit15: row.A0, page1_jEdit20: row.A1, page1_jEdit22: row.A3, page1_jEdit12: row.A4, page1_jEdit13: row.A5,
                    page1_jEdit17: row.A6, page1_jEdit16: row.A7, page1_jEdit14: row.A8, page1_jEdit18: row.A9, page1_jEdit19: row.A10 };
                Object.keys(fields).forEach(function (id) { document.getElementById(id).value = fields[id]; });
            });
        </script>
        <fieldset><legend>添加台站</legend>
            台站号 <input type="text" id="page1_jEdit6" runat="server" /> 台站名 <input type="text" id="page1_jEdit3" runat="server" />
            方位 <input type="text" id="page1_jEdit9" runat="server" /> DTU标识 <input type="text" id="page1_jEdit23" runat="server" />
            客户端地址端口 <input type="text" id="page1_jEdit8" runat="server" /><br />
            经度 <input type="text" id="page1_jEdit7" runat="server" /> 纬度 <input type="text" id="page1_jEdit5" runat="server" />
            海拔高度 <input type="text" id="page1_jEdit4" runat="server" /> 紧急联系人 <input type="text" id="page1_jEdit2" runat="server" />
            紧急联系人电话 <input type="text" id="page1_jEdit11" runat="server" /> SIM卡号 <input type="text" id="page1_jEdit10" runat="server" />
            <asp:Button ID="Button4" runat="server" Text="添加" OnClick="Button4_Click" />
        </fieldset>
        <fieldset><legend>编辑台站 (点击表格中的一行)</legend>
            台站号 <input type="text" id="page1_jEdit21" runat="server" /> 台站名 <input type="text" id="page1_jEdit15" runat="server" />
            方位 <input type="text" id="page1_jEdit20" runat="server" /> DTU标识 <input type="text" id="page1_jEdit12" runat="server" />
            客户端地址端口 <input type="text" id="page1_jEdit22" runat="server" /><br />
            经度 <input type="text" id="page1_jEdit13" runat="server" /> 纬度 <input type="text" id="page1_jEdit17" runat="server" />
            海拔高度 <input type="text" id="page1_jEdit16" runat="server" /> 紧急联系人 <input type="text" id="page1_jEdit14" runat="server" />
            紧急联系人电话 <input type="text" id="page1_jEdit18" runat="server" /> SIM卡号 <input type="text" id="page1_jEdit19" runat="server" />
            <asp:Button ID="Button8" runat="server" Text="保存" OnClick="Button8_Click" />
        </fieldset>
        <p><input type="hidden" id="hidden1" runat="server" />
            <asp:Button ID="Button10" runat="server" Text="删除所选台站" OnClick="Button10_Click" /></p>
    </form>
</body>
</html>
