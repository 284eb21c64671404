<%@ Control Language="c#" Codebehind="head.ascx.cs" AutoEventWireup="false" Inherits="free.admin.head" %>
<asp:Image id="Image1" runat="server" AlternateText="网上课堂管理"></asp:Image>
