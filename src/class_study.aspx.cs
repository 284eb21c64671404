/*
 * Lists the class_jiaocheng entries the current user may study: rows joined to
 * class_student_buybook by book_id = id, with stu_name equal to the free_xueyuan cookie value and
 * sign '1'. The id, shuming and xuefei columns are bound to DataGrid1 on every request, postbacks
 * included.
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
	/// class_study 的摘要说明。
	/// </summary>
	public class class_study : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.HtmlControls.HtmlTable jiaocheng;
		protected System.Data.SqlClient.SqlConnection myconn;

		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置初始化页的用户代码
			try{name.Text=Request.Cookies["free_xueyuan"].Value.ToString();}
			catch{name.Text="";}
			//建立SQL语句
			string str;
			//定义查询 当前用户已激活的教程
			str="SELECT  id,shuming,xuefei FROM class_jiaocheng,class_student_buybook where (stu_name=@stu_name and class_jiaocheng.id=class_student_buybook.book_id and sign='1') ";  

			myconn=new SqlConnection(Session["str_connection"].ToString());
            myconn.Open();
			SqlDataAdapter myadapter=new SqlDataAdapter(str,myconn);
			// Without the cookie, name is blanked by the catch above and the query looks up an
			// empty stu_name.
			myadapter.SelectCommand.Parameters.Add(new SqlParameter("@stu_name",name.Text.Trim()));
			DataTable mydata=new DataTable();
			//用匹配器来填充数据集
			myadapter.Fill(mydata);
			//生成DataTable对象
			mydata.TableName="wenti";
			//关闭数据库
			myconn.Close();
			//把表和表的属性绑定dg1中进行显示
			DataGrid1.DataSource=mydata.DefaultView;
			// The grid is rebound from a fresh query on each load, so it always reflects the
			// current table contents.
			DataGrid1.DataBind();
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
