<%@ Page language="c#" Codebehind="class_jchshch1.aspx.cs" AutoEventWireup="false" Inherits="free.class_jchshch1" %>
<%@ Register TagPrefix="uc1" TagName="head" Src="Guanli_head.ascx" %>
<html>
<head><meta charset="utf-8"><title>录入问题</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:head id="Head1" runat="server"></uc1:head>
	<h2>录入问题</h2>
	<table>
		<tr><td>课程：</td><td><asp:DropDownList id="mingcheng" runat="server"></asp:DropDownList></td></tr>
		<tr><td>序号：</td><td><input id="xuhao" type="text" runat="server"></td></tr>
		<tr><td>问题：</td><td><textarea id="neirong" rows="3" cols="40" runat="server"></textarea></td></tr>
		<tr><td colspan="2"><input id="Button2" type="submit" value="提交" runat="server"> <asp:Label id="tishi" runat="server" ForeColor="Red"></asp:Label></td></tr>
	</table>
	<p><asp:Button id="Button1" runat="server" Text="录入课程"></asp:Button> <asp:Button id="Button4" runat="server" Text="录入内容"></asp:Button> <asp:Button id="Button3" runat="server" Text="返回管理"></asp:Button></p>
</form>
</body>
</html>
