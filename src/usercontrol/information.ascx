<%@ Control Language="c#" AutoEventWireup="true" Codebehind="information.aspx.cs" Inherits="ralralix.Webs.usercontrol.information" %>
