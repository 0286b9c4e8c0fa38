<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FrmActVisaDtl.aspx.cs" Inherits="UI.AddVisa.Web.FrmActVisaDtl" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>替代分案之案件明細表</title></head>
<body>
    <form id="form1" runat="server">
        案件編號 <asp:TextBox ID="TBAcmWordNum" runat="server" />
        <asp:Button ID="btnList" runat="server" Text="列表" OnClick="btnList_Click" />
        <asp:GridView ID="GridView1" runat="server" />
    </form>
</body>
</html>
