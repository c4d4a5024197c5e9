<%@ Page language="c#" Codebehind="EmpMr34.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpMr34" %>
<html>
<head><title>工作履历</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:ImageButton id="cmdMr3" runat="server" AlternateText="基本信息" OnClick="cmdMr3_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMR31" runat="server" AlternateText="个人信息" OnClick="cmdMR31_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr32" runat="server" AlternateText="福利信息" OnClick="cmdMr32_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr33" runat="server" AlternateText="学历信息" OnClick="cmdMr33_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr34" runat="server" AlternateText="工作履历" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr35" runat="server" AlternateText="档案信息" OnClick="cmdMr35_Click" CausesValidation="False"></asp:ImageButton> <asp:ImageButton id="cmdMr36" runat="server" AlternateText="劳动合同" OnClick="cmdMr36_Click" CausesValidation="False"></asp:ImageButton><br>
<a href="EmpVita.aspx?empid=<%= EmpID %>">添加履历</a>
<asp:DataGrid id="dgdData" runat="server" DataSource="<%# VisaTB %>" DataKeyField="VisaID" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="FDate" HeaderText="开始" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:BoundColumn DataField="TDate" HeaderText="结束" DataFormatString="{0:d}"></asp:BoundColumn>
<asp:HyperLinkColumn DataTextField="Company" DataNavigateUrlField="VisaID" DataNavigateUrlFormatString="EmpVita.aspx?visaID={0}" HeaderText="单位"></asp:HyperLinkColumn>
<asp:BoundColumn DataField="DepName" HeaderText="部门"></asp:BoundColumn>
<asp:BoundColumn DataField="Position" HeaderText="职务"></asp:BoundColumn>
<asp:TemplateColumn><ItemTemplate><asp:ImageButton id="Imagebutton2" runat="server" CommandName="Delete" AlternateText="删除"></asp:ImageButton></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
<asp:ImageButton id="cmdExit" runat="server" AlternateText="退出" OnClick="cmdExit_Click" CausesValidation="False"></asp:ImageButton>
<asp:Label id="lblEmpID" runat="server" Visible="False"></asp:Label><asp:Label id="lblErr" runat="server" ForeColor="Red"></asp:Label>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
