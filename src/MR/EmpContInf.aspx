<%@ Page language="c#" Codebehind="EmpContInf.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpContInf" %>
<html>
<head><title>劳动合同</title></head>
<body>
<asp:HyperLink id="lnkBase" runat="server">基本信息</asp:HyperLink> <asp:HyperLink id="lnkAddCont" runat="server">添加合同</asp:HyperLink>
<asp:DataGrid id="dgdCont" runat="server" DataSource="<%# ConTB %>" AutoGenerateColumns="False">
<Columns>
<asp:TemplateColumn HeaderText="合同类型"><ItemTemplate><a href="EmpCont.aspx?ConID=<%# DataBinder.Eval(Container.DataItem, "conid") %>"><%# Server.HtmlEncode(DataBinder.Eval(Container.DataItem, "catetory").ToString()) %></a></ItemTemplate></asp:TemplateColumn>
<asp:BoundColumn DataField="fdate" HeaderText="开始日期" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:BoundColumn DataField="tdate" HeaderText="结束日期" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:BoundColumn DataField="status" HeaderText="状态"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
</body>
</html>
