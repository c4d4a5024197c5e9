<%@ Control Language="c#" AutoEventWireup="false" Codebehind="ResiveModule.ascx.cs" Inherits="ralralix.Webs.Msg.module.ResiveModule" %>
收件人：<asp:ListBox id="lstSend" runat="server" SelectionMode="Multiple" Rows="4"></asp:ListBox>
密送：<asp:ListBox id="lstSecret" runat="server" SelectionMode="Multiple" Rows="4"></asp:ListBox>
