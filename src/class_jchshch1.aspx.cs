/*
 * Restricts this page to sessions whose free_quanxian value is "0" and fills the mingcheng
 * drop-down with every shuming in class_jiaocheng. On Button2's server click, it looks up the
 * class_jiaocheng id of the selected shuming. It then inserts one class_wenti row from that id,
 * the numeric xuhao value and the trimmed neirong text. Page_Load creates myconn on every request
 * and leaves it closed, and the click handler reopens that same object, so the handler relies on
 * Page_Load having run first. The other three buttons only redirect.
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
	public class class_jchshch1 : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputButton Button2;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.Button Button4;
		protected System.Web.UI.WebControls.Button Button5;
		protected System.Web.UI.WebControls.Button Button3;
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Web.UI.WebControls.Label tishi;
		protected System.Web.UI.WebControls.DropDownList mingcheng;
		protected System.Web.UI.HtmlControls.HtmlInputText xuhao;
		protected System.Web.UI.HtmlControls.HtmlTextArea neirong;
		protected System.Data.SqlClient.SqlCommand mycomm;
		private void Page_Load(object sender, System.EventArgs e)
		{
			//在此处放置初始化页的用户代码
			try									
				{ if (Session["free_quanxian"].ToString()!="0")
				   {Response.Write("<script>alert('您无权使用！！')</script>");
				   Response.Redirect("../admin/default.aspx"); }} 
			catch 	{Response.Write("<script>alert('您无权使用！！')</script>");
				 // Also reached when free_quanxian is missing from the session: calling ToString
				 // on the null entry throws, and the visitor is sent to the same admin page as for
				 // a non-"0" value.
				 Response.Redirect("../admin/default.aspx");}
			//创建数据库连接对像
			myconn=new SqlConnection(Session["str_connection"].ToString()); 
			//定义要执行的SQL语句
			string str;
			// The query runs on every request, but items are added only on the first one, so
			// postbacks do not append the list a second time.
			str="select shuming from class_jiaocheng ";
			//打开数据库
			myconn.Open();
			//执行SQL语句
			SqlDataAdapter myadapter=new SqlDataAdapter(str,myconn);
			DataTable mydata=new DataTable();
			//给SqlDataAdapter中添加表
			myadapter.Fill(mydata);
			//命名表
			mydata.TableName="shuming";
			//如果表中有数据
			if(mydata.Rows.Count>0)
				{ 
					//循环给其绑定数据进行显示的控件中
					if(!this.IsPostBack)
					for (int i=0;i<=mydata.Rows.Count-1;i++)	
                      this.mingcheng.Items.Add(mydata.Rows[i]["shuming"].ToString());      
					//关闭数据库  
					myconn.Close();
				}
			else{	this.tishi.Text="";
				// With no rows the list stays empty and only tishi is blanked.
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
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			this.Button2.ServerClick += new System.EventHandler(this.Button2_ServerClick);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
           
		private void Button3_Click(object sender, System.EventArgs e)
		     {//跳转到管理框架
			Response.Redirect("class_guanli.aspx");
		     }
		
		private void Button1_Click(object sender, System.EventArgs e)
		    {//跳转到录入文本页面
			Response.Redirect("class_jchshch.aspx");
		    }


		private void Button4_Click(object sender, System.EventArgs e)
		    {//跳转到录入文本页面
			Response.Redirect("class_jchshch2.aspx");
		    }


		private void Button2_ServerClick(object sender, System.EventArgs e)
		    {//定义要使用的SQL语句
		     // myconn is the connection Page_Load created earlier in this same request; it was
		     // left closed, so it can be opened again here.
		     string str;
		     //定义SQL语句
		     str="select id from class_jiaocheng where shuming=@shuming";
		     //打开数据
		     myconn.Open();
		     //执行SQL语句
			 mycomm=new SqlCommand(str,myconn);
			 // ExecuteScalar returns the id column of the first matching row, or null when no
			 // class_jiaocheng row has this shuming.
			 mycomm.Parameters.Add(new SqlParameter("@shuming",this.mingcheng.SelectedValue.Trim()));
		     Int32 num=0;
			 // found carries the lookup result past the first Close; when it stays false, no
			 // insert is attempted.
			 bool found=false;
		     //如果有返回结果
			 if (mycomm.ExecuteScalar()!=null)
			    {//出入新数据前先关闭数据库
				 // The query is executed a second time to read the value, separately from the null
				 // test above.
				 num=Convert.ToInt32(mycomm.ExecuteScalar().ToString());
			     myconn.Close();
				 found=true;}
		     else
			    {this.tishi.Text="";
			     //数据操作后关闭
			     myconn.Close();
			    }//定义SQL操作语句
		if (found==true)
		  {	str="Insert into class_wenti(jiaocheng_id,id,neirong) values(@jiaocheng_id,@id,@neirong)";  
			//打开数据
			myconn.Open();
			try{
			//执行sql语句
			mycomm=new SqlCommand(str,myconn);
			mycomm.Parameters.Add(new SqlParameter("@jiaocheng_id",num));
			// xuhao must hold integer text: Convert.ToInt32 throws on empty or non-numeric input,
			// and the finally block still closes the connection.
			mycomm.Parameters.Add(new SqlParameter("@id",Convert.ToInt32(this.xuhao.Value.Trim())));
			mycomm.Parameters.Add(new SqlParameter("@neirong",this.neirong.Value.Trim()));
			//检测是否有记录被添加
		if (mycomm.ExecuteNonQuery()>0)
			   {//弹出提示对话框
				 Response.Write("<script>alert('问题录入成功！')</script>");
				 //数据库操作后关闭
				 myconn.Close();
			   }
		else
			   { //弹出提示对话框
				 Response.Write("<script>alert('操作有误')</script>");
				 //数据库操作后进行关闭
				 myconn.Close();
			   }
			}finally{myconn.Close();}
				found=false;}
		    }
	}
}
