<%@ Page language="c#" Codebehind="class_zhuanjiaziliao.aspx.cs" AutoEventWireup="false" Inherits="free.class_zhuanjiaziliao" %>
<html>
<head><meta charset="utf-8"><title>专家资料</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2>专家资料</h2>
	<table border="1" cellspacing="0" cellpadding="2">
		<tr><td>姓名</td><td><%= Session["xingming"] %></td></tr>
		<tr><td>性别</td><td><%= Session["xingbie"] %></td></tr>
		<tr><td>职称</td><td><%= Session["zhicheng"] %></td></tr>
		<tr><td>学历</td><td><%= Session["xueli"] %></td></tr>
		<tr><td>E-mail</td><td><%= Session["email"] %></td></tr>
		<tr><td>简历</td><td><%= Session["jianli"] %></td></tr>
	</table>
	<p><a href="class_chengxu.aspx">返回教程列表</a></p>
</form>
</body>
</html>
