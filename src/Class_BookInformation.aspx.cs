/*
 * Lists the rows of class_jiaocheng in DataGrid1 and lets a user tick rows to add them to an
 * in-memory cart shown in ShopingCart. The user is identified by the free_xueyuan cookie, which is
 * copied into Session user_id; if the cookie is missing, the user is sent to class_error.aspx. For
 * each ticked row, Button1_Click appends a cart row and adds cell 4 to a running total. It then
 * looks up the id by shuming and inserts a class_student_buybook row for that user.
 * InitializeComponent runs from OnInit on every request, so the grid is rebound and the cart
 * starts empty each time.
 */
namespace free 
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;


	public class class_bookinformation : System.Web.UI.Page
	{
		/// <summary>
		/// Created and opened in binding and reused by Button1_Click, so binding must run before
		/// any click handler.
		/// </summary>
		private SqlConnection myconn;

		protected System.Web.UI.WebControls.DataGrid DataGrid1;
		protected System.Web.UI.WebControls.Button Button1;
		/// <summary>
		/// Rebuilt with two columns in InitializeComponent on each request, so rows added by a
		/// click are not kept for the next postback.
		/// </summary>
		protected System.Data.DataTable Cart;
		protected System.Web.UI.WebControls.DataGrid DataGrid2;
		protected System.Web.UI.WebControls.DataGrid ShopingCart;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.HtmlControls.HtmlTable mytable1;
		protected System.Web.UI.HtmlControls.HtmlTable mytable2;
		protected System.Data.DataView CartView;
		//**********************
		// 绑定 DataGrid
		//**********************
		private void binding() 
		{
			// Session str_connection must hold the connection string before this page loads,
			// because ToString on a missing entry throws.
			this.myconn = new SqlConnection(Session["str_connection"].ToString());
			myconn.Open();
            // Button1_Click reads cell 0 and cell 4 of each grid row, so the grid's column layout
            // must keep the name and price at those positions.
            string mysql = "SELECT shuming,id,zhuanjia_xingming,shichang,xuefei FROM class_jiaocheng ";

			DataSet myds1 = new DataSet();
			SqlDataAdapter myds2 = new SqlDataAdapter(mysql,this.myconn); 
			myds2.Fill(myds1,"class_jiaocheng");
			DataGrid1.DataSource = myds1.Tables["class_jiaocheng"].DefaultView;
			DataGrid1.DataBind();    
			myconn.Close();   
		}
		//***********************
		//绑定 购物车DataGrid
		//************************
		private void ShopCart_binding(DataGrid Grid,DataView View ) 
		{
			Grid.DataSource = View;
			Grid.DataBind();
		}
		
		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// InitializeComponent does the grid binding, cart setup and cookie check, and it runs
		/// before base.OnInit, so all of this happens on postbacks too.
		/// </summary>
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
			this.Cart    = new System.Data.DataTable();
			this.CartView = new System.Data.DataView();
			((System.ComponentModel.ISupportInitialize)(this.Cart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.CartView)).BeginInit();
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			((System.ComponentModel.ISupportInitialize)(this.Cart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.CartView)).EndInit();

			binding() ;// 绑定 DataGrid

			// 购物车里的内容
			this.Cart = new DataTable(); 
			// 定义购物车的列数
			this.Cart.Columns.Add(new DataColumn("课程名称")); 
			this.Cart.Columns.Add(new DataColumn("学费(元)"));
			// 绑定购物车信息
			this.CartView = new DataView(Cart); 

			 try{
				Session["user_id"]=Request.Cookies["free_xueyuan"].Value.ToString();

				}
                catch
				{
				    Response.Redirect("class_error.aspx");
				}
		}
		#endregion

		/// <summary>
		/// Walks every grid row and handles each ticked CheckBook box in turn. bookprice is the
		/// running sum of ticked rows; for example, ticks at 30 and 45.5 give 75.5, and Label3
		/// shows the total as of the last successful insert.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			int i;    // 用于确定用户在书的列表中是否查到相应该书
			double bookprice = 0.0;  // 用于确定所购买图书的总价

			for(i=0;i<DataGrid1.Items.Count;i++)
			{
				DataGridItem ItemCollection = DataGrid1.Items[i];
				DataRow NewRow;
				CheckBox myinput = (CheckBox) ItemCollection.FindControl("CheckBook");

				if(myinput.Checked==true)
				{
					// 如果用户选中购物车中的书目，则将该书加入购物车
					// 获得所选条目中的书名和价格
					string BookName = ItemCollection.Cells[0].Text;
					string BookPrice=ItemCollection.Cells[4].Text;
					// 使用数据行变量 NewRow
					NewRow = Cart.NewRow();
					NewRow[0] = BookName; 
					NewRow[1] = BookPrice;
					// The cart row is added before the price parse and database work, so it stays
					// in the cart even if those steps fail.
					Cart.Rows.Add(NewRow);
					// 对所选书的价格求和
					bookprice = bookprice + System.Double.Parse(BookPrice.ToString());
					




							//****************
				            //获得所选课程的编号
							// *********************
					myconn.Close();
					// Close then Open leaves the connection open for this row, whatever state the
					// previous iteration left it in.
					myconn.Open();
                    string sql1="SELECT id FROM class_jiaocheng WHERE shuming=@shuming";

					SqlCommand mycomm1=new SqlCommand(sql1,myconn);
					mycomm1.Parameters.Add(new SqlParameter("@shuming",BookName.ToString()));
					SqlDataReader myreader1 = mycomm1.ExecuteReader();
				
                     try
					 {
						// Only the first row matching shuming is used; with no match, nothing is
						// inserted and the views are not switched.
						if(myreader1.Read())
					    {
							int boock_id=System.Int32.Parse(myreader1.GetValue(0).ToString());
							myreader1.Close();
							sql1="INSERT INTO class_student_buybook(stu_name,book_id) VALUES(@stu_name,@book_id)";
							SqlCommand mycomm2=new SqlCommand(sql1,myconn); 
							mycomm2.Parameters.Add(new SqlParameter("@stu_name",Session["user_id"].ToString()));
							mycomm2.Parameters.Add(new SqlParameter("@book_id",boock_id));
							// Any exception raised from the read onward goes to the catch below,
							// which shows its label text and alert instead of switching views.
							mycomm2.ExecuteNonQuery();
							//显示购物车
							ShopingCart.Visible=true;
							// Hides the course list and button so that the cart, labels and link
							// are what remain visible.
							DataGrid1.Visible=false;
							Button1.Visible=false ;
							Label1.Visible=true;
							Label1.Text="已购教程信息";
							Label2.Visible=true;
							//显示商品金额
							Label3.Text=bookprice.ToString();
							HyperLink1.Visible=true;


						}

					 }
					  catch 
					 {
						 Label1.Visible=true;
						 Label1.Text="至少选择一门课程";
						 Response.Write("<script>alert('对不起，您已经购买了该课程！')</script>");

						 
					 }
				}
                                    
					// 将购物车页面与DataGRID连接在一起
					ShopCart_binding(ShopingCart, this.CartView) ;
			}
			// Close does nothing if the connection is already closed, for example when no box was
			// ticked and binding had closed it.
			myconn.Close();
				
		}

		private void DataGrid1_SelectedIndexChanged(object sender, DataGridItemEventArgs e)
		{
			
			CheckBox myinput = (CheckBox) e.Item.FindControl("CheckBook");
		}

	}
}
