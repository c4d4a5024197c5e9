<%@ Page language="c#" Codebehind="Index.2.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.Index" %>
<%@ Register TagPrefix="uc1" TagName="ExterHeader" Src="ExterHeader.ascx" %>
<%@ Register TagPrefix="uc1" TagName="ExterFooter" Src="ExterFooter.ascx" %>
<html>
<head><title>门户网站</title></head>
<body>
<form id="Form1" method="post" runat="server">
<uc1:ExterHeader id="ExterHeader1" runat="server"></uc1:ExterHeader>
<p>
<asp:HyperLink id="HyperLink1" runat="server" NavigateUrl="ExternalNet/DetailCategory.aspx?categ=NewsReport">最新报道</asp:HyperLink>
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="ExternalNet/DetailCategory.aspx?categ=WirelessMg">无线电管理</asp:HyperLink>
<asp:HyperLink id="HyperLink3" runat="server" NavigateUrl="ExternalNet/DetailCategory.aspx?categ=InfoPut">信息化推进</asp:HyperLink>
<asp:HyperLink id="HyperLink4" runat="server" NavigateUrl="ExternalNet/DetailCategory.aspx?categ=UnionNews">综合新闻</asp:HyperLink>
<asp:HyperLink id="HyperLink5" runat="server" NavigateUrl="ExternalNet/PartyDefault.aspx">党建园地</asp:HyperLink>
<asp:HyperLink id="HyperLink6" runat="server" NavigateUrl="ExternalNet/PolicyLaw.aspx">政策法规</asp:HyperLink>
<asp:HyperLink id="HyperLink7" runat="server" NavigateUrl="ExternalNet/Service.aspx">服务大厅</asp:HyperLink>
<asp:HyperLink id="HyperLink8" runat="server" NavigateUrl="ExternalNet/FirmCategory.aspx?SubCateg=SetDepart">机构设置</asp:HyperLink>
<asp:HyperLink id="HyperLink9" runat="server" NavigateUrl="ExternalNet/Feedback.aspx">意见反馈</asp:HyperLink>
</p>
<table id="headtb" runat="server">
<tr><td><asp:Image id="headimg" runat="server"></asp:Image></td><td></td></tr>
</table>
<table>
<tr>
<td valign="top">综合新闻
<asp:DataGrid id="UnInfo" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ExternalNet/ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid></td>
<td valign="top">教育活动
<asp:DataGrid id="partydg" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ExternalNet/PartyDetails.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid></td>
<td valign="top">无线电管理
<asp:DataGrid id="Wirelessdg" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ExternalNet/ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid></td>
<td valign="top">信息化推进
<asp:DataGrid id="infodg" runat="server" AutoGenerateColumns="False" ShowHeader="False">
<Columns><asp:HyperLinkColumn DataTextField="Out_Title" DataNavigateUrlField="Out_ID" DataNavigateUrlFormatString="ExternalNet/ModulInfo.aspx?id={0}"></asp:HyperLinkColumn></Columns>
</asp:DataGrid></td>
<td valign="top">公告
<asp:DataList id="dgCurrtBullitin" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"Bul_Title") %></ItemTemplate></asp:DataList>
已发布公告
<asp:DataList id="dgPubishBullitin" runat="server"><ItemTemplate><%# DataBinder.Eval(Container.DataItem,"Bul_Title") %></ItemTemplate></asp:DataList>
</td>
</tr>
</table>
<uc1:ExterFooter id="ExterFooter1" runat="server"></uc1:ExterFooter>
</form>
</body>
</html>
