/*
 * Looks up the expert whose xingming equals the zhuanjia request value and copies six columns of
 * the first matching row into session keys of the same names. When no row matches, those session
 * keys keep whatever values they held before.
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
	///	class_zhuanjiaziliao 的摘要说明。
	/// </summary>
	public class class_zhuanjiaziliao : System.Web.UI.Page
	{
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Data.SqlClient.SqlCommand mycomm;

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

		/// <summary>
		/// If the zhuanjia value is missing, calling ToString on it throws before the database is
		/// opened.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string zhuanjia =Request.Params["zhuanjia"].ToString();

			myconn = new SqlConnection(Session["str_connection"].ToString());

			myconn.Open();

			string sqlstr = "SELECT * FROM class_zhuanjia WHERE (xingming=@xingming) ";

			SqlCommand selectcomm = new SqlCommand(sqlstr, myconn);
			selectcomm.Parameters.AddWithValue("@xingming", zhuanjia);

			SqlDataAdapter mydataadapter = new SqlDataAdapter(selectcomm);

			DataTable mydatatable = new DataTable();

            // Fill returns every expert with this name, but only the first row is used below.
            mydataadapter.Fill(mydatatable);

			mydatatable.TableName = "zhuanjia";

			myconn.Close();

			if(mydatatable.Rows.Count>0)  
			{
				Session["xingming"]=mydatatable.Rows[0]["xingming"].ToString();
				Session["xingbie"]=mydatatable.Rows[0]["xingbie"].ToString();
				Session["zhicheng"]=mydatatable.Rows[0]["zhicheng"].ToString();
				Session["xueli"]=mydatatable.Rows[0]["xueli"].ToString();
				Session["email"]=mydatatable.Rows[0]["email"].ToString();
				Session["jianli"]=mydatatable.Rows[0]["jianli"].ToString();

				myconn.Close();

			}// end if(mydatatable.Rows.Count>0)
			

		}//end Page_Load
		
	}
}
