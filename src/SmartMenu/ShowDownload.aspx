<%@ Page language="c#" Codebehind="ShowDownload.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.SmartMenu.ShowDownload" %>
<html>
<head><title>下载中心</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:HyperLink id="HyperLink2" runat="server" NavigateUrl="DownloadCenter.aspx">上传文件</asp:HyperLink>
文件类型：<asp:DropDownList id="Category" runat="server" AutoPostBack="True"></asp:DropDownList>
<asp:DataGrid id="downdg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Dow_ID" HeaderText="编号"></asp:BoundColumn>
<asp:HyperLinkColumn DataTextField="Dow_Name" DataNavigateUrlField="Dow_ID" DataNavigateUrlFormatString="DetailDownload.aspx?id={0}" HeaderText="名称"></asp:HyperLinkColumn>
<asp:TemplateColumn HeaderText="上传人"><ItemTemplate><%# GetEmpName(DataBinder.Eval(Container.DataItem,"Dow_Person")) %></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="Dow_Date" HeaderText="日期" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:HyperLinkColumn Text="下载" DataNavigateUrlField="Dow_FileName" DataNavigateUrlFormatString="Download.aspx?file={0}"></asp:HyperLinkColumn>
<asp:TemplateColumn><ItemTemplate><asp:LinkButton id="LinkButton1" runat="server" CommandName="Delete" CausesValidation="False">删除</asp:LinkButton></ItemTemplate></asp:TemplateColumn>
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
