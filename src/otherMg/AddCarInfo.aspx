<%@ Page language="c#" Codebehind="AddCarInfo.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.otherMg.AddCarInfo" %>
<html>
<head><title>添加车辆</title></head>
<body>
<form id="Form1" method="post" runat="server">
<asp:Panel id="Panel1" runat="server">
<asp:Label id="lblCatg" runat="server">添加车辆</asp:Label><br>
<asp:Label id="Label1" runat="server">机构：</asp:Label>
<asp:DropDownList id="dropBranch" runat="server" AutoPostBack="True" DataSource="<%# BraTB %>" DataTextField="BranchName" DataValueField="BranchID"></asp:DropDownList>
<asp:Label id="Label2" runat="server">部门：</asp:Label>
<asp:DropDownList id="dropDep" runat="server" AutoPostBack="True" DataSource="<%# DepTB %>" DataTextField="DepName" DataValueField="DepID"></asp:DropDownList>
<asp:Label id="Label3" runat="server">人员：</asp:Label>
<asp:DropDownList id="dropEmp" runat="server" DataSource="<%# EmpTB %>" DataTextField="EmpName" DataValueField="EmpID"></asp:DropDownList><br>
<asp:Label id="Label4" runat="server">厂商：</asp:Label><asp:TextBox id="Manufacturer" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Manufacturer" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
<asp:Label id="Label5" runat="server">车牌号：</asp:Label><asp:TextBox id="CarNum" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="CarNum" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
<asp:Label id="Label6" runat="server">购买日期：</asp:Label><asp:TextBox id="BuyDate" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="BuyDate" ErrorMessage="不能为空"></asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator1" runat="server" ControlToValidate="BuyDate" Type="Date" MinimumValue="1900-1-1" MaximumValue="2100-12-31" ErrorMessage="日期格式：2006-1-31"></asp:RangeValidator><br>
<asp:Label id="Label7" runat="server">领用日期：</asp:Label><asp:TextBox id="EmpGetDate" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="EmpGetDate" ErrorMessage="不能为空"></asp:RequiredFieldValidator><asp:RangeValidator id="RangeValidator2" runat="server" ControlToValidate="EmpGetDate" Type="Date" MinimumValue="1900-1-1" MaximumValue="2100-12-31" ErrorMessage="日期格式：2006-1-31"></asp:RangeValidator><br>
<asp:Button id="btnOK" runat="server" Text="添加"></asp:Button>
<asp:Button id="btnUpdate" runat="server" Text="修改" Visible="False"></asp:Button>
</asp:Panel>
</form>
</body>
</html>
