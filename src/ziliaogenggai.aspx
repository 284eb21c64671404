<%@ Page language="c#" Codebehind="ziliaogenggai.aspx.cs" AutoEventWireup="false" Inherits="free.ziliaogenggai" %>
<html>
<head><meta charset="utf-8"><title>修改资料</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2><asp:Label id="name" runat="server"></asp:Label>的资料修改</h2>
	<table>
		<tr><td>用户名</td><td><asp:TextBox id="TextBox1" runat="server" ReadOnly="True"></asp:TextBox></td></tr>
		<tr><td>性别</td><td><asp:RadioButtonList id="RadioButtonList1" runat="server" RepeatDirection="Horizontal"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td></tr>
		<tr><td>身份证号</td><td><asp:TextBox id="TextBox3" runat="server"></asp:TextBox></td></tr>
		<tr><td>出生日期</td><td><asp:TextBox id="TextBox4" runat="server"></asp:TextBox></td></tr>
		<tr><td>城市</td><td><asp:TextBox id="TextBox5" runat="server"></asp:TextBox></td></tr>
		<tr><td>电话</td><td><asp:TextBox id="TextBox6" runat="server"></asp:TextBox></td></tr>
		<tr><td>QQ</td><td><asp:TextBox id="TextBox7" runat="server"></asp:TextBox></td></tr>
		<tr><td>E-mail</td><td><asp:TextBox id="TextBox8" runat="server"></asp:TextBox></td></tr>
		<tr><td>联系地址</td><td><asp:TextBox id="TextBox9" runat="server"></asp:TextBox></td></tr>
		<tr><td colspan="2"><asp:Button id="Button1" runat="server" Text="保存"></asp:Button> <asp:Button id="Button2" runat="server" Text="返回"></asp:Button> <asp:Label id="tishi" runat="server" ForeColor="Red"></asp:Label></td></tr>
	</table>
</form>
</body>
</html>
