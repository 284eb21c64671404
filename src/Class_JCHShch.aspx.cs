/*
 * Admin form that adds a row to class_jiaocheng. Page_Load first requires Session free_quanxian to
 * equal "0"; otherwise it alerts and redirects to the admin home. It fills the zhuanjia list from
 * class_zhuanjia on the first load only, so the choice survives postbacks through view state.
 * Button1_ServerClick inserts the trimmed form values as parameters and reports the result in
 * tishi. The handler reuses the myconn created in Page_Load, which runs before click events.
 */
namespace free
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Data.SqlClient;

	public class class_jchshch : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox mingcheng;
		protected System.Web.UI.WebControls.DropDownList zhuanjia;
		protected System.Web.UI.WebControls.TextBox shixian;
		protected System.Web.UI.WebControls.TextBox xuefei;
		protected System.Web.UI.WebControls.TextBox jieshao;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
		protected System.Web.UI.WebControls.Button Button2;
		
		
		
		
		
		
		
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Web.UI.WebControls.Label tishi;
		protected System.Data.SqlClient.SqlCommand mycomm;

		private void Page_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A missing session entry throws on ToString, and the catch treats that the same
				// as a wrong value.
				if(Session["free_quanxian"].ToString() != "0")

				{
					Response.Write("<script>alert('您无权使用！！')</script>");
					Response.Redirect("../admin/default.aspx");
				}

			}
			catch{
				Response.Write("<script>alert('您无权使用！！')</script>");
				Response.Redirect("../admin/default.aspx");
			}


			// Created on every request and closed on each branch below, so the insert handler can
			// open it again.
			myconn=new SqlConnection(Session["str_connection"].ToString());
			string mysql="select xingming from class_zhuanjia ";
			myconn.Open();
			if(!this.IsPostBack)
			{
            SqlDataAdapter myda=new SqlDataAdapter(mysql,myconn);
			 System.Data.DataTable t=new System.Data.DataTable();
			 myda.Fill(t);
			 t.TableName="zhuanjia";

			 // Each xingming value becomes one list item, in the order the query returns them.
			 if(t.Rows.Count>0)
			 {
				 for(int j=0;j<t.Rows.Count;j++)

				 {
					 zhuanjia.Items.Add(t.Rows[j]["xingming"].ToString());

				 }
			     myconn.Close();
			 }
			 else
			 {
				 // With no rows the list stays empty.
				 tishi.Text="";
				 myconn.Close();
			 }
			
			
			}
			else myconn.Close();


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
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.Button1.ServerClick += new System.EventHandler(this.Button1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button2_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("class_guanli.aspx");
			
		}

		private void Button3_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("class_jchshch1.aspx");
			
		}

		/// <summary>
		/// shixian and xuefei are passed as text, so any type conversion happens in the database;
		/// errors from it leave this handler, since its try has only a finally.
		/// </summary>
		private void Button1_ServerClick(object sender, System.EventArgs e)
		{
			
			string mysql="Insert into class_jiaocheng(shuming,zhuanjia_xingming,shichang,xuefei,jieshao) values(@shuming,@zhuanjia_xingming,@shichang,@xuefei,@jieshao)";
			myconn.Open();
			// The finally closes the connection even if the insert throws; a second Close after
			// the branch's own Close does nothing.
			try{
			mycomm =new SqlCommand(mysql,myconn);
			mycomm.Parameters.Add(new SqlParameter("@shuming",mingcheng.Text.Trim()));
			mycomm.Parameters.Add(new SqlParameter("@zhuanjia_xingming",zhuanjia.SelectedValue.Trim()));
			mycomm.Parameters.Add(new SqlParameter("@shichang",shixian.Text.Trim()));
			mycomm.Parameters.Add(new SqlParameter("@xuefei",xuefei.Text.Trim()));
			mycomm.Parameters.Add(new SqlParameter("@jieshao",jieshao.Text.Trim()));
			// ExecuteNonQuery returns the number of rows affected, so this single-row insert gives
			// 1 on success.
			if(mycomm.ExecuteNonQuery() >0)
			{
				tishi.Text="书名录入成功！";
				myconn.Close();

			}

			else 
			{
				tishi.Text="操作有误";
				myconn.Close();

			}
			}finally{myconn.Close();}
		}

		private void Button4_Click(object sender, System.EventArgs e)
		{
			

		}
	}
}
