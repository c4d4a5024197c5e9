<%@ Page language="c#" Codebehind="ShowBranch.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.FM.ShowBranch" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
机构：<asp:DropDownList id="BranchDropList" runat="server" AutoPostBack="True" DataTextField="BranchName" DataValueField="BranchID" OnSelectedIndexChanged="BranchDropList_SelectedIndexChanged"></asp:DropDownList><br>
<asp:ListBox id="DepartmentDropList" runat="server" Rows="8" DataTextField="DepName" DataValueField="DepID"></asp:ListBox>
<asp:Button id="cmdAdd" runat="server" Text="添加&gt;&gt;" OnClick="cmdAdd_Click"></asp:Button>
<asp:Button id="cmdDel" runat="server" Text="&lt;&lt;删除" OnClick="cmdDel_Click"></asp:Button>
<asp:ListBox id="lstSelBranch" runat="server" Rows="8"></asp:ListBox><br>
<asp:ImageButton id="cmdLast" runat="server" AlternateText="上一步" OnClick="cmdLast_Click"></asp:ImageButton>
<asp:ImageButton id="cmdFinish" runat="server" AlternateText="完成" OnClick="cmdFinish_Click"></asp:ImageButton>
<asp:ImageButton id="cmdCancel" runat="server" AlternateText="取消" OnClick="cmdCancel_Click"></asp:ImageButton>
</form>
</body>
</html>
