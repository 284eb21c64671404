/*
 * Admin login for the management area. queding_ServerClick checks that both inputs are non-empty,
 * then looks up the admin row matching yonghuming and yonghumima. On success it stores column 2 of
 * that row in Session free_quanxian and column 0 in free_admin, both trimmed, and redirects to
 * class_guanli.aspx. With no match, Read returns false and GetString throws, which the catch turns
 * into an alert.
 */
namespace MibeRo
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;

	public class class_guanli_denglu : System.Web.UI.Page
	{
		//生成Web窗体设计器所必需的声明。
		//注意: 以下占位符声明是 Web 窗体设计器所必需的。
		//不要删除或移动该声明。
		protected System.Web.UI.WebControls.Image Image1;

		
		
	
		

		protected System.Web.UI.WebControls.Label cuowu;
		protected System.Web.UI.HtmlControls.HtmlInputText yonghuming;
		protected System.Web.UI.HtmlControls.HtmlInputText yonghumima;
		protected System.Web.UI.HtmlControls.HtmlInputButton queding;		
		protected System.Web.UI.HtmlControls.HtmlInputButton qingkong;		
		
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Hidden on every load; the click handler shows it again only when a field is empty.
			cuowu.Visible=false;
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
			this.queding.ServerClick += new System.EventHandler(this.queding_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void queding_ServerClick(object sender, System.EventArgs e)
		{
			if(yonghuming.Value=="")
			{
				cuowu.Visible=true;
				cuowu.Text="请输入您用户名";
			}
			else if(yonghumima.Value=="")
			{
				cuowu.Visible=true;
				cuowu.Text="请输入您的密码";
			}
			else 
			{
				SqlConnection myconn=new SqlConnection(Session["str_connection"].ToString());
				myconn.Open();
			

		    string mysql="select * from admin where yonghuming=@yonghuming and yonghumima=@yonghumima  ";
			SqlCommand mycomm=new SqlCommand(mysql,myconn);
		
			// Both inputs go in as fixed-size char parameters, so the query text never contains
			// the typed values.
			mycomm.Parameters.Add(new SqlParameter("@yonghuming", SqlDbType.Char,20));
			mycomm.Parameters["@yonghuming"].Value=yonghuming.Value;
			mycomm.Parameters.Add(new SqlParameter("@yonghumima", SqlDbType.Char,20));
			mycomm.Parameters["@yonghumima"].Value=yonghumima.Value;
			
			
			try
			{

				SqlDataReader myreader=mycomm.ExecuteReader();
				myreader.Read();
				// Reads by position, so the admin table's column order decides which values reach
				// the session; both columns must hold strings or GetString throws.
				Session["free_quanxian"]=myreader.GetString(2).Trim();	
				Session["free_admin"]=myreader.GetString(0).Trim();
				Response.Redirect("class_guanli.aspx");
				myreader.Close();
				myconn.Close();
				yonghumima.Value="";
				
			}
			catch
			{
				
				Response.Write("<script>alert('您无权使用！！')</script>");
				
			}
			finally{myconn.Close();}

			}
		}
	}
}
