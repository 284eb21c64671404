/*
 * Loads the shuming and jieshao of the class_jiaocheng row whose id is the jiaocheng_id request
 * parameter into session state. Nothing is rendered from this code-behind. When no row matches,
 * Session["shuming"] and Session["jieshao"] keep whatever values an earlier request stored.
 */
using System; 
using System.Data; 
using System.Web; 
using System.Web.SessionState; 
using System.Web.UI; 
using System.Web.UI.WebControls; 
using System.Web.UI.HtmlControls; 
using System.Data.SqlClient; 

namespace free 
{
	/// <summary>
	/// class_jiaocheng 的摘要说明。
	/// </summary>
	public class class_jiaocheng : System.Web.UI.Page
	{
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Data.SqlClient.SqlCommand mycomm;
		private void Page_Load(object sender, System.EventArgs e)
		{
		       //获到点击传来的参数值
				string a_id=Request.Params["jiaocheng_id"];
		       //创造一个数据库连接对象
			 myconn=new SqlConnection(Session["str_connection"].ToString()); 
 			//定义要执行的SQL语句
			 string str;
			str="SELECT shuming,jieshao" +" FROM class_jiaocheng WHERE (id = @id) ";
			//打开数据库
			 myconn.Open();
			 //中间类 用于执行SQL语句 
			 SqlDataAdapter myadapter=new SqlDataAdapter(str,myconn);
			 // a_id is passed as the request's string value; Request.Params looks in the query
			 // string, form, cookies and server variables.
			 myadapter.SelectCommand.Parameters.Add(new SqlParameter("@id",a_id));
			 //将数据存储到 DataTable mytable中。
			 DataTable mytable=new DataTable();
			 //给SqlDataAdapter中添加表
			 myadapter.Fill(mytable);
			 //命名表
			 mytable.TableName="shuoming";
			 //关闭数据库 
			 myconn.Close();
			 //判断组件是否检索到数据。
			if (mytable.Rows.Count>0)
			{         
				   // Only the first row is read, even if more than one row shares the id.
				   Session["shuming"]=mytable.Rows[0]["shuming"].ToString();
				   Session["jieshao"]=mytable.Rows[0]["jieshao"].ToString();
                   //关闭数据库 
			      myconn.Close();
				
			}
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
			#endregion
	}
}
