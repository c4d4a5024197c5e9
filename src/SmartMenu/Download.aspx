<%@ Page language="c#" Codebehind="Download.aspx.cs" AutoEventWireup="false" Inherits="ralralix.Webs.SmartMenu.Download" %>
