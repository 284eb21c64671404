/*
 * Checks the entered name and password against class_student_information. It then also requires a
 * class_student_buybook row for that name whose sign is "1". Only when both hold is the trimmed
 * name written to the free_xueyuan cookie, which class_study and class_mimagenggai read as the
 * current user, and the browser is redirected to class_study.
 */
using System; 
using System.Data; 
using System.Web; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using System.Data.SqlClient;

namespace free 
{
	public class class_kuaisudenglu : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.TextBox xingming;
		protected System.Web.UI.WebControls.TextBox mima;
		protected System.Web.UI.WebControls.Button denglu;
		protected System.Data.SqlClient.SqlConnection myconn;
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
			this.denglu.Click += new System.EventHandler(this.denglu_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		private void denglu_Click(object sender, System.EventArgs e)
		{
			  // The emptiness test uses the untrimmed text while the queries use trimmed text, so
			  // a name of only spaces passes here and is queried as an empty string.
			  if (xingming.Text ==""||mima.Text =="")
			    {Response.Write("<script>alert('用户名或密码不能为空')</script>");
			    }
			  else
			{string str;
				str="SELECT  * FROM class_student_information  where stu_name=@stu_name and stu_password=@stu_password";
			myconn=new SqlConnection(Session["str_connection"].ToString());
			//打开数据库
			myconn.Open();
			//定义一个适配器
			SqlDataAdapter myadapter=new SqlDataAdapter(str,myconn);
			myadapter.SelectCommand.Parameters.Add(new SqlParameter("@stu_name",xingming.Text.Trim()));
			myadapter.SelectCommand.Parameters.Add(new SqlParameter("@stu_password",mima.Text.Trim()));
			DataTable mydata=new DataTable();
			//用匹配器来填充数
			myadapter.Fill(mydata);
			mydata.TableName="wenti";

			// Any matching row counts as valid credentials; the row's columns are not read.
			if(mydata.Rows.Count>0)
			    {//跳转到下载页面
				//定义要使用的SQL语句
			  	str="SELECT  sign FROM class_student_buybook  where stu_name=@stu_name";
						 
				SqlDataAdapter myadapter2=new SqlDataAdapter(str,myconn);
				myadapter2.SelectCommand.Parameters.Add(new SqlParameter("@stu_name",xingming.Text.Trim()));
				DataTable mydata2=new DataTable();
				//用匹配器来填充数
				myadapter2.Fill(mydata2);
				mydata2.TableName="shu";
				// Closed before the loop, because a redirect inside it ends the response and would
				// skip the close further down.
				myconn.Close();
				// Response.Redirect ends the response at the first row whose sign is "1"; if no
				// row qualifies, the loop finishes and the alert after it is written.
				for( int k=0;k<=mydata2.Rows.Count-1;k++)
						     {if (mydata2.Rows[k]["sign"].ToString()=="1")
						         { //写入Cookie（保存登录状态）
							       Response.Cookies["free_xueyuan"].Value= xingming.Text.Trim();
							       //跳转到管理框架
							       Response.Redirect("class_study.aspx");
						         }
						     }
				  Response.Write("<script>alert('对不起，您的帐好还未激活！')</script>");
			    }
			else {Response.Write("<script>alert('对不起，您的用户名或密码有误！')</script>");
				
			     }
			// Closing a SqlConnection that is already closed does not throw, so the earlier Close
			// on the matching path causes no error here.
			myconn.Close();
			}
		}
	}
}
