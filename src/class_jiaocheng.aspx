<%@ Page language="c#" Codebehind="class_jiaocheng.aspx.cs" AutoEventWireup="false" Inherits="free.class_jiaocheng" %>
<html>
<head><meta charset="utf-8"><title>教程概要</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2><%= Session["shuming"] %></h2>
	<p><%= Session["jieshao"] %></p>
	<p><a href="class_chengxu.aspx">返回教程列表</a></p>
</form>
</body>
</html>
