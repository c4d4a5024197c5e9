<%@ Page language="c#" Codebehind="QueryArchies.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.QueryArchies" %>
<%@ Register TagPrefix="cal" Namespace="AspWebControl" Assembly="WebControls" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:Label id="Label1" runat="server">公文查询</asp:Label><br>
<asp:CheckBox id="CheckBox1" runat="server" Text="拟稿人"></asp:CheckBox><asp:TextBox id="DraftPerson" runat="server"></asp:TextBox>
<asp:CheckBox id="CheckBox2" runat="server" Text="签发人"></asp:CheckBox><asp:TextBox id="UnderwirtePerson" runat="server"></asp:TextBox><br>
<asp:CheckBox id="CheckBox3" runat="server" Text="主题词"></asp:CheckBox><asp:TextBox id="MainIndex" runat="server"></asp:TextBox>
<asp:CheckBox id="CheckBox4" runat="server" Text="主办机关"></asp:CheckBox><asp:TextBox id="rhtDepartment" runat="server"></asp:TextBox><br>
<asp:CheckBox id="CheckBox5" runat="server" Text="印发机关"></asp:CheckBox><asp:TextBox id="rhtPrinting" runat="server"></asp:TextBox>
<asp:CheckBox id="CheckBox6" runat="server" Text="标题"></asp:CheckBox><asp:TextBox id="Title" runat="server"></asp:TextBox><br>
<asp:CheckBox id="Checkbox7" runat="server" Text="密级"></asp:CheckBox><asp:DropDownList id="SecretGrade" runat="server"><asp:ListItem>无</asp:ListItem><asp:ListItem>秘密</asp:ListItem><asp:ListItem>机密</asp:ListItem><asp:ListItem>绝密</asp:ListItem></asp:DropDownList>
<asp:CheckBox id="Checkbox8" runat="server" Text="紧急程度"></asp:CheckBox><asp:DropDownList id="InstancyDegree" runat="server"><asp:ListItem>无</asp:ListItem><asp:ListItem>急件</asp:ListItem><asp:ListItem>特急</asp:ListItem></asp:DropDownList><br>
<asp:CheckBox id="Checkbox9" runat="server" Text="印发日期"></asp:CheckBox><cal:Calendar id="StartDate" runat="server"></cal:Calendar>至<cal:Calendar id="EndDate" runat="server"></cal:Calendar><br>
<asp:Button id="Search" runat="server" Text="查询"></asp:Button><asp:Button id="Button1" runat="server" Text="重置" OnClientClick="this.form.reset();return false;"></asp:Button>
<table id="Table3" runat="server"><tr><td>
<asp:DataGrid id="archivesdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Arc_ID" HeaderText="编号"></asp:BoundColumn>
<asp:HyperLinkColumn DataTextField="Arc_Title" DataNavigateUrlField="Arc_HtmlPath" DataNavigateUrlFormatString="HtmlFd/{0}" Target="_blank" HeaderText="标题"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="Arc_Number" HeaderText="文号"></asp:BoundColumn>
<asp:BoundColumn DataField="Arc_PrintingDate" HeaderText="印发日期"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<asp:LinkButton id="btnFirst" runat="server" CommandArgument="fist" CausesValidation="False">首页</asp:LinkButton>
<asp:LinkButton id="btnPrev" runat="server" CommandArgument="prev" CausesValidation="False">上一页</asp:LinkButton>
<asp:LinkButton id="btnNext" runat="server" CommandArgument="next" CausesValidation="False">下一页</asp:LinkButton>
<asp:LinkButton id="btnLast" runat="server" CommandArgument="last" CausesValidation="False">尾页</asp:LinkButton>
<asp:Label id="lblCurrentIndex" runat="server"></asp:Label><asp:Label id="lblPageCount" runat="server"></asp:Label>
转到<asp:TextBox id="txtGoPage" runat="server" Width="30px"></asp:TextBox>页<asp:Button id="btnGo" runat="server" Text="转到" CausesValidation="False"></asp:Button>
</td></tr></table>
</form>
</body>
</html>
