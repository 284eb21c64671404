<%@ Page language="c#" %>
<%@ Register TagPrefix="uc1" TagName="head" Src="Guanli_head.ascx" %>
<html>
<head><meta charset="utf-8"><title>网上课堂管理</title></head>
<body>
	<uc1:head id="Head1" runat="server"></uc1:head>
	<h2>网上课堂管理</h2>
	<p><a href="class_zhuanjia.aspx">专家注册</a> | <a href="class_jchshch.aspx">录入课程</a> | <a href="class_jchshch1.aspx">录入问题</a> | <a href="class_jchshch2.aspx">录入内容</a></p>
</body>
</html>
