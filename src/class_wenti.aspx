<%@ Page language="c#" Codebehind="class_wenti.cs" AutoEventWireup="false" Inherits="free.class_wenti" %>
<html>
<head><meta charset="utf-8"><title>课程目录</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2><%= Session["shuming"] %></h2>
	<table id="jiaocheng" runat="server" border="1" cellspacing="0" cellpadding="2">
		<tr><td>序号</td><td>问题</td></tr>
	</table>
	<p><a href="class_chengxu.aspx">返回教程列表</a></p>
</form>
</body>
</html>
