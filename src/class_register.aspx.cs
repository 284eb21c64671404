/*
 * Registers a new class_student_information row from the form. tijiao_Click requires a name and
 * address, rejects a name that already exists, and requires matching password boxes and passing
 * validators. It then inserts the fields, with the birthday joined from three drop-downs. On
 * success the name is written to the free_xueyuan cookie and the browser goes to class_zhucetishi;
 * chongtian_Click resets the form.
 */
using System; 
using System.Web; 
using System.Web.SessionState; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using System.Data.SqlClient;

namespace free 
{
	/// <summary>
	/// class_register 的摘要说明。
	/// </summary>
	public class class_register : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;

		protected System.Web.UI.WebControls.TextBox stu_name;
		protected System.Web.UI.WebControls.RadioButtonList stu_sex;

		protected System.Web.UI.WebControls.TextBox stu_phone;

		protected System.Web.UI.WebControls.TextBox stu_idcard;
		protected System.Web.UI.WebControls.TextBox stu_qq;
		protected System.Web.UI.WebControls.DropDownList stu_city;
		protected System.Web.UI.WebControls.TextBox stu_address;
		protected System.Web.UI.WebControls.Button tijiao;
		protected System.Web.UI.WebControls.Button chongtian;
		protected System.Web.UI.WebControls.TextBox stu_email;
		protected System.Web.UI.WebControls.TextBox stu_password;
		protected System.Web.UI.WebControls.TextBox stu_repassword;
		protected System.Web.UI.WebControls.Label wrong;
		private SqlConnection mycon;
		protected System.Web.UI.WebControls.DropDownList stu_nian;
		protected System.Web.UI.WebControls.DropDownList stu_yue;
		protected System.Web.UI.WebControls.DropDownList stu_ri;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		SqlCommand mycomm_1;
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.stu_phone.TextChanged += new System.EventHandler(this.stu_phone_TextChanged);
			this.tijiao.Click += new System.EventHandler(this.tijiao_Click);
			this.chongtian.Click += new System.EventHandler(this.chongtian_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void tijiao_Click(object sender, System.EventArgs e)
		{
			       // Only name and address are checked here; the other fields are left to the
			       // validators or go in as typed.
			       if (stu_name.Text.Trim()=="" || stu_address.Text.Trim()=="")
				       {wrong.Text="用户名或联系地址不能为空！";}
			     else{
					  mycon=new SqlConnection(Session["str_connection"].ToString());
			 //打开数据库
			 mycon.Open();		
			 SqlDataReader myreader;
			 //数据库判断表中的数据
			 string str;
			 		
			 str="select * from class_student_information where stu_name=@stu_name";        
			//创建命令并执行
			 mycomm_1=new SqlCommand(str,mycon);
			 // The duplicate check and the insert use the untrimmed name, while the cookie later
			 // gets the trimmed name.
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_name",stu_name.Text));
			
			 myreader=mycomm_1.ExecuteReader();
			 // Read returning true means at least one row with this stu_name already exists.
			 if (myreader.Read())
			   { //提示用户改用户存在
				  wrong.Text="该用户已经存在，请重新输入！";
				  mycon.Close();
				  myreader.Close();
				  }
            else if (stu_password.Text!=stu_repassword.Text)
				{wrong.Text="两次输入密码不一致，请重新输入！";}
			 else if (this.Page.IsValid)
				  { myreader.Close();
					//定义SQL语句
		         string str1;	   		    
					// The reader from the duplicate check was closed just before this, because the
					// insert runs on the same connection.
					str1="Insert into class_student_information(stu_name,stu_password,stu_email,stu_city,stu_sex,stu_phone,stu_qq,stu_address,stu_birthday,stu_idcard) values(@stu_name,@stu_password,@stu_email,@stu_city,@stu_sex,@stu_phone,@stu_qq,@stu_address,@stu_birthday,@stu_idcard)";
			 //创建命令并执行
			 mycomm_1=new SqlCommand(str1,mycon);
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_name",stu_name.Text));
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_password",stu_password.Text));
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_email",stu_email.Text));
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_city",stu_city.SelectedValue));
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_sex",stu_sex.SelectedValue));
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_phone",stu_phone.Text));
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_qq",stu_qq.Text));
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_address",stu_address.Text));
			 // The selected year, month and day values are joined with no separator, so the stored
			 // text depends on how the drop-down values are written.
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_birthday",stu_nian.SelectedValue + stu_yue.SelectedValue + stu_ri.SelectedValue));
			 mycomm_1.Parameters.Add(new SqlParameter("@stu_idcard",stu_idcard.Text));
			 //执行命令
		 
			 if (mycomm_1.ExecuteNonQuery()>0)
			      {    mycon.Close();
			      	     //写入Cookie（保存帐号）
					   Response.Cookies["free_xueyuan"].Value=stu_name.Text.Trim().ToString();
				 
					   //打开选择页面
				       Response.Redirect("class_zhucetishi.aspx");
			      }
			      else {wrong.Text="输入有误，请重试！";}
			         // Reached only when the insert affected no rows.
			         mycon.Close(); }
			  
			 // Covers the duplicate-name, password-mismatch and invalid-page paths; on the
			 // mismatch path the reader is still open until here, and repeating Close on the
			 // duplicate path does not throw.
			 myreader.Close(); mycon.Close();
			 }
		}

		private void chongtian_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex -1 clears each list's selection; the two password boxes are not reset
			// by this handler.
			this.stu_sex.SelectedIndex=-1;
			this.stu_name.Text="";
			this.stu_idcard.Text="";
			this.stu_qq.Text="";
			this.stu_email.Text="";
			this.stu_city.SelectedIndex=-1;
			this.stu_phone.Text="";
			this.stu_address.Text="";
			this.stu_nian.SelectedIndex=-1;
			this.stu_yue.SelectedIndex=-1;
			this.stu_ri.SelectedIndex=-1;
			this.wrong.Text="";
		}

		private void stu_phone_TextChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
