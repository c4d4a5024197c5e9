/*
 * Lists the publications of one category in a grid. The CatgID from the request picks a name from
 * a four-entry list. Page_Load shows that name in lblCatg, and PubDgBind passes it as @pubCatg to
 * Sp_PubRead and binds the result to dgContent. PubDgBind parses CatgID from the request itself,
 * so it is not passed in.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Configuration;
using System.Data.SqlClient;

namespace ralralix.Webs.Pub
{
	/// <summary>
	/// PublicPage 的摘要说明。
	/// </summary>
	public class PublicPage : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid dgContent;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label lblCatg;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				string[] pubStr={"新闻发布","电子公告","工作简报","大事记"};
				int CatgID;
				try
				{
					CatgID=Convert.ToInt32(Request.Params["CatgID"].Trim());
				}catch(NullReferenceException)
				{
					CatgID=0;
				}
				// CatgID must be 0 to 3. A missing value gives 0, and any other number throws
				// IndexOutOfRangeException.
				this.lblCatg.Text=pubStr[CatgID];
				PubDgBind();
			}
		}
		string strconn=ConfigurationSettings.AppSettings["ConnectionString"];
		#region 数据库处理
		private void PubDgBind()
		{
			string[] pubStr={"新闻发布","电子公告","工作简报","大事记"};
			int CatgID;
			try
			{
				CatgID=Convert.ToInt32(Request.Params["CatgID"].Trim());
			}catch(NullReferenceException)
			{
				CatgID=0;
			}
			string pubCatg=pubStr[CatgID].Trim();
			SqlConnection conn=new SqlConnection(strconn);
			SqlCommand cmd=new SqlCommand("Sp_PubRead",conn);
			cmd.CommandType=CommandType.StoredProcedure;
			SqlParameter catg=new SqlParameter("@pubCatg",SqlDbType.VarChar,50);
			cmd.Parameters.Add(catg);
			catg.Value=pubCatg;
			DataSet ds=new DataSet();
			conn.Open();
			SqlDataAdapter da=new SqlDataAdapter();
			da.SelectCommand=cmd;
			da.Fill(ds,"pubinfo");

            // The table is already filled at this point, so DataBind does not need the connection,
            // which is closed afterwards.
            dgContent.DataSource=ds.Tables["pubinfo"];
			dgContent.DataBind();
			conn.Close();
		}

		#endregion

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
			this.dgContent.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgContent_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void dgContent_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Header, footer and pager items match neither branch, so only data rows get hover
			// scripts. Mouseout restores each row's own background, which differs between plain
			// and alternating rows.
			ListItemType itemType=e.Item.ItemType;
			if(itemType==ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#dedfde';";
				e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			}
			else if(itemType==ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#ffffff';";
				e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			}
		}
	}
}
