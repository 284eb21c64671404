<%@ Control Language="c#" Codebehind="class_kuaisudenglu.ascx.cs" AutoEventWireup="false" Inherits="free.class_kuaisudenglu" %>
<table>
	<tr><td>用户名：</td><td><asp:TextBox id="xingming" runat="server" Width="100px"></asp:TextBox></td></tr>
	<tr><td>密&nbsp;&nbsp;码：</td><td><asp:TextBox id="mima" runat="server" Width="100px" TextMode="Password"></asp:TextBox></td></tr>
	<tr><td colspan="2" align="center"><asp:Button id="denglu" runat="server" Text="登录"></asp:Button></td></tr>
</table>
