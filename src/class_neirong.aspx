<%@ Page language="c#" Codebehind="class_neirong.aspx.cs" AutoEventWireup="false" Inherits="free.class_neirong" %>
<html>
<head><meta charset="utf-8"><title>课程内容</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2><%= Session["shuming"] %></h2>
	<h3><%: Session["wenti"] %></h3>
	<table id="wenti" runat="server" width="100%"></table>
	<p>
	<% if (Session["shge"].ToString() != "") { %><a href="class_neirong.aspx?jiaocheng_id=<%= Server.UrlEncode(Request.Params["jiaocheng_id"]) %>&amp;wenti_id=<%= Session["shge"] %>">上一节：<%: Session["proer"] %></a><% } %>&nbsp;
	<% if (Session["xiage"].ToString() != "") { %><a href="class_neirong.aspx?jiaocheng_id=<%= Server.UrlEncode(Request.Params["jiaocheng_id"]) %>&amp;wenti_id=<%= Session["xiage"] %>">下一节：<%: Session["next"] %></a><% } %>
	</p>
	<p><a href="class_wenti.aspx?jiaocheng_id=<%= Server.UrlEncode(Request.Params["jiaocheng_id"]) %>">返回目录</a></p>
</form>
</body>
</html>
