 /*
  * Lets the student named in the free_xueyuan cookie view and edit their own row in
  * class_student_information. On the first request Page_Load fills the controls from that row.
  * Button1_Click writes the edited values back, keyed by the cookie name, and Button2_Click goes
  * to class_study.aspx.
  */
 namespace free
{
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	/// <summary>
	///	ziliaogenggai 的摘要说明。
	/// </summary>
	public class ziliaogenggai : System.Web.UI.Page
    {
        protected System.Data.SqlClient.SqlConnection myconn;
        protected System.Web.UI.WebControls.Label name;
        protected System.Web.UI.HtmlControls.HtmlTable jiaocheng;
        /// <summary>
        /// TextBox1 shows stu_name; TextBox3 to TextBox9 hold the id card, birthday, city, phone,
        /// QQ, email and address, in that order.
        /// </summary>
        protected System.Web.UI.WebControls.TextBox TextBox1;
        protected System.Web.UI.WebControls.TextBox TextBox3;
        protected System.Web.UI.WebControls.TextBox TextBox4;
        protected System.Web.UI.WebControls.TextBox TextBox5;
        protected System.Web.UI.WebControls.TextBox TextBox6;
        protected System.Web.UI.WebControls.TextBox TextBox7;
        protected System.Web.UI.WebControls.TextBox TextBox8;
        protected System.Web.UI.WebControls.TextBox TextBox9;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected System.Web.UI.WebControls.Label tishi;
        protected System.Data.SqlClient.SqlCommand mycomm;

        /// <summary>
        /// Without the cookie, the exception leads to class_error.aspx, and Redirect ends the
        /// request there.
        /// </summary>
        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            try { name.Text = Request.Cookies["free_xueyuan"].Value.ToString(); }//替换其他网站请用Session读取
            catch { Response.Redirect("class_error.aspx"); }


            string sql = "SELECT  * FROM class_student_information where stu_name=@stu_name ";
            // A new connection is created on every request, postbacks included, because
            // Button1_Click opens myconn without creating it and Load runs before click handlers.
            myconn = new SqlConnection(Session["str_connection"].ToString());
            // The controls are filled only on the first load, so a postback keeps the user's
            // edited values instead of reloading them from the database.
            if (!this.IsPostBack)
            {
            myconn.Open();

            mycomm = new SqlCommand(sql, myconn);
            mycomm.Parameters.AddWithValue("@stu_name", Request.Cookies["free_xueyuan"].Value.ToString());
            SqlDataReader mydr = mycomm.ExecuteReader();
            if (mydr.Read())
            {
                TextBox1.Text = mydr["stu_name"].ToString();
                // Only an exact "男" selects the first item; any other value, including an empty
                // one, selects the second. The list therefore needs at least two items.
                if (mydr["stu_sex"].ToString() == "男")
                {
                    RadioButtonList1.Items[0].Selected = true;
                }
                else
                {
                    RadioButtonList1.Items[1].Selected = true;
                }
                TextBox3.Text = mydr["stu_idcard"].ToString();
                // Convert.ToDateTime throws on a DBNull birthday. The date is shown in the current
                // culture's short date pattern.
                DateTime mydate = Convert.ToDateTime(mydr["stu_birthday"]);
                TextBox4.Text = mydate.Date.ToShortDateString();
                TextBox5.Text = mydr["stu_city"].ToString();
                TextBox6.Text = mydr["stu_phone"].ToString();
                TextBox7.Text = mydr["stu_qq"].ToString();
                TextBox8.Text = mydr["stu_email"].ToString();
                TextBox9.Text = mydr["stu_address"].ToString();
            }
            mydr.Close();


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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Button2.Click += new System.EventHandler(this.Button2_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button2_Click(object sender, System.EventArgs e)
        {
            Response.Redirect("class_study.aspx");
        }

        /// <summary>
        /// If any step throws, for example when the birthday text can't be parsed, the finally
        /// block still closes the connection, but the exception is not caught here.
        /// </summary>
        private void Button1_Click(object sender, System.EventArgs e)
        {
            myconn.Open();
            try
            {
            string sql;

            sql = "update class_student_information set stu_email=@stu_email,stu_sex=@stu_sex,stu_phone=@stu_phone," +
                "stu_qq=@stu_qq,stu_address=@stu_address,stu_birthday=@stu_birthday,stu_idcard=@stu_idcard," +
                "stu_city=@stu_city where stu_name=@stu_name ";

            mycomm = new SqlCommand(sql, myconn);
            mycomm.Parameters.AddWithValue("@stu_email", TextBox8.Text.Trim());
            // The sex is stored as the selected item's value, not its text.
            mycomm.Parameters.AddWithValue("@stu_sex", RadioButtonList1.SelectedValue);
            mycomm.Parameters.AddWithValue("@stu_phone", TextBox6.Text.Trim());
            mycomm.Parameters.AddWithValue("@stu_qq", TextBox7.Text.Trim());
            mycomm.Parameters.AddWithValue("@stu_address", TextBox9.Text.Trim());
            mycomm.Parameters.AddWithValue("@stu_birthday", Convert.ToDateTime(TextBox4.Text.Trim()));
            mycomm.Parameters.AddWithValue("@stu_idcard", TextBox3.Text.Trim());
            mycomm.Parameters.AddWithValue("@stu_city", TextBox5.Text.Trim());
            // The row is chosen by the cookie name, not TextBox1, so editing the name box changes
            // nothing.
            mycomm.Parameters.AddWithValue("@stu_name", Request.Cookies["free_xueyuan"].Value.ToString());
            // Only exactly one updated row counts as success; zero rows, when the cookie name has
            // no record, shows the retry message.
            if (mycomm.ExecuteNonQuery() == 1)
            {
                tishi.Text = "资料更改成功";
            }
            else
            {
                tishi.Text = "输入有误，请重试！";
            }

            }
            finally
            {
            myconn.Close();
            }
        }
    }
}
