<%@ Page language="c#" Codebehind="LawCategoryMg.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.LawConsultation.LawCategoryMg" %>
<%@ Register TagPrefix="ftb" Namespace="FreeTextBoxControls" Assembly="WebControls" %>
<%@ Register TagPrefix="cal" Namespace="AspWebControl" Assembly="WebControls" %>
<html>
<head><title>法律类型</title></head>
<body>
<form id="Form1" method="post" runat="server">
编号：<asp:TextBox id="Number" runat="server" Width="60px"></asp:TextBox> 名称：<asp:TextBox id="Name" runat="server"></asp:TextBox>
<asp:RadioButtonList id="Avalible" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow"><asp:ListItem Selected="True">有效类型</asp:ListItem><asp:ListItem>无效类型</asp:ListItem></asp:RadioButtonList>
<asp:Button id="Create" runat="server" Text="添加"></asp:Button>
<cal:Calendar id="Law_PubDate" runat="server" Visible="False"></cal:Calendar>
<asp:DataGrid id="LawCategorydg" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10" PagerStyle-Visible="False">
<Columns>
<asp:BoundColumn DataField="Cat_ID" HeaderText="编号" ReadOnly="True"></asp:BoundColumn>
<asp:BoundColumn DataField="Cat_Number" HeaderText="类型编号"></asp:BoundColumn>
<asp:BoundColumn DataField="Cat_Name" HeaderText="类型名称"></asp:BoundColumn>
<asp:TemplateColumn HeaderText="是否有效"><ItemTemplate><%# CheckAvalible(DataBinder.Eval(Container.DataItem,"Cat_Avalible")) %></ItemTemplate>
<EditItemTemplate>
<asp:RadioButtonList id="rdoAvalible" runat="server" RepeatDirection="Horizontal" RepeatLayout="Flow" SelectedValue='<%# SelectAvalible(DataBinder.Eval(Container.DataItem,"Cat_Avalible")).ToString() %>'><asp:ListItem Value="True">有效</asp:ListItem><asp:ListItem Value="False">无效</asp:ListItem></asp:RadioButtonList></EditItemTemplate></asp:TemplateColumn>
<asp:EditCommandColumn EditText="编辑" UpdateText="更新" CancelText="取消" ButtonType="LinkButton"></asp:EditCommandColumn>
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
