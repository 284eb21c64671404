/*
 * Shows the question list for one tutorial, chosen by the jiaocheng_id request value, as rows of
 * the jiaocheng HTML table, with each row linking to class_neirong.aspx. Page_Load opens the
 * connection from the session string and caches the tutorial's shuming value in session. It then
 * checks class_student_buybook for the user named in the free_xueyuan cookie: a sign of "1" lists
 * every question, and anything else lists only the first 10 by id. Page_Load puts the chosen query
 * in the shared sqlstr field before each DataBind1 call, and DataBind1 runs that query on the open
 * myconn and then closes it. Any exception in the purchase check falls back to the 10-row query.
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
	/// class_wenti 的摘要说明。
	/// </summary>
	public class class_wenti : System.Web.UI.Page
	{
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Data.SqlClient.SqlCommand mycomm;
		protected System.Web.UI.HtmlControls.HtmlTable jiaocheng;

		protected string sqlstr;

		/// <summary>
		/// Reads sqlstr and myconn as Page_Load left them, so sqlstr must be set and the connection
		/// created before this is called.
		/// </summary>
		protected void DataBind1() //从教程表中提取信息并显示出来
		{ 
            SqlCommand selectcomm = new SqlCommand(sqlstr, myconn);
            // A missing id is sent as DBNull, and "= NULL" matches no row in SQL, so the table
            // then stays empty.
            selectcomm.Parameters.AddWithValue("@jiaocheng_id", (object)base.Request.Params["jiaocheng_id"] ?? DBNull.Value);

            SqlDataAdapter mydataadapter = new SqlDataAdapter(selectcomm);

            DataTable mydatatable = new System.Data.DataTable();

            mydataadapter.Fill(mydatatable);

            mydatatable.TableName = "wenti";

            // Fill leaves an already open connection open, so it is closed here.
            myconn.Close();

			if(mydatatable.Rows.Count>0)
			{ 			 
				// Each result row becomes one table row with two cells: the centered id and a link
				// to that question.
				for(int i=0;i<=mydatatable.Rows.Count-1;i++)
				{
					HtmlTableRow tr = new HtmlTableRow();
					HtmlTableCell td = new HtmlTableCell();
		
					td.Align = "center";

					td.Controls.Add( new LiteralControl(mydatatable.Rows[i]["id"].ToString()));

					td.Height="20px";

					tr.Cells.Add(td);

					td = new HtmlTableCell();

					// The link carries both ids, with the tutorial id URL-encoded; the question
					// text is HTML-encoded so markup in it shows as plain text.
					td.Controls.Add( new LiteralControl("<a href='class_neirong.aspx?jiaocheng_id="+  Server.UrlEncode(base.Request.Params["jiaocheng_id"])+"&amp;wenti_id="+ mydatatable.Rows[i]["id"].ToString()+"'>"+Server.HtmlEncode(mydatatable.Rows[i]["neirong"].ToString())+"</a>"));

					tr.Cells.Add(td);

					jiaocheng.Rows.Add(tr);
				}//for
			
			}//END if(mydatatable.Rows.Count>0)

		}//end DataBind1()

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string jiaocheng_id = Request.Params["jiaocheng_id"];
			myconn = new SqlConnection(Session["str_connection"].ToString());
			myconn.Open();

			sqlstr = "SELECT shuming FROM class_jiaocheng WHERE (id = @jiaocheng_id) ";
			mycomm = new SqlCommand(sqlstr,myconn);
			mycomm.Parameters.AddWithValue("@jiaocheng_id", (object)jiaocheng_id ?? DBNull.Value);
            // ExecuteScalar returns null when no tutorial has this id, and then the session value
            // is left unchanged.
            if(mycomm.ExecuteScalar()!=null)
				Session["shuming"]=mycomm.ExecuteScalar().ToString();

			try
			{
				string sqlstr1="select sign from class_student_buybook where stu_name=@stu_name and book_id=@book_id";
				mycomm = new SqlCommand(sqlstr1,myconn);
				// With no free_xueyuan cookie the indexer returns null, and the exception here
				// sends control to the catch, which uses the 10-row list.
				mycomm.Parameters.AddWithValue("@stu_name", Request.Cookies["free_xueyuan"].Value.ToString());
				mycomm.Parameters.AddWithValue("@book_id", (object)jiaocheng_id ?? DBNull.Value);
				SqlDataReader mydr = mycomm.ExecuteReader();
                if (mydr.Read())
                {
                    // The sign value is compared as text, so any value other than "1", including
                    // NULL, gets the limited list.
                    if (mydr["sign"].ToString() == "1")
                    {
                        sqlstr = "SELECT   id,neirong FROM class_wenti WHERE (jiaocheng_id = @jiaocheng_id) ORDER BY id";
                        // The reader is closed before DataBind1 because the same connection can't
                        // run another command while a reader is still open on it.
                        mydr.Close();
                        DataBind1();

                    }
                    else
                    {
                        sqlstr = "SELECT  top 10 id,neirong FROM class_wenti WHERE (jiaocheng_id = @jiaocheng_id) ORDER BY id";
                        mydr.Close();
                        DataBind1();
                    }
                }
                else
                {
                    sqlstr = "SELECT  top 10 id,neirong FROM class_wenti WHERE (jiaocheng_id = @jiaocheng_id) ORDER BY id";
                    mydr.Close();
                    DataBind1();
                }
			}
			catch
			{
				sqlstr = "SELECT  top 10 id,neirong FROM class_wenti WHERE (jiaocheng_id = @jiaocheng_id) ORDER BY id";
				DataBind1();
			}
			// Close can be called on a connection that is already closed.
			myconn.Close();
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
