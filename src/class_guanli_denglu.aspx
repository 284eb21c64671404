<%@ Page language="c#" Codebehind="MibeRo/class_guanli_denglu.aspx.cs" AutoEventWireup="false" Inherits="MibeRo.class_guanli_denglu" %>
<html>
<head><meta charset="utf-8"><title>管理登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<asp:Image id="Image1" runat="server" AlternateText="网上课堂"></asp:Image>
	<h2>管理登录</h2>
	<table>
		<tr><td>用户名：</td><td><input id="yonghuming" type="text" runat="server"></td></tr>
		<tr><td>密码：</td><td><input id="yonghumima" type="password" runat="server"></td></tr>
		<tr><td colspan="2"><input id="queding" type="submit" value="确定" runat="server"> <input id="qingkong" type="reset" value="清空" runat="server"> <asp:Label id="cuowu" runat="server" ForeColor="Red"></asp:Label></td></tr>
	</table>
</form>
</body>
</html>
