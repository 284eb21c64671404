/*
 * Shows the logged-in student's profile. The free_xueyuan cookie value is put in the name label
 * and used as stu_name to fetch one class_student_information row. That row's fields fill Label1
 * to Label9. A missing cookie redirects to class_error.aspx; if no row matches, the labels keep
 * their markup text.
 */
namespace free
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Data.SqlClient;

	public class class_chakanziliao : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.WebControls.Label Label1;
		
		
		

		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label9;
		
		protected System.Web.UI.HtmlControls.HtmlTable jiaocheng;
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Web.UI.WebControls.Label Label2;
										 
		protected System.Data.SqlClient.SqlCommand mycomm;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Reading Value on a missing cookie throws, and the catch turns that into the
			// redirect.
			try{name.Text=Request.Cookies["free_xueyuan"].Value.ToString();}
			catch{Response.Redirect("class_error.aspx");}
			 string mysql="SELECT  * FROM class_student_information where stu_name=@stu_name " ;
			myconn=new SqlConnection(Session["str_connection"].ToString());
			myconn.Open();

			mycomm=new SqlCommand(mysql,myconn);
			mycomm.Parameters.Add(new SqlParameter("@stu_name",Request.Cookies["free_xueyuan"].Value.ToString()));

			SqlDataReader myreader=mycomm.ExecuteReader();

		// Only the first matching row is read.
		if(myreader.Read())
		{
			Label1.Text=myreader["stu_name"].ToString();
            Label2.Text=myreader["stu_sex"].ToString();
			Label3.Text=myreader["stu_idcard"].ToString();
			// Shown as a long date without the time part, formatted by the current thread culture.
			DateTime s=System.Convert.ToDateTime(myreader["stu_birthday"]);
            Label4.Text=s.Date.ToLongDateString();
			Label5.Text=myreader["stu_city"].ToString();
			Label6.Text=myreader["stu_phone"].ToString();
			Label7.Text=myreader["stu_qq"].ToString();
			Label8.Text=myreader["stu_email"].ToString();
			Label9.Text=myreader["stu_address"].ToString();


		}
		myreader.Close();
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
