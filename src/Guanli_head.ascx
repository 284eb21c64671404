<%@ Control Language="c#" Codebehind="Guanli_head.ascx.cs" AutoEventWireup="false" Inherits="free.class_guanlihead" %>
<asp:Image id="Image1" runat="server" AlternateText="网上课堂管理"></asp:Image>
