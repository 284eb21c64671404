<%@ Page language="c#" Codebehind="Class_BookInformation.aspx.cs" AutoEventWireup="false" Inherits="free.class_bookinformation" %>
<html>
<head><meta charset="utf-8"><title>选购课程</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2>选购课程</h2>
	<asp:DataGrid id="DataGrid1" runat="server" AutoGenerateColumns="False" CellPadding="2">
		<Columns>
			<asp:BoundColumn DataField="shuming" HeaderText="课程名称"></asp:BoundColumn>
			<asp:BoundColumn DataField="id" HeaderText="编号"></asp:BoundColumn>
			<asp:BoundColumn DataField="zhuanjia_xingming" HeaderText="专家"></asp:BoundColumn>
			<asp:BoundColumn DataField="shichang" HeaderText="时长"></asp:BoundColumn>
			<asp:BoundColumn DataField="xuefei" HeaderText="学费(元)"></asp:BoundColumn>
			<asp:TemplateColumn HeaderText="选择"><ItemTemplate><asp:CheckBox id="CheckBook" runat="server"></asp:CheckBox></ItemTemplate></asp:TemplateColumn>
		</Columns>
	</asp:DataGrid>
	<asp:Button id="Button1" runat="server" Text="购买"></asp:Button>
	<p><asp:Label id="Label1" runat="server"></asp:Label></p>
	<asp:DataGrid id="ShopingCart" runat="server" Visible="False" CellPadding="2"></asp:DataGrid>
	<p><asp:Label id="Label2" runat="server" Visible="False">学费合计(元)：</asp:Label><asp:Label id="Label3" runat="server"></asp:Label></p>
	<asp:HyperLink id="HyperLink1" runat="server" Visible="False" NavigateUrl="class_study.aspx">我的课程</asp:HyperLink>
</form>
</body>
</html>
