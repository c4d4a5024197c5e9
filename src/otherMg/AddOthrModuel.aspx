<%@ Page language="c#" Codebehind="AddOthrModuel.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.otherMg.AddOthrModuel" ValidateRequest="false" %>
<%@ Register TagPrefix="rtf" Namespace="HangamaHouse" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<asp:Label id="lblCatg" runat="server"></asp:Label><br>
<asp:Label id="Label1" runat="server">标题：</asp:Label>
<asp:TextBox id="txtTitle" runat="server" MaxLength="50"></asp:TextBox><br>
<asp:Label id="Label2" runat="server">内容：</asp:Label><br>
<rtf:RTFBox id="RtfBox1" runat="server"></rtf:RTFBox><br>
<asp:Button id="btnOK" runat="server" Text="添加"></asp:Button>
<asp:Button id="btnUpdate" runat="server" Text="修改"></asp:Button>
</asp:Panel>
</form>
</body>
</html>
