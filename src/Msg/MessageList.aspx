<%@ Page language="c#" Codebehind="MessageList.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.Msg.MessageList" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<a href="SendMessage.aspx?flag=1">写信息</a> <a href="MessageList.aspx?MsgBox=recnote">收件箱</a> <a href="MessageList.aspx?MsgBox=sendnote">已发送</a>
<a href="MessageList.aspx?MsgBox=caonote">草稿箱</a> <a href="MessageList.aspx?MsgBox=lanote">垃圾箱</a><br>
<asp:CheckBox id="sel" runat="server" Text="全选" AutoPostBack="True" OnCheckedChanged="sel_CheckedChanged"></asp:CheckBox>
<asp:Button id="btnMove" runat="server" Text="删除到垃圾箱" OnClick="btnMove_ServerClick"></asp:Button>
<asp:Button id="btnRemain" runat="server" Text="恢复" OnClick="btnRemain_ServerClick"></asp:Button>
<asp:Button id="btnDelete" runat="server" Text="彻底删除" OnClick="btnDelete_ServerClick"></asp:Button>
<asp:DataGrid id="GridMain" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:TemplateColumn><ItemTemplate>
<asp:CheckBox id="chk" runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="MessageID" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="EmpNo" Visible="False"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="标题"><ItemTemplate>
<a href='SendMessage.aspx?flag=2&MessageID=<%# DataBinder.Eval(Container.DataItem,"MessageID") %>' <%# Request.QueryString["MsgBox"] == "caonote" ? "" : "style='display:none'" %>>编辑</a>
<%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem,"Title").ToString()) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="SendFrom" HeaderText="发件人"></asp:BoundColumn>
<asp:BoundColumn DataField="SendTo" HeaderText="收件人"></asp:BoundColumn>
<asp:BoundColumn DataField="SendDate" HeaderText="发送日期" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:BoundColumn DataField="Accessory" HeaderText="附件"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
