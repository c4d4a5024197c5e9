<%@ Control Language="c#" AutoEventWireup="true" Codebehind="database.ascx.cs" Inherits="ralralix.Webs.usercontrol.database" %>
