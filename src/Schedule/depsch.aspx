<%@ Page language="c#" Codebehind="depsch.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.Schedule.DepSch" %>
<html>
<body>
<form id="Form1" method="post" runat="server">
<asp:HyperLink id="lnkByWeek" runat="server" NavigateUrl="depsch.aspx">按周查看</asp:HyperLink>
<asp:HyperLink id="lnkByDay" runat="server" NavigateUrl="SchAddUp.aspx?reurl=depsch.aspx">新建日程</asp:HyperLink><br>
机构：<asp:DropDownList id="dropBranch" runat="server" AutoPostBack="True" DataTextField="BranchName" DataValueField="BranchID" OnSelectedIndexChanged="dropBranch_SelectedIndexChanged"></asp:DropDownList>
部门：<asp:DropDownList id="dropDep" runat="server" DataTextField="DepName" DataValueField="DepID"></asp:DropDownList>
姓名：<asp:TextBox id="txtName" runat="server"></asp:TextBox><br>
<asp:TextBox id="txtYear" runat="server" Width="50px"></asp:TextBox>年
<asp:RequiredFieldValidator id="RequiredValidator_Year" runat="server" ControlToValidate="txtYear" ErrorMessage="年份不能为空"></asp:RequiredFieldValidator>
<asp:RangeValidator id="RangeValidator_Year" runat="server" ControlToValidate="txtYear" Type="Integer" MinimumValue="1900" MaximumValue="2100" ErrorMessage="年份不正确"></asp:RangeValidator>
<asp:DropDownList id="dropMonth" runat="server" AutoPostBack="True" OnSelectedIndexChanged="dropMonth_SelectedIndexChanged"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem></asp:DropDownList>月
<asp:DropDownList id="dropDay" runat="server" AutoPostBack="True" OnSelectedIndexChanged="dropDay_SelectedIndexChanged"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>6</asp:ListItem><asp:ListItem>7</asp:ListItem><asp:ListItem>8</asp:ListItem><asp:ListItem>9</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>11</asp:ListItem><asp:ListItem>12</asp:ListItem><asp:ListItem>13</asp:ListItem><asp:ListItem>14</asp:ListItem><asp:ListItem>15</asp:ListItem><asp:ListItem>16</asp:ListItem><asp:ListItem>17</asp:ListItem><asp:ListItem>18</asp:ListItem><asp:ListItem>19</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>21</asp:ListItem><asp:ListItem>22</asp:ListItem><asp:ListItem>23</asp:ListItem><asp:ListItem>24</asp:ListItem><asp:ListItem>25</asp:ListItem><asp:ListItem>26</asp:ListItem><asp:ListItem>27</asp:ListItem><asp:ListItem>28</asp:ListItem><asp:ListItem>29</asp:ListItem><asp:ListItem>30</asp:ListItem><asp:ListItem>31</asp:ListItem></asp:DropDownList>日
<asp:ImageButton id="cmdQuery" runat="server" AlternateText="查询" OnClick="cmdQuery_Click"></asp:ImageButton>
<asp:Label id="lblErr" runat="server" ForeColor="Red"></asp:Label><br>
<asp:LinkButton id="cmdLastDay" runat="server" OnClick="cmdLastDay_Click" CausesValidation="False">上一周</asp:LinkButton>
<asp:Label id="lblHeader" runat="server"></asp:Label>
<asp:LinkButton id="cmdNextDay" runat="server" OnClick="cmdNextDay_Click" CausesValidation="False">下一周</asp:LinkButton>
<asp:DataGrid id="dgdData" runat="server" AutoGenerateColumns="False" AllowPaging="True" PageSize="10">
<Columns>
<asp:BoundColumn DataField="name" HeaderText="姓名"></asp:BoundColumn>
<asp:BoundColumn DataField="w0" HeaderText="星期日"></asp:BoundColumn>
<asp:BoundColumn DataField="w1" HeaderText="星期一"></asp:BoundColumn>
<asp:BoundColumn DataField="w2" HeaderText="星期二"></asp:BoundColumn>
<asp:BoundColumn DataField="w3" HeaderText="星期三"></asp:BoundColumn>
<asp:BoundColumn DataField="w4" HeaderText="星期四"></asp:BoundColumn>
<asp:BoundColumn DataField="w5" HeaderText="星期五"></asp:BoundColumn>
<asp:BoundColumn DataField="w6" HeaderText="星期六"></asp:BoundColumn>
</Columns>
</asp:DataGrid>
<asp:ValidationSummary id="ValidationSummary1" runat="server"></asp:ValidationSummary>
</form>
</body>
</html>
