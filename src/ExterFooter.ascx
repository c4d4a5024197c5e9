<%@ Control Language="c#" AutoEventWireup="false" Codebehind="ExterFooter.ascx.cs" Inherits="ralralix.Webs.ExterFooter" %>
<hr><center>版权所有</center>
