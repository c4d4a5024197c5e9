<%@ Page language="c#" Codebehind="SendMessage.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.Msg.SendMessage" ValidateRequest="false" %>
<%@ Register TagPrefix="uc1" TagName="ResiveModule" Src="module/ResiveModule.ascx" %>
<%@ Register TagPrefix="uc1" TagName="AccessoryModule" Src="module/AccessoryModule.ascx" %>
<%@ Register TagPrefix="rtf" Namespace="HangamaHouse" Assembly="WebControls" %>
<html>
<body <%=str_NoticeMsg%>>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
<asp:Label id="lblTitle" runat="server">标题：</asp:Label><asp:TextBox id="txtTitle" runat="server" Width="400px"></asp:TextBox>
<asp:RequiredFieldValidator id="RequiredTitle" runat="server" ControlToValidate="txtTitle" ErrorMessage="标题不能为空"></asp:RequiredFieldValidator><br>
<uc1:ResiveModule id="uctrlResive" runat="server"></uc1:ResiveModule><br>
<asp:Label id="lblCont" runat="server">内容：</asp:Label><br><rtf:RTFBox id="RtfBox1" runat="server"></rtf:RTFBox><br>
<uc1:AccessoryModule id="uctrlAccessory" runat="server"></uc1:AccessoryModule><br>
发送日期：<asp:TextBox id="txtSend" runat="server"></asp:TextBox>
<asp:Calendar id="calSend" runat="server" OnSelectionChanged="calSend_SelectionChanged"></asp:Calendar>
<asp:TextBox id="calshow" runat="server" Visible="False"></asp:TextBox>
<asp:Label id="lblImportant" runat="server">重要程度：</asp:Label>
<asp:RadioButton id="radImportant" runat="server" GroupName="important" Text="重要"></asp:RadioButton>
<asp:RadioButton id="radnormal" runat="server" GroupName="important" Text="一般"></asp:RadioButton><br>
<button id="btnOK" runat="server" onserverclick="btnOK_ServerClick">发送</button>
<asp:Button id="btnSave" runat="server" Text="存为草稿" OnClick="btnSave_Click" CausesValidation="False"></asp:Button>
</form>
</body>
</html>
