<%@ Page language="c#" %>
<html>
<head><meta charset="utf-8"><title>请先登录</title></head>
<body>
	<h2>您还没有登录</h2>
	<p><a href="class_register.aspx">学员注册</a> | <a href="class_denglu.aspx">学员登录</a></p>
</body>
</html>
