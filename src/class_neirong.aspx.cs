/*
 * Builds the page for one wenti of one jiaocheng, chosen by the jiaocheng_id and wenti_id request
 * parameters. It stores the shuming in session, along with the id and neirong of the class_wenti
 * rows numbered one below and one above wenti_id and the neirong of wenti_id itself. It then
 * appends one table row to wenti for each class_zhijie entry of that pair, in xuhao_id order. All
 * queries share one connection, opened at the start and closed at the end.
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
	/// class_neirong 的摘要说明。
	/// </summary>
	public class class_neirong : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlTable wenti;
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Data.SqlClient.SqlCommand mycomm;
		private void Page_Load(object sender, System.EventArgs e)
		{
		       //获到点击传来的参数值
				string a_id=Request.Params["jiaocheng_id"];
				// w_id is sent as a string parameter and is used in the SQL arithmetic below.
				string w_id=Request.Params["wenti_id"];
		//创造一个数据库连接对象
			myconn=new SqlConnection(Session["str_connection"].ToString()); 
 			//定义要执行的SQL语句
			string str;
			//定义SQL语句
			 str="SELECT shuming FROM class_jiaocheng WHERE (id = @a_id) ";  
		    //打开数据库
			myconn.Open();
			//创造命令
			mycomm=new SqlCommand(str,myconn); 
			mycomm.Parameters.Add(new SqlParameter("@a_id",a_id));
		if (mycomm.ExecuteScalar()!=null)
			{ 
		        // Executed a second time to read the value; when no row matches,
		        // Session["shuming"] keeps any earlier value.
		        Session["shuming"]=mycomm.ExecuteScalar().ToString();
			}
			
			//定义要使用的SQL语句
			str="SELECT id,neirong FROM class_wenti WHERE (jiaocheng_id= @a_id and id = @w_id-1) ";
		    //查询数据
			//定义一个适配器
			SqlDataAdapter myadapter2=new SqlDataAdapter(str,myconn);
			// The previous neighbour must have id exactly w_id-1, e.g. wenti_id 5 looks up id 4; a
			// gap in the numbering leaves shge and proer empty even if lower ids exist.
			myadapter2.SelectCommand.Parameters.Add(new SqlParameter("@a_id",a_id));
			myadapter2.SelectCommand.Parameters.Add(new SqlParameter("@w_id",w_id));
			DataTable mydata2=new DataTable();
			//用匹配器来填充数
			myadapter2.Fill(mydata2);
			mydata2.TableName="zhuanjia";
			
		// Empty strings, not a missing key, mark the absence of a previous neighbour.
		if(mydata2.Rows.Count>0)
		     { Session["shge"]=mydata2.Rows[0]["id"].ToString();
				   Session["proer"]=mydata2.Rows[0]["neirong"].ToString();}
		else {  Session["shge"]="";
				   Session["proer"]="";   } 
		//定义一个数据集，以便存储通过数据库查找的数据
			//定义要使用的SQL语句
			str="SELECT id,neirong FROM class_wenti WHERE (jiaocheng_id= @a_id and id = @w_id+1) ";
		    //查询数据
			//定义一个适配器
			SqlDataAdapter myadapter3=new SqlDataAdapter(str,myconn);
			// The next neighbour is id w_id+1, e.g. 6 for wenti_id 5; xiage and next become empty
			// strings when it is absent.
			myadapter3.SelectCommand.Parameters.Add(new SqlParameter("@a_id",a_id));
			myadapter3.SelectCommand.Parameters.Add(new SqlParameter("@w_id",w_id));
			DataTable mydata3=new DataTable();
			//用匹配器来填充数据集
			myadapter3.Fill(mydata3);
			mydata3.TableName="zhuanjia";
		    if(mydata3.Rows.Count>0)
		      { Session["xiage"]=mydata3.Rows[0]["id"].ToString();
				       Session["next"]=mydata3.Rows[0]["neirong"].ToString(); }
			else { Session["xiage"]="";
				     Session["next"]=""; }

		//定义一个数据集，以便存储通过数据库查找的数据
			//定义要使用的SQL语句
			str="SELECT neirong FROM class_wenti WHERE (jiaocheng_id= @a_id and id = @w_id) ";
		    //查询数据
		     mycomm=new SqlCommand(str,myconn);
		     mycomm.Parameters.Add(new SqlParameter("@a_id",a_id));
		     mycomm.Parameters.Add(new SqlParameter("@w_id",w_id));
		//如果有返回结果
		     if (mycomm.ExecuteScalar()!=null)
			      {
				    // Unlike the neighbour slots, Session["wenti"] is not cleared when nothing
				    // matches, so an earlier value can remain.
				    Session["wenti"]=mycomm.ExecuteScalar().ToString();	}
 			//定义要执行的SQL语句
			str="SELECT  xuhao_id,neirong,tupian FROM class_zhijie WHERE (shuming_id = @a_id and wenti_id=@w_id) ORDER BY xuhao_id";
			//中间类 用于执行SQL语句 
			//定义一个适配器
			SqlDataAdapter myadapter7=new SqlDataAdapter(str,myconn);
			myadapter7.SelectCommand.Parameters.Add(new SqlParameter("@a_id",a_id));
			myadapter7.SelectCommand.Parameters.Add(new SqlParameter("@w_id",w_id));
			DataTable mydata7=new DataTable();
			//用匹配器来填充数
			myadapter7.Fill(mydata7);
			mydata7.TableName="neirong";
			//创造与显示出数据库查到的内容
			if(mydata7.Rows.Count>0)
			{ for (int i=0;i<=mydata7.Rows.Count-1;i++)
				{	//创造一次个行
					// Each entry becomes three cells: a 20px empty cell, the content cell and
					// another 20px empty cell, which give side margins.
					HtmlTableRow myrow1=new HtmlTableRow();
					//创造表的单元格
				    HtmlTableCell mycell1=new HtmlTableCell();
                    mycell1.Width="20px";
					mycell1.Controls.Add(new LiteralControl(""));
					//中间列不想显示任何自内容 而是边界处理
					myrow1.Cells.Add(mycell1);
					//定义一个行加一个空的2格的内容
					mycell1=new HtmlTableCell();
					string tupian1;
					// A trimmed tupian of exactly "1" means no picture and emits only a line
					// break; any other value, including an empty one, becomes the src of a 400 by
					// 300 image.
					if (mydata7.Rows[i]["tupian"].ToString().Trim()!="1")
					tupian1="<center><IMG alt=''width='400' height='300' src='"+
				mydata7.Rows[i]["tupian"].ToString()+ "'></center></div>";
				else 
				{tupian1="<br>";}
					mycell1.Controls.Add(new
LiteralControl("<div><br><FONT face='宋体'>"+
				mydata7.Rows[i]["neirong"].ToString() + "</FONT><br>"+  
				 tupian1 + "</div>")); 
					myrow1.Cells.Add(mycell1);
					mycell1=new HtmlTableCell();
                    mycell1.Width="20px";
					mycell1.Controls.Add(new LiteralControl(""));
					//中间列不想显示任何自内容 而是边界处理
					myrow1.Cells.Add(mycell1);
					//加行入表
					this.wenti.Rows.Add(myrow1);
				}		
			   }
			     // A single Close covers every query above, because they all share this
			     // connection.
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
