<%@ Page language="c#" Codebehind="Class_ChakanZiliao.aspx.cs" AutoEventWireup="false" Inherits="free.class_chakanziliao" %>
<html>
<head><meta charset="utf-8"><title>我的资料</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2><asp:Label id="name" runat="server"></asp:Label>的资料</h2>
	<table border="1" cellspacing="0" cellpadding="2">
		<tr><td>用户名</td><td><asp:Label id="Label1" runat="server"></asp:Label></td></tr>
		<tr><td>性别</td><td><asp:Label id="Label2" runat="server"></asp:Label></td></tr>
		<tr><td>身份证号</td><td><asp:Label id="Label3" runat="server"></asp:Label></td></tr>
		<tr><td>出生日期</td><td><asp:Label id="Label4" runat="server"></asp:Label></td></tr>
		<tr><td>城市</td><td><asp:Label id="Label5" runat="server"></asp:Label></td></tr>
		<tr><td>电话</td><td><asp:Label id="Label6" runat="server"></asp:Label></td></tr>
		<tr><td>QQ</td><td><asp:Label id="Label7" runat="server"></asp:Label></td></tr>
		<tr><td>E-mail</td><td><asp:Label id="Label8" runat="server"></asp:Label></td></tr>
		<tr><td>联系地址</td><td><asp:Label id="Label9" runat="server"></asp:Label></td></tr>
	</table>
	<p><a href="class_study.aspx">返回我的课程</a></p>
</form>
</body>
</html>
