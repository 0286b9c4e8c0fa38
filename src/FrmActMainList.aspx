<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="FrmActMainList.aspx.cs" Inherits="UI.AddVisa.Web.FrmActMainList" %>
<%@ Register Assembly="UI.AddVisa.Web" Namespace="MyDataPager" TagPrefix="cc1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>追增主檔清單作業</title></head>
<body>
    <form id="form1" runat="server">
        款別 <asp:DropDownList ID="DDLAccKind" runat="server" />
        預算來源 <asp:DropDownList ID="DDLBgtSource" runat="server" />
        預算單位 <asp:DropDownList ID="DDLBgtDep" runat="server" />
        執行單位 <asp:DropDownList ID="DDLWorkDep" runat="server" /><br />
        計畫業務 <asp:DropDownList ID="DDLWorkUnit" runat="server" />
        計畫編號 <asp:DropDownList ID="DDLPlan" runat="server" />
        支出用途別 <asp:DropDownList ID="DDLOul" runat="server" /><br />
        月份 <asp:DropDownList ID="DDLMonth" runat="server">
            <asp:ListItem Value="">......</asp:ListItem>
            <asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem>
            <asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem>
            <asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem>
        </asp:DropDownList>
        追增案字號 <asp:TextBox ID="TBAcmWordNum" runat="server" />
        消耗員額 <asp:TextBox ID="TBStaff" runat="server" /><br />
        用途說明 <asp:TextBox ID="TBMemo" runat="server" />
        執行說明 <asp:TextBox ID="TBAcvMemo" runat="server" />
        納保金 <asp:TextBox ID="TBMoney" runat="server" />
        執行經費 <asp:TextBox ID="TBacvMoney" runat="server" />
        <asp:Button ID="btnList" runat="server" Text="列表" OnClick="btnList_Click" />
        <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="False" OnRowDataBound="GridView1_RowDataBound"
            OnRowCreated="GridView1_RowCreated" OnSelectedIndexChanged="GridView1_SelectedIndexChanged">
            <Columns>
                <asp:TemplateField HeaderText="年度">
                    <ItemTemplate><asp:Label ID="LBdgAcmYear" runat="server" Text='<%# Eval("acmYear") %>' /></ItemTemplate>
                </asp:TemplateField>
                <asp:TemplateField HeaderText="追增案字號">
                    <ItemTemplate>
                        <asp:HiddenField ID="HFdgAcmNo" runat="server" Value='<%# Eval("acmNo") %>' />
                        <asp:Label ID="LBdgAcmWordNum" runat="server" Text='<%# Eval("acmWordNum") %>' />
                    </ItemTemplate>
                </asp:TemplateField>
                <asp:BoundField DataField="acmMonth" HeaderText="月份" />
                <asp:BoundField DataField="acmMemo" HeaderText="用途說明" />
                <asp:BoundField DataField="acmMoney" HeaderText="納保金" />
                <asp:TemplateField>
                    <ItemTemplate>
                        <asp:LinkButton ID="btnView" runat="server" CommandName="Select" Text="檢視" />
                        <asp:HyperLink ID="HLView" runat="server" Text="複製" />
                    </ItemTemplate>
                </asp:TemplateField>
            </Columns>
        </asp:GridView>
        <cc1:MyDataPager ID="MyDataPager1" runat="server" PageSize="10" OnPageChanged="MyDataPager1_PageChanged1" />
    </form>
</body>
</html>
