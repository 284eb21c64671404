<%@ Page language="c#" Codebehind="Class_chengxu.aspx.cs" AutoEventWireup="false" Inherits="free.webclass" %>
<%@ Register TagPrefix="uc1" TagName="kuaisudenglu" Src="class_kuaisudenglu.ascx" %>
<html>
<head><meta charset="utf-8"><title>网上课堂</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2>网上课堂 - 教程列表</h2>
	<p><a href="class_register.aspx">学员注册</a> | <a href="class_denglu.aspx">学员登录</a></p>
	<uc1:kuaisudenglu id="Kuaisudenglu1" runat="server"></uc1:kuaisudenglu>
	<table id="jiaocheng" runat="server" border="1" cellspacing="0" cellpadding="2">
		<tr><td>教程名称</td><td>专家</td><td>试学</td><td>时长</td><td>学费(元)</td><td>购买</td></tr>
	</table>
</form>
</body>
</html>
