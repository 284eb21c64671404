/*
 * Builds the public course table. Page_Load reads every class_jiaocheng row ordered by id and
 * appends one HtmlTableRow per row to jiaocheng. Each row has six cells: a link to
 * class_jiaocheng.aspx with the id, and a link to class_zhuanjiaziliao.aspx with the trimmed
 * zhuanjia_xingming. Then come a link to class_wenti.aspx with the id, the shichang and xuefei
 * values as text, and a link to class_zhucegoumai.aspx. There is no IsPostBack check, so the rows
 * are rebuilt on each request.
 */
namespace free
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using System.Data.SqlClient;

	public class webclass : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.TextBox pass;
		protected System.Web.UI.WebControls.Button denglu;
		
		
		
		protected System.Data.SqlClient.SqlConnection myconn;
		protected System.Data.SqlClient.SqlCommand mycomm;
		protected System.Web.UI.HtmlControls.HtmlTable jiaocheng;

			
		private void Page_Load(object sender, System.EventArgs e)
		{  string strSQL="SELECT  * FROM class_jiaocheng  ORDER BY id";
		   myconn=new SqlConnection(Session["str_connection"].ToString());
			 myconn.Open();

             SqlDataAdapter myda=new SqlDataAdapter(strSQL,myconn);
			 System.Data.DataTable t=new System.Data.DataTable();
			 myda.Fill(t);
			 t.TableName="wenti";
			 // Closed right after Fill, because the rows are built from the in-memory table.
			 myconn.Close();

			// An empty result adds no rows, leaving only the rows defined in markup.
			if(t.Rows.Count>0)
			{
				 System.Web.UI.HtmlControls.HtmlTableRow myrow;
				 System.Web.UI.HtmlControls.HtmlTableCell mycell;


				
				// j runs from 0 to Count-1; for example, 3 rows give j = 0, 1, 2.
				for(int j=0;j<=t.Rows.Count-1;j++)
				{
					myrow=new System.Web.UI.HtmlControls.HtmlTableRow();

					//创建资源
					mycell=new System.Web.UI.HtmlControls.HtmlTableCell();
					mycell.Height="20px";
					// The href and link text are joined from the column values directly into
					// literal HTML.
					mycell.Controls.Add(new LiteralControl("<a title='点击查看本教程概要' href='class_jiaocheng.aspx?jiaocheng_id="+t.Rows[j]["id"].ToString()+"'>"+t.Rows[j]["shuming"].ToString()+"</a>")); 
						
					myrow.Cells.Add(mycell);
					mycell = new System.Web.UI.HtmlControls.HtmlTableCell();
					mycell.Height="20px";
					mycell.Align="center";
					// Trimmed in the query string but untrimmed in the link text.
					mycell.Controls.Add(new LiteralControl("<a title='点击查看专家资料' href='class_zhuanjiaziliao.aspx?zhuanjia="+t.Rows[j]["zhuanjia_xingming"].ToString().Trim()+"'>"+t.Rows[j]["zhuanjia_xingming"].ToString()+"</a>"));

					myrow.Cells.Add(mycell);

					mycell = new System.Web.UI.HtmlControls.HtmlTableCell();
					mycell.Height="20px";
					mycell.Align="center";
					mycell.Controls.Add(new LiteralControl("<a href='class_wenti.aspx?jiaocheng_id="+t.Rows[j]["id"].ToString()+"'>免费试学</a>"));
					myrow.Cells.Add(mycell);




			    	mycell = new System.Web.UI.HtmlControls.HtmlTableCell();
					mycell.Height="20px";
					mycell.Align="center";
					mycell.Controls.Add(new LiteralControl(t.Rows[j]["shichang"].ToString()));
			
					myrow.Cells.Add(mycell);


					mycell=new System.Web.UI.HtmlControls.HtmlTableCell();
					mycell.Height="20px";
					mycell.Align="center";
					mycell.Controls.Add(new LiteralControl(t.Rows[j]["xuefei"].ToString()));

					myrow.Cells.Add(mycell);

					mycell=new System.Web.UI.HtmlControls.HtmlTableCell();
				    mycell.Height="20px";
					// The same buy link is used for every row and carries no id.
					mycell.Controls.Add(new LiteralControl("<a href='class_zhucegoumai.aspx'>立即购买</a>"));
					myrow.Cells.Add(mycell);
					
					this.jiaocheng.Rows.Add(myrow);
				}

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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
