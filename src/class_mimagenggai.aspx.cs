/*
 * Lets the user named by the free_xueyuan cookie change the stu_password stored in
 * class_student_information. Page_Load shows the cookie value in the name label, or redirects to
 * class_error when the cookie is missing. Button1 requires a non-empty new password, the same text
 * in both new-password boxes, passing page validators and a matching old password before it runs
 * the update.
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
	/// class_mimagenggai 的摘要说明。
	/// </summary>
	public class class_mimagenggai : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.HtmlControls.HtmlTable jiaocheng;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button2;
		protected System.Web.UI.WebControls.TextBox TextBox3;
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Web.UI.WebControls.Label tishi;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Data.SqlClient.SqlCommand mycomm;
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置初始化页的用户代码
			try{name.Text=Request.Cookies["free_xueyuan"].Value.ToString();}
			catch{Response.Redirect("class_error.aspx");}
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e) 
		{ Response.Redirect("class_study.aspx"); }

		private void Button1_Click(object sender, System.EventArgs e)
		 {
		    // The checks run in order and only the first failure is shown in tishi; Page.IsValid
		    // is consulted only after both manual checks pass.
		    if ( this.TextBox2.Text.Trim()=="") this.tishi.Text="新密码不能为空!";
		    else if(this.TextBox2.Text.Trim()!=this.TextBox3.Text.Trim())
			this.tishi.Text="新密码不一致!";
		else if (this.Page.IsValid)
			{//连接数据库
			 string str;
			 str="SELECT  stu_password FROM class_student_information where stu_name=@stu_name ";
			 myconn=new SqlConnection(Session["str_connection"].ToString());
             myconn.Open();
		     //创建命令并执行
			 mycomm=new SqlCommand(str,myconn);
			 // The name is read from the cookie again here, not from the name label.
			 mycomm.Parameters.Add(new SqlParameter("@stu_name",Request.Cookies["free_xueyuan"].Value.ToString()));
			 SqlDataReader myreader=mycomm.ExecuteReader();
			// Read returns false when the name has no row; HasRows then short-circuits the column
			// access, so an unknown name gets the same message as a wrong old password.
			myreader.Read();
		// Both sides are trimmed, so leading or trailing spaces in the stored or typed old
		// password are ignored.
		if (myreader.HasRows && this.TextBox1.Text.Trim()==myreader["stu_password"].ToString().Trim())
			{    //定义SQL语句           
				 // The reader must be closed before another command runs on the same connection,
				 // since by default a connection allows only one open reader.
				 myreader.Close();
				 str="update class_student_information set stu_password=@stu_password where stu_name=@stu_name";
				  mycomm=new SqlCommand(str,myconn);
				  mycomm.Parameters.Add(new SqlParameter("@stu_password",this.TextBox2.Text.Trim()));
				  mycomm.Parameters.Add(new SqlParameter("@stu_name",Request.Cookies["free_xueyuan"].Value.ToString()));
				// 数据库赋值				 
			     mycomm.ExecuteNonQuery();
			 	 this.tishi.Text="密码修改成功!";}
			 else
				{ this.tishi.Text="旧密码错误!";}          
			     //关闭数据库
			 myconn.Close();
			}
		   }
	}
}
