<%@ Control Language="c#" AutoEventWireup="true" Codebehind="information.ascx.cs" Inherits="ralralix.Webs.usercontrol.information" %>
