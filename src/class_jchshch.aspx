<%@ Page language="c#" Codebehind="Class_JCHShch.aspx.cs" AutoEventWireup="false" Inherits="free.class_jchshch" %>
<%@ Register TagPrefix="uc1" TagName="head" Src="Guanli_head.ascx" %>
<html>
<head><meta charset="utf-8"><title>录入课程</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<uc1:head id="Head1" runat="server"></uc1:head>
	<h2>录入课程</h2>
	<table>
		<tr><td>课程名称：</td><td><asp:TextBox id="mingcheng" runat="server"></asp:TextBox></td></tr>
		<tr><td>专家：</td><td><asp:DropDownList id="zhuanjia" runat="server"></asp:DropDownList></td></tr>
		<tr><td>时长：</td><td><asp:TextBox id="shixian" runat="server"></asp:TextBox></td></tr>
		<tr><td>学费(元)：</td><td><asp:TextBox id="xuefei" runat="server"></asp:TextBox></td></tr>
		<tr><td>介绍：</td><td><asp:TextBox id="jieshao" runat="server" TextMode="MultiLine" Rows="5" Columns="40"></asp:TextBox></td></tr>
		<tr><td colspan="2"><input id="Button1" type="submit" value="提交" runat="server"> <asp:Label id="tishi" runat="server" ForeColor="Red"></asp:Label></td></tr>
	</table>
	<p><asp:Button id="Button4" runat="server" Text="录入课程"></asp:Button> <asp:Button id="Button3" runat="server" Text="录入问题"></asp:Button> <asp:Button id="Button2" runat="server" Text="返回管理"></asp:Button></p>
</form>
</body>
</html>
