<%@ Page language="c#" Codebehind="class_study.aspx.cs" AutoEventWireup="false" Inherits="free.class_study" %>
<html>
<head><meta charset="utf-8"><title>我的课程</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2>欢迎您，<asp:Label id="name" runat="server"></asp:Label></h2>
	<p><a href="class_chakanziliao.aspx">查看资料</a> | <a href="ziliaogenggai.aspx">修改资料</a> | <a href="class_mimagenggai.aspx">修改密码</a> | <a href="class_bookinformation.aspx">选购课程</a></p>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" CellPadding="2">
		<Columns>
			<asp:BoundColumn DataField="id" HeaderText="编号"></asp:BoundColumn>
			<asp:HyperLinkColumn DataTextField="shuming" DataNavigateUrlField="id" DataNavigateUrlFormatString="class_wenti.aspx?jiaocheng_id={0}" HeaderText="课程名称"></asp:HyperLinkColumn>
			<asp:BoundColumn DataField="xuefei" HeaderText="学费(元)"></asp:BoundColumn>
		</Columns>
	</asp:DataGrid>
</form>
</body>
</html>
