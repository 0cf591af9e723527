<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="MaterialByShopManagement.aspx.cs" Inherits="MaterialByShopManagement" %>
<!DOCTYPE html>
<html>
<head runat="server"><title></title></head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:Label ID="Label1" runat="server" />
        <asp:Label ID="Label2" runat="server" />
        <asp:UpdatePanel ID="updatepanel2" runat="server"><ContentTemplate>
            <asp:Button ID="bntAdd" runat="server" OnClick="bntAdd_Click" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <asp:GridView ID="GridMaterial" runat="server" AutoGenerateColumns="false" AllowPaging="true"
                OnPageIndexChanging="GridMaterial_PageIndexChanging" OnRowDataBound="GridMaterial_RowDataBound">
                <Columns>
                    <asp:BoundField DataField="SettingGroupID" />
                    <asp:BoundField DataField="MaterialName" />
                    <asp:HyperLinkField DataTextField="SettingGroupID" DataNavigateUrlFields="SettingGroupID" DataNavigateUrlFormatString="MaterialByShopDetail.aspx?ID={0}" />
                    <asp:HyperLinkField DataTextField="SettingGroupID" DataNavigateUrlFields="SettingGroupID" DataNavigateUrlFormatString="MaterialByShopDetail.aspx?ID={0}" />
                    <asp:HyperLinkField DataTextField="SettingGroupID" DataNavigateUrlFields="SettingGroupID" DataNavigateUrlFormatString="MaterialByShopManagement.aspx?DeleteID={0}" />
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
    </form>
    <script type="text/javascript">alert<%= script %></script>
</body>
</html>
