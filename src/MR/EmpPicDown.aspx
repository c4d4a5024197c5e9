<%@ Page language="c#" Codebehind="EmpPicDown.aspx.cs" AutoEventWireup="true" Inherits="ralralix.Webs.MR.EmpPicDown" %>
