<%@ Page language="c#" Codebehind="CreateBaseInfo.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.ArchivesMg.CreateBaseInfo" ValidateRequest="false" %>
<%@ Register TagPrefix="ftb" Namespace="FreeTextBoxControls" Assembly="WebControls" %>
<%@ Register TagPrefix="cal" Namespace="AspWebControl" Assembly="WebControls" %>
<html>
<head>
<script language="javascript">
function ChangeBranch(){var d=document.getElementById('loc_now');d.length=0;
for(var i=0;i<depCount;i++)if(depList[i].branch==document.getElementById('nowprovince').value)d.options.add(new Option(depList[i].name,depList[i].id));ChangeDep();}
function ChangeDep(){var p=document.getElementById('Person');p.length=0;
for(var i=0;i<empCount;i++)if(empList[i].dep==document.getElementById('loc_now').value)p.options.add(new Option(empList[i].name,empList[i].name));}
function Pick(page,id){window.open(page+'?selected='+encodeURIComponent(document.getElementById(id).value)+'&id='+id+'&formname=Form1&postBack=false','','width=360,height=400');return false;}
function SetDepart(form,id,value,postBack){var e=document.getElementById(id);if(e.tagName=='SELECT')e.options.add(new Option(value,value));e.value=value;if(postBack)document.forms[form].submit();}
function Fill(){var p=document.getElementById('Person'),s=p.value,d='';
for(var i=0;i<empCount;i++)if(empList[i].name==s)d=empList[i].dep;
for(var i=0;i<depCount;i++)if(depList[i].id==d)document.getElementById('nowprovince').value=depList[i].branch;
ChangeBranch();if(d){document.getElementById('loc_now').value=d;ChangeDep();}
if(s&&p.value!=s)p.options.add(new Option(s,s));if(s)p.value=s;}
var SetIndexCategory=SetDepart,SetIndexCategory3=SetDepart;
</script>
</head>
<body onload="Fill()">
<form id="Form1" method="post" runat="server">
标题：<asp:TextBox id="Title" runat="server" Width="400px"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Title" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
文头：<asp:TextBox id="tbxHeadLine" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="tbxHeadLine" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
文号：甲文<asp:DropDownList id="numberDepart" runat="server"><asp:ListItem>办</asp:ListItem><asp:ListItem>人</asp:ListItem><asp:ListItem>财</asp:ListItem></asp:DropDownList>
[<asp:DropDownList id="numberYear" runat="server"></asp:DropDownList>]<asp:TextBox id="numberNO" runat="server" Width="40px"></asp:TextBox>号<asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="numberNO" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
密级：<asp:DropDownList id="SecretGrade" runat="server"><asp:ListItem>无</asp:ListItem><asp:ListItem>秘密</asp:ListItem><asp:ListItem>机密</asp:ListItem><asp:ListItem>绝密</asp:ListItem></asp:DropDownList>
保密期限：<cal:Calendar id="SecretDate" runat="server"></cal:Calendar>
紧急程度：<asp:DropDownList id="InstancyDegree" runat="server"><asp:ListItem>无</asp:ListItem><asp:ListItem>急件</asp:ListItem><asp:ListItem>特急</asp:ListItem></asp:DropDownList><br>
主办机关：<asp:TextBox id="Department" runat="server"></asp:TextBox><a href="#" onclick="return Pick('ShowDepart.aspx','Department')">选择</a><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="Department" ErrorMessage="不能为空"></asp:RequiredFieldValidator>
会办机关：<asp:TextBox id="Supervise" runat="server"></asp:TextBox><a href="#" onclick="return Pick('ShowDepart.aspx','Supervise')">选择</a><asp:RequiredFieldValidator id="RequiredFieldValidator5" runat="server" ControlToValidate="Supervise" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
主送：<asp:TextBox id="Main" runat="server"></asp:TextBox><a href="#" onclick="return Pick('ShowDepart.aspx','Main')">选择</a><asp:RequiredFieldValidator id="RequiredFieldValidator6" runat="server" ControlToValidate="Main" ErrorMessage="不能为空"></asp:RequiredFieldValidator>
抄送：<asp:TextBox id="Sub" runat="server"></asp:TextBox><a href="#" onclick="return Pick('ShowDepart.aspx','Sub')">选择</a><asp:RequiredFieldValidator id="RequiredFieldValidator7" runat="server" ControlToValidate="Sub" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
印发机关：<asp:TextBox id="Printing" runat="server"></asp:TextBox><a href="#" onclick="return Pick('ShowDepart.aspx','Printing')">选择</a><asp:RequiredFieldValidator id="RequiredFieldValidator8" runat="server" ControlToValidate="Printing" ErrorMessage="不能为空"></asp:RequiredFieldValidator>
印发日期：<cal:Calendar id="PrintingDate" runat="server"></cal:Calendar><br>
主题词：<asp:DropDownList id="droplst1" runat="server"></asp:DropDownList><a href="#" onclick="return Pick('MaintenanceCategory.aspx','droplst1')">选择</a>
<asp:DropDownList id="droplst2" runat="server"></asp:DropDownList><a href="#" onclick="return Pick('ShowDepart.aspx','droplst2')">选择</a>
<asp:DropDownList id="droplst3" runat="server"></asp:DropDownList><a href="#" onclick="return Pick('MaintenanceCategory.aspx','droplst3')">选择</a><br>
拟稿人：<asp:TextBox id="DraftPerson" runat="server"></asp:TextBox><asp:RequiredFieldValidator id="RequiredFieldValidator9" runat="server" ControlToValidate="DraftPerson" ErrorMessage="不能为空"></asp:RequiredFieldValidator>
签发人：<select id="nowprovince" runat="server" onchange="ChangeBranch()"></select>
<select id="loc_now" runat="server" onchange="ChangeDep()"></select><asp:RequiredFieldValidator id="RequiredFieldValidator10" runat="server" ControlToValidate="loc_now" ErrorMessage="不能为空"></asp:RequiredFieldValidator>
<select id="Person" runat="server"></select><asp:RequiredFieldValidator id="RequiredFieldValidator11" runat="server" ControlToValidate="Person" ErrorMessage="不能为空"></asp:RequiredFieldValidator><br>
正文：<br><ftb:FreeTextBox id="Content" runat="server"></ftb:FreeTextBox><br>
附件说明：<br><ftb:FreeTextBox id="AccessoryDesign" runat="server"></ftb:FreeTextBox><br>
<asp:TextBox id="sign" runat="server" Visible="False"></asp:TextBox>
<asp:Button id="Create" runat="server" Text="保存"></asp:Button>
<asp:Button id="Update" runat="server" Text="修改"></asp:Button>
</form>
</body>
</html>
