<%@ Page language="c#" Codebehind="Footer.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Footer" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="desktop.aspx" Target="main">首页</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="Msg/MessageList.aspx?MsgBox=recnote" Target="main">信息箱</asp:HyperLink>
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="ArchivesMg/CheckArchives.aspx" Target="main">待批公文</asp:HyperLink>
<asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="MeetingInfo/CheckMeeting.aspx" Target="main">会议通知</asp:HyperLink>
<asp:HyperLink id="Hyperlink5" runat="server" NavigateUrl="Helper/Addresslist.aspx" Target="main">通讯录</asp:HyperLink>
<asp:HyperLink id="Hyperlink6" runat="server" NavigateUrl="sysSecurity/ChangePassword.aspx" Target="main">修改密码</asp:HyperLink>
<asp:HyperLink id="HyperLink7" runat="server" NavigateUrl="Index.aspx" Target="_top">退出</asp:HyperLink>
</form>
</body>
</html>
