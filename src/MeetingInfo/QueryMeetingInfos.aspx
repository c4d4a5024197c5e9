<%@ Page language="c#" Codebehind="QueryMeetingInfos.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.MeetingInfo.QueryMeetingInfos" %>
<%@ Register TagPrefix="cal" Namespace="AspWebControl" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:CheckBox id="NameCk" runat="server" Text="会议名称"></asp:CheckBox><asp:TextBox id="Name" runat="server"></asp:TextBox>
<asp:CheckBox id="TitleCk" runat="server" Text="议题"></asp:CheckBox><asp:TextBox id="Title" runat="server"></asp:TextBox><br>
<asp:CheckBox id="CompereCk" runat="server" Text="主持人"></asp:CheckBox><asp:TextBox id="Compere" runat="server"></asp:TextBox>
<asp:CheckBox id="GradeCk" runat="server" Text="会议级别"></asp:CheckBox><asp:DropDownList id="Grade" runat="server"></asp:DropDownList><br>
<asp:CheckBox id="AddressCk" runat="server" Text="地点"></asp:CheckBox><asp:TextBox id="Address" runat="server"></asp:TextBox>
<asp:CheckBox id="PublicityCk" runat="server" Text="是否公开"></asp:CheckBox><asp:RadioButtonList id="Publicity" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">公开</asp:ListItem><asp:ListItem>不公开</asp:ListItem></asp:RadioButtonList><br>
<asp:CheckBox id="DateCk" runat="server" Text="开会时间"></asp:CheckBox><cal:Calendar id="InitiDate" runat="server"></cal:Calendar>至<cal:Calendar id="EndDate" runat="server"></cal:Calendar><br>
<asp:Button id="Create" runat="server" Text="查询"></asp:Button>
<asp:DataGrid id="meetingsInfodg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Mee_ID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Name" HeaderText="会议名称"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Title" HeaderText="议题"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Compere" HeaderText="主持人"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_StartDate" HeaderText="开会时间"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Address" HeaderText="地点"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Grade" HeaderText="级别"></asp:BoundColumn>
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
