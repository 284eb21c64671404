<%@ Page language="c#" %>
<html>
<head><meta charset="utf-8"><title>购买课程</title></head>
<body>
	<h2>购买课程</h2>
	<p>新学员请先<a href="class_register.aspx">注册</a>，已注册的学员请<a href="class_bookinformation.aspx">选购课程</a>。</p>
</body>
</html>
