<%@ Control Language="c#" AutoEventWireup="false" Codebehind="AccessoryModule.ascx.cs" Inherits="ralralix.Webs.Msg.module.AccessoryModule" %>
附件：<input type="file" id="fileAccessory" runat="server"> <asp:Button id="btnUpload" runat="server" Text="上传" CausesValidation="False"></asp:Button>
<asp:Label id="lblAccessory" runat="server"></asp:Label>
