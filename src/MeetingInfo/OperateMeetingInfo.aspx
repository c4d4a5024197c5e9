<%@ Page language="c#" Codebehind="OperateMeetingInfo.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.MeetingInfo.OperateMeetingInfo" %>
<%@ Register TagPrefix="cal" Namespace="AspWebControl" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Button id="putoffbt" runat="server" Text="推迟会议"></asp:Button>
<asp:Button id="cancelbt" runat="server" Text="取消会议"></asp:Button>
<asp:Button id="presentbt" runat="server" Text="出席考核"></asp:Button>
<asp:Button id="summerybt" runat="server" Text="会议纪要"></asp:Button>
<asp:Button id="deletebt" runat="server" Text="删除"></asp:Button>
<table id="putoff" runat="server"><tr><td>
推迟到：<cal:Calendar id="putoffDate" runat="server"></cal:Calendar>
<asp:TextBox id="hour" runat="server" Width="30px"></asp:TextBox>时<asp:TextBox id="muinit" runat="server" Width="30px"></asp:TextBox>分
<asp:Button id="okputoff" runat="server" Text="确定"></asp:Button></td></tr></table>
<table id="cancel" runat="server"><tr><td>
取消原因：<asp:TextBox id="cause" runat="server"></asp:TextBox>
<asp:Button id="okcancel" runat="server" Text="确定"></asp:Button></td></tr></table>
<table id="present" runat="server"><tr><td>
<asp:DropDownList id="branch" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DropDownList id="department" runat="server" AutoPostBack="True"></asp:DropDownList><br>
<asp:ListBox id="lftcompare" runat="server" SelectionMode="Multiple" Rows="6"></asp:ListBox>
<asp:Button id="heardRight" runat="server" Text="&gt;&gt;"></asp:Button>
<asp:Button id="heardLeft" runat="server" Text="&lt;&lt;"></asp:Button>
<asp:ListBox id="rhtcompare" runat="server" SelectionMode="Multiple" Rows="6"></asp:ListBox>
<asp:Button id="okpresent" runat="server" Text="确定"></asp:Button></td></tr></table>
<table id="summery" runat="server"><tr><td>
会议纪要：<asp:TextBox id="summrybox" runat="server" TextMode="MultiLine" Rows="5" Columns="60"></asp:TextBox>
<asp:Button id="oksummery" runat="server" Text="确定"></asp:Button></td></tr></table>
<asp:DataGrid id="meetingsInfodg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Mee_ID" HeaderText="编号"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="选择"><ItemTemplate>
<asp:CheckBox id="chkSelect" runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="Mee_Name" HeaderText="会议名称"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Title" HeaderText="议题"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Compere" HeaderText="主持人"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_StartDate" HeaderText="开会时间"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Address" HeaderText="地点"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_CancelRuslt" HeaderText="取消原因"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_FactPresenter" HeaderText="实际出席"></asp:BoundColumn>
<asp:BoundColumn DataField="Mee_Summery" HeaderText="会议纪要"></asp:BoundColumn>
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
