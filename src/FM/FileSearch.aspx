<%@ Page language="c#" Codebehind="FileSearch.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.FM.FileSearch" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<div id="div1" runat="server">
文档名称：<asp:TextBox id="txtFileFolder" runat="server"></asp:TextBox> 关键字：<asp:TextBox id="txtKeyword" runat="server"></asp:TextBox><br>
内容：<asp:TextBox id="txtContent" runat="server"></asp:TextBox> 创建人：<asp:TextBox id="txtOwner" runat="server"></asp:TextBox><br>
<asp:LinkButton id="cmdOption" runat="server" OnClick="cmdOption_Click">高级选项</asp:LinkButton>
<asp:CheckBox id="chkDate" runat="server" Text="按日期" Visible="False" AutoPostBack="True" OnCheckedChanged="chkDate_CheckedChanged"></asp:CheckBox>
<asp:CheckBox id="chkType" runat="server" Text="按类型" Visible="False" AutoPostBack="True" OnCheckedChanged="chkType_CheckedChanged"></asp:CheckBox>
<div id="divDate" runat="server" visible="false">
<asp:DropDownList id="dropDate" runat="server"><asp:ListItem>创建的文件</asp:ListItem><asp:ListItem>修改的文件</asp:ListItem></asp:DropDownList>
<asp:RadioButton id="rdoDay" runat="server" GroupName="date" AutoPostBack="True" OnCheckedChanged="rdoDay_CheckedChanged" Text="最近"></asp:RadioButton><asp:TextBox id="txtDay" runat="server" Width="30px"></asp:TextBox>天
<asp:RadioButton id="rdoMonth" runat="server" GroupName="date" AutoPostBack="True" OnCheckedChanged="rdoMonth_CheckedChanged" Text="最近"></asp:RadioButton><asp:TextBox id="txtMonth" runat="server" Width="30px"></asp:TextBox>月
<asp:RadioButton id="rdoBetween" runat="server" GroupName="date" AutoPostBack="True" OnCheckedChanged="rdoBetween_CheckedChanged" Text="从"></asp:RadioButton><asp:TextBox id="txtMinDate" runat="server"></asp:TextBox>到<asp:TextBox id="txtMaxDate" runat="server"></asp:TextBox>
</div>
<div id="divType" runat="server" visible="false"><asp:DropDownList id="dropType" runat="server"></asp:DropDownList></div>
<asp:ImageButton id="imgSearch" runat="server" AlternateText="搜索" OnClick="imgSearch_Click"></asp:ImageButton>
</div>
<asp:DataGrid id="dgdFolder" runat="server" AutoGenerateColumns="False">
<Columns>
<asp:BoundColumn DataField="name" HeaderText="名称"></asp:BoundColumn>
<asp:BoundColumn DataField="path" HeaderText="位置"></asp:BoundColumn>
<asp:BoundColumn DataField="type" HeaderText="类型"></asp:BoundColumn>
<asp:BoundColumn DataField="empid" HeaderText="创建人"></asp:BoundColumn>
<asp:BoundColumn DataField="Cdate" HeaderText="创建日期"></asp:BoundColumn>
<asp:TemplateColumn><ItemTemplate><a href="fmNewFile.aspx?type=-1&amp;did=<%# DataBinder.Eval(Container.DataItem, "folderid") %>&amp;fid=<%# DataBinder.Eval(Container.DataItem, "hifolderid") %>">打开</a></ItemTemplate></asp:TemplateColumn>
</Columns>
</asp:DataGrid>
</form>
</body>
</html>
