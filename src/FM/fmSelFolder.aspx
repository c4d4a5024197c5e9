<%@ Page language="c#" Codebehind="fmSelFolder.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.FM.fmSelFolder" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
当前位置：<asp:TextBox id="txtFolderPath" runat="server" ReadOnly="True"></asp:TextBox>
<asp:DataGrid id="dgdFolder" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="folderid" HeaderText="编号"></asp:BoundColumn>
<asp:BoundColumn DataField="fname" HeaderText="文件夹"></asp:BoundColumn>
<asp:BoundColumn DataField="note" HeaderText="说明"></asp:BoundColumn>
<asp:BoundColumn DataField="empid" HeaderText="创建人"></asp:BoundColumn>
<asp:ButtonColumn CommandName="Select" Text="选择"></asp:ButtonColumn>
</Columns>
</asp:DataGrid>
目标文件夹：<asp:TextBox id="txtSelFolder" runat="server" ReadOnly="True"></asp:TextBox>
<asp:ImageButton id="cmdOK" runat="server" AlternateText="确定" OnClick="cmdOK_Click"></asp:ImageButton>
<asp:ImageButton id="cmdCancel" runat="server" AlternateText="取消" OnClick="cmdCancel_Click"></asp:ImageButton>
</form>
</body>
</html>
