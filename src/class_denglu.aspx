<%@ Page language="c#" Codebehind="Class_denglu.aspx.cs" AutoEventWireup="false" Inherits="free.class_denglu" %>
<html>
<head><meta charset="utf-8"><title>学员登录</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2>学员登录</h2>
	<table>
		<tr><td>用户名：</td><td><asp:TextBox id="xingming" runat="server"></asp:TextBox></td></tr>
		<tr><td>密码：</td><td><asp:TextBox id="mima" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="登录"></asp:Button> <asp:Literal id="tishi" runat="server"></asp:Literal></td></tr>
	</table>
	<p><a href="class_register.aspx">学员注册</a> | <a href="class_chengxu.aspx">返回教程列表</a></p>
</form>
</body>
</html>
