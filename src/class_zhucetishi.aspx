<%@ Page language="c#" %>
<html>
<head><meta charset="utf-8"><title>注册成功</title></head>
<body>
	<h2>注册成功</h2>
	<p><a href="class_bookinformation.aspx">选购课程</a></p>
</body>
</html>
