<%@ Page language="c#" Codebehind="CheckMeeting.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.MeetingInfo.CheckMeeting" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
会议通知
<asp:DataGrid id="meetingsInfodg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Mee_ID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Name" HeaderText="会议名称"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Title" HeaderText="议题"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Compere" HeaderText="主持人"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_StartDate" HeaderText="开会时间"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Address" HeaderText="地点"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<asp:LinkButton id="btnFirst" runat="server" CommandArgument="fist" CausesValidation="False">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" CommandArgument="prev" CausesValidation="False">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" CommandArgument="next" CausesValidation="False">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" CommandArgument="last" CausesValidation="False">尾页</asp:LinkButton>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label><asp:Label id="lblPageCount" runat="server"></asp:Label>
转到<asp:TextBox id="txtGoPage" runat="server" Width="30px"></asp:TextBox>页<asp:Button id="btnGo" runat="server" Text="转到" CausesValidation="False"></asp:Button>
</form>
</body>
</html>
