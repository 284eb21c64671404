<%@ Page language="c#" Codebehind="class_register.aspx.cs" AutoEventWireup="false" Inherits="free.class_register" %>
<html>
<head><meta charset="utf-8"><title>学员注册</title></head>
<body>
<form id="Form1" method="post" runat="server">
	<h2>学员注册</h2>
	<table>
		<tr><td>用户名：</td><td><asp:TextBox id="stu_name" runat="server"></asp:TextBox></td></tr>
		<tr><td>密码：</td><td><asp:TextBox id="stu_password" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td>确认密码：</td><td><asp:TextBox id="stu_repassword" runat="server" TextMode="Password"></asp:TextBox></td></tr>
		<tr><td>性别：</td><td><asp:RadioButtonList id="stu_sex" runat="server" RepeatDirection="Horizontal"><asp:ListItem Selected="True">男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:RadioButtonList></td></tr>
		<tr><td>出生日期：</td><td><asp:DropDownList id="stu_nian" runat="server">
			<asp:ListItem>1950</asp:ListItem>
			<asp:ListItem>1951</asp:ListItem>
			<asp:ListItem>1952</asp:ListItem>
			<asp:ListItem>1953</asp:ListItem>
			<asp:ListItem>1954</asp:ListItem>
			<asp:ListItem>1955</asp:ListItem>
			<asp:ListItem>1956</asp:ListItem>
			<asp:ListItem>1957</asp:ListItem>
			<asp:ListItem>1958</asp:ListItem>
			<asp:ListItem>1959</asp:ListItem>
			<asp:ListItem>1960</asp:ListItem>
			<asp:ListItem>1961</asp:ListItem>
			<asp:ListItem>1962</asp:ListItem>
			<asp:ListItem>1963</asp:ListItem>
			<asp:ListItem>1964</asp:ListItem>
			<asp:ListItem>1965</asp:ListItem>
			<asp:ListItem>1966</asp:ListItem>
			<asp:ListItem>1967</asp:ListItem>
			<asp:ListItem>1968</asp:ListItem>
			<asp:ListItem>1969</asp:ListItem>
			<asp:ListItem>1970</asp:ListItem>
			<asp:ListItem>1971</asp:ListItem>
			<asp:ListItem>1972</asp:ListItem>
			<asp:ListItem>1973</asp:ListItem>
			<asp:ListItem>1974</asp:ListItem>
			<asp:ListItem>1975</asp:ListItem>
			<asp:ListItem>1976</asp:ListItem>
			<asp:ListItem>1977</asp:ListItem>
			<asp:ListItem>1978</asp:ListItem>
			<asp:ListItem>1979</asp:ListItem>
			<asp:ListItem>1980</asp:ListItem>
			<asp:ListItem>1981</asp:ListItem>
			<asp:ListItem>1982</asp:ListItem>
			<asp:ListItem>1983</asp:ListItem>
			<asp:ListItem>1984</asp:ListItem>
			<asp:ListItem>1985</asp:ListItem>
			<asp:ListItem>1986</asp:ListItem>
			<asp:ListItem>1987</asp:ListItem>
			<asp:ListItem>1988</asp:ListItem>
			<asp:ListItem>1989</asp:ListItem>
			<asp:ListItem>1990</asp:ListItem>
			<asp:ListItem>1991</asp:ListItem>
			<asp:ListItem>1992</asp:ListItem>
			<asp:ListItem>1993</asp:ListItem>
			<asp:ListItem>1994</asp:ListItem>
			<asp:ListItem>1995</asp:ListItem>
			<asp:ListItem>1996</asp:ListItem>
			<asp:ListItem>1997</asp:ListItem>
			<asp:ListItem>1998</asp:ListItem>
			<asp:ListItem>1999</asp:ListItem>
			<asp:ListItem>2000</asp:ListItem>
			<asp:ListItem>2001</asp:ListItem>
			<asp:ListItem>2002</asp:ListItem>
			<asp:ListItem>2003</asp:ListItem>
			<asp:ListItem>2004</asp:ListItem>
			<asp:ListItem>2005</asp:ListItem>
			<asp:ListItem>2006</asp:ListItem>
			<asp:ListItem>2007</asp:ListItem>
			<asp:ListItem>2008</asp:ListItem>
			<asp:ListItem>2009</asp:ListItem>
			<asp:ListItem>2010</asp:ListItem>
			</asp:DropDownList>年<asp:DropDownList id="stu_yue" runat="server">
			<asp:ListItem>01</asp:ListItem>
			<asp:ListItem>02</asp:ListItem>
			<asp:ListItem>03</asp:ListItem>
			<asp:ListItem>04</asp:ListItem>
			<asp:ListItem>05</asp:ListItem>
			<asp:ListItem>06</asp:ListItem>
			<asp:ListItem>07</asp:ListItem>
			<asp:ListItem>08</asp:ListItem>
			<asp:ListItem>09</asp:ListItem>
			<asp:ListItem>10</asp:ListItem>
			<asp:ListItem>11</asp:ListItem>
			<asp:ListItem>12</asp:ListItem>
			</asp:DropDownList>月<asp:DropDownList id="stu_ri" runat="server">
			<asp:ListItem>01</asp:ListItem>
			<asp:ListItem>02</asp:ListItem>
			<asp:ListItem>03</asp:ListItem>
			<asp:ListItem>04</asp:ListItem>
			<asp:ListItem>05</asp:ListItem>
			<asp:ListItem>06</asp:ListItem>
			<asp:ListItem>07</asp:ListItem>
			<asp:ListItem>08</asp:ListItem>
			<asp:ListItem>09</asp:ListItem>
			<asp:ListItem>10</asp:ListItem>
			<asp:ListItem>11</asp:ListItem>
			<asp:ListItem>12</asp:ListItem>
			<asp:ListItem>13</asp:ListItem>
			<asp:ListItem>14</asp:ListItem>
			<asp:ListItem>15</asp:ListItem>
			<asp:ListItem>16</asp:ListItem>
			<asp:ListItem>17</asp:ListItem>
			<asp:ListItem>18</asp:ListItem>
			<asp:ListItem>19</asp:ListItem>
			<asp:ListItem>20</asp:ListItem>
			<asp:ListItem>21</asp:ListItem>
			<asp:ListItem>22</asp:ListItem>
			<asp:ListItem>23</asp:ListItem>
			<asp:ListItem>24</asp:ListItem>
			<asp:ListItem>25</asp:ListItem>
			<asp:ListItem>26</asp:ListItem>
			<asp:ListItem>27</asp:ListItem>
			<asp:ListItem>28</asp:ListItem>
			<asp:ListItem>29</asp:ListItem>
			<asp:ListItem>30</asp:ListItem>
			<asp:ListItem>31</asp:ListItem>
			</asp:DropDownList>日</td></tr>
		<tr><td>城市：</td><td><asp:DropDownList id="stu_city" runat="server"><asp:ListItem>北京</asp:ListItem><asp:ListItem>上海</asp:ListItem><asp:ListItem>天津</asp:ListItem><asp:ListItem>重庆</asp:ListItem><asp:ListItem>广州</asp:ListItem><asp:ListItem>其他</asp:ListItem></asp:DropDownList></td></tr>
		<tr><td>身份证号：</td><td><asp:TextBox id="stu_idcard" runat="server"></asp:TextBox></td></tr>
		<tr><td>电话：</td><td><asp:TextBox id="stu_phone" runat="server"></asp:TextBox></td></tr>
		<tr><td>QQ：</td><td><asp:TextBox id="stu_qq" runat="server"></asp:TextBox></td></tr>
		<tr><td>E-mail：</td><td><asp:TextBox id="stu_email" runat="server"></asp:TextBox></td></tr>
		<tr><td>联系地址：</td><td><asp:TextBox id="stu_address" runat="server"></asp:TextBox></td></tr>
		<tr><td colspan="2"><asp:Button id="tijiao" runat="server" Text="提交"></asp:Button> <asp:Button id="chongtian" runat="server" Text="重填"></asp:Button> <asp:Label id="wrong" runat="server" ForeColor="Red"></asp:Label></td></tr>
	</table>
	<p><a href="class_chengxu.aspx">返回教程列表</a></p>
</form>
</body>
</html>
