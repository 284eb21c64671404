/*
 * Student login. Button1_Click rejects blank fields, then checks the trimmed name and password
 * against class_student_information. On a match it reads sign from every class_student_buybook row
 * of that stu_name. The first row with sign "1" sets the free_xueyuan cookie that the study pages
 * read and redirects to class_study.aspx. Otherwise the alert for an inactive account or for wrong
 * credentials is written.
 */
namespace free
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Data.SqlClient;

	public class class_denglu : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox mima;
		protected System.Web.UI.WebControls.TextBox xingming;
		protected System.Web.UI.WebControls.Button Button1;
		
		protected System.Web.UI.HtmlControls.HtmlTable jiaocheng;
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Web.UI.WebControls.Literal tishi;
		protected System.Data.SqlClient.SqlCommand mycomm;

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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{

			// The blank test uses untrimmed text, so a name made only of spaces passes here and
			// becomes empty after the Trim below.
			if(xingming.Text==""||mima.Text=="")
			{
				tishi.Text="用户名或密码不能为空";
				tishi.Visible=true;
				
			}

			else
			{


			 string mysql="SELECT  * FROM class_student_information  where stu_name=@stu_name and stu_password=@stu_password" ;
			 myconn=new SqlConnection(Session["str_connection"].ToString());
			 myconn.Open();

             SqlDataAdapter myda=new SqlDataAdapter(mysql,myconn);
			 myda.SelectCommand.Parameters.Add(new SqlParameter("@stu_name",xingming.Text.Trim()));
			 myda.SelectCommand.Parameters.Add(new SqlParameter("@stu_password",mima.Text.Trim()));
			 System.Data.DataTable t=new System.Data.DataTable();
			 myda.Fill(t);
			 t.TableName="wenti";
			

			 // A row here means the name and password matched.
			 if(t.Rows.Count>0)
			 {
				 mysql="SELECT  sign FROM class_student_buybook  where stu_name=@stu_name" ;
				 myda=new SqlDataAdapter(mysql,myconn);
				 myda.SelectCommand.Parameters.Add(new SqlParameter("@stu_name",xingming.Text.Trim()));
				 t=new System.Data.DataTable();
				 myda.Fill(t);
				 t.TableName="shu";
				 myconn.Close();
				 
				 for(int m=0;m<=t.Rows.Count-1;m++)
				 {
					
					 // Redirect ends the request, so rows after the first sign of "1" are not
					 // checked.
					 if(t.Rows[m]["sign"].ToString() =="1")
					 {
						 Response.Cookies["free_xueyuan"].Value=xingming.Text.Trim();
						 Response.Redirect("class_study.aspx");
						
					 }
					 // Reached at the last row only when no earlier row redirected; for example,
					 // signs 0, 0 give the alert at m=1. With no buybook rows the loop does not
					 // run and no alert is written.
					 if(m>=t.Rows.Count-1) Response.Write("<script>alert('对不起，您的帐好还未激活')</script>");

				 }
		
			 }
			 else
			 {
			 Response.Write("<script>alert('对不起，您的用户名或密码有误！')</script>");
			 tishi.Visible=true;
			 }
			 // Called on both branches; on the match branch the connection was already closed, and
			 // a second Close does nothing.
			 myconn.Close();  
			
			}

		}
	}
}
