<%@ Page language="c#" Codebehind="class_mimagenggai.aspx.cs" AutoEventWireup="false" Inherits="free.class_mimagenggai" %>
<html>
<head><meta charset="utf-8"><title>修改密码</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2><asp:Label id="name" runat="server"></asp:Label>的密码修改</h2>
	<table>
		<tr><td>旧密码</td><td><asp:TextBox id="TextBox1" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td>新密码</td><td><asp:TextBox id="TextBox2" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td>确认新密码</td><td><asp:TextBox id="TextBox3" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="修改"></asp:Button> <asp:Button id="Button2" runat="server" Text="返回"></asp:Button> <asp:Label id="tishi" runat="server" ForeColor="Red"></asp:Label></td></tr>
	</table>
</form>
</body>
</html>
