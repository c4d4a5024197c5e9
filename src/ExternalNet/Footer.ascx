<%@ Control Language="c#" AutoEventWireup="false" Codebehind="Footer.ascx.cs" Inherits="ralralix.Webs.ExternalNet.Footer" %>
<hr><center>版权所有</center>
