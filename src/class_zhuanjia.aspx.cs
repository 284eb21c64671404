/*
 * Registers an expert in class_zhuanjia from the form fields, and resets the form when Button1 is
 * clicked. Submit1_ServerClick first requires the session value free_quanxian to be "0" and
 * otherwise redirects to the admin default page. It then looks the name up and inserts a row only
 * when no expert has that name and the page validators pass, reporting the outcome in the tishi
 * label.
 */
namespace free
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;

	/// <summary>
	///	class_zhuanjia 的摘要说明。
	/// </summary>
	public class class_zhuanjia : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox xingming;
		protected System.Web.UI.WebControls.TextBox email; //专家邮箱
		protected System.Web.UI.WebControls.DropDownList xueli; //学历
		protected System.Web.UI.WebControls.DropDownList zhicheng; //专家职称
		protected System.Web.UI.WebControls.TextBox jianli; //专家简历
		protected System.Web.UI.HtmlControls.HtmlInputButton Submit1;
		protected System.Web.UI.WebControls.RadioButtonList xingbie;
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Web.UI.WebControls.Label tishi;
		protected System.Web.UI.WebControls.Button Button1;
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
			this.Submit1.ServerClick += new System.EventHandler(this.Submit1_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Submit1_ServerClick(object sender, System.EventArgs e)
		{
            try
            {
                // Only "0" passes; a missing session key throws, and the catch redirects in the
                // same way. Redirect with one argument ends the request, so the database steps
                // below run only for "0".
                if (Session["free_quanxian"].ToString() != "0")
                {
                    Response.Write("<script>alert('您无权使用！！')</script>");
                    Response.Redirect("../admin/default.aspx");
                }
            }
            catch
            {
                Response.Write("<script>alert('您无权使用！！')</script>");
                Response.Redirect("../admin/default.aspx");
            }
            myconn = new SqlConnection(Session["str_connection"].ToString());
            myconn.Open();

            string sq = "select * from class_zhuanjia where xingming=@xingming";

            mycomm = new SqlCommand(sq, myconn);
            // The trimmed name is the uniqueness key, so entering the same name with extra spaces
            // still finds the existing expert.
            mycomm.Parameters.AddWithValue("@xingming", xingming.Text.Trim());
            SqlDataReader mydr1 = mycomm.ExecuteReader();
            // An existing row means nothing is inserted, and the user is asked to enter another
            // name.
            if (mydr1.Read())
            {
                tishi.Text = "该专家已经注册，请重新输入！";
                mydr1.Close();
                myconn.Close();
            }
            else
            {
                // When validation fails, nothing is written and tishi keeps its previous text.
                if (this.Page.IsValid == true)
                {

                    mydr1.Close();

                    //-------提交到数据库
                    sq = "Insert into class_zhuanjia(xingming,xingbie,zhicheng,xueli,jianli,email) values(@xingming,@xingbie,@zhicheng,@xueli,@jianli,@email)";

                    mycomm = new SqlCommand(sq, myconn);
                    mycomm.Parameters.AddWithValue("@xingming", xingming.Text.Trim());
                    mycomm.Parameters.AddWithValue("@xingbie", xingbie.SelectedValue.Trim());
                    mycomm.Parameters.AddWithValue("@zhicheng", zhicheng.SelectedValue.Trim());
                    mycomm.Parameters.AddWithValue("@xueli", xueli.SelectedValue.Trim());
                    mycomm.Parameters.AddWithValue("@jianli", jianli.Text.Trim());
                    mycomm.Parameters.AddWithValue("@email", email.Text.Trim());

                    // ExecuteNonQuery returns the number of rows affected, which is 1 for this
                    // single-row insert.
                    if (mycomm.ExecuteNonQuery() > 0)
                        tishi.Text = "专家注册成功！";
                    else
                        tishi.Text = "操作有误";
                }
            }
            myconn.Close();
		}

		/// <summary>
		/// Clears the text boxes and sets each drop-down list and the radio list back to its first
		/// item.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//重写
			tishi.Text="";
			xingming.Text="";
			xingbie.SelectedIndex = 0;
			zhicheng.SelectedIndex = 0;
			xueli.SelectedIndex = 0;
			jianli.Text="";
			email.Text="";
		}
	}
}
