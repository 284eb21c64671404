<%@ Page language="c#" Codebehind="class_zhuanjia.aspx.cs" AutoEventWireup="false" Inherits="free.class_zhuanjia" %>
<%@ Register TagPrefix="uc1" TagName="head" Src="Guanli_head.ascx" %>
<html>
<head><meta charset="utf-8"><title>专家注册</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:head id="Head1" runat="server"></uc1:head>
	<h2>专家注册</h2>
	<table>
		<tr><td>姓名：</td><td><asp:TextBox id="xingming" runat="server"></asp:TextBox></td></tr>
		<tr><td>性别：</td><td><asp:RadioButtonList id="xingbie" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td></tr>
		<tr><td>职称：</td><td><asp:DropDownList id="zhicheng" runat="server"><asp:ListItem>教授</asp:ListItem><asp:ListItem>副教授</asp:ListItem><asp:ListItem>讲师</asp:ListItem></asp:DropDownList></td></tr>
		<tr><td>学历：</td><td><asp:DropDownList id="xueli" runat="server"><asp:ListItem>博士</asp:ListItem><asp:ListItem>硕士</asp:ListItem><asp:ListItem>本科</asp:ListItem></asp:DropDownList></td></tr>
		<tr><td>E-mail：</td><td><asp:TextBox id="email" runat="server"></asp:TextBox></td></tr>
		<tr><td>简历：</td><td><asp:TextBox id="jianli" runat="server" TextMode="MultiLine" Rows="5" Columns="40"></asp:TextBox></td></tr>
		<tr><td colspan="2"><input id="Submit1" type="submit" value="注册" runat="server"> <asp:Button id="Button1" runat="server" Text="重填"></asp:Button> <asp:Label id="tishi" runat="server" ForeColor="Red"></asp:Label></td></tr>
	</table>
	<p><a href="class_guanli.aspx">返回管理</a></p>
</form>
</body>
</html>
