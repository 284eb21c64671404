<%@ Page language="c#" Codebehind="class_jchshch2.aspx.cs" AutoEventWireup="false" Inherits="free.class_jchshch2" %>
<%@ Register TagPrefix="uc1" TagName="head" Src="Guanli_head.ascx" %>
<html>
<head><meta charset="utf-8"><title>录入内容</title></head>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
	<uc1:head id="Head1" runat="server"></uc1:head>
	<h2>录入内容</h2>
	<table>
		<tr><td>课程：</td><td><asp:DropDownList id="mingcheng" runat="server"></asp:DropDownList></td></tr>
		<tr><td>问题序号：</td><td><asp:TextBox id="xuhao" runat="server"></asp:TextBox></td></tr>
		<tr><td>内容：</td><td><asp:TextBox id="neirong" runat="server" TextMode="MultiLine" Rows="5" Columns="40"></asp:TextBox></td></tr>
		<tr><td>图片：</td><td><input id="tupian" type="file" runat="server"></td></tr>
		<tr><td colspan="2"><input id="Button4" type="submit" value="提交" runat="server"> <asp:Label id="tishi" runat="server" ForeColor="Red"></asp:Label></td></tr>
	</table>
	<p><asp:Button id="Button1" runat="server" Text="录入问题"></asp:Button> <asp:Button id="luruneirong" runat="server" Text="录入内容"></asp:Button> <asp:Button id="Button2" runat="server" Text="返回管理"></asp:Button></p>
</form>
</body>
</html>
