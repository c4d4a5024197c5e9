/*
 * Party-building home page. On first load it shows the lead "教育活动" article with its image and
 * link, then fills seven headline grids. Each grid is filled from Info.GetHeadlines with its own
 * category and two numeric arguments. Postbacks rebind nothing, leaving the controls to view
 * state.
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using IThn.WebModules.OuterNet.Business;

	/// <summary>
	/// Summary description for WebForm4.
	/// </summary>
	public class PartyDefault : System.Web.UI.Page
	{
		#region 页面控件声明
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.HyperLink HyperLink8;


		#region 头条
		protected System.Web.UI.WebControls.DataGrid Direct;
		protected System.Web.UI.WebControls.DataGrid Heigh;
		protected System.Web.UI.WebControls.DataGrid RedWhite;
		protected System.Web.UI.WebControls.DataGrid stardy;
		protected System.Web.UI.WebControls.DataGrid Idea;
		protected System.Web.UI.WebControls.Image headimg;
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.DataGrid eduActive;
		#endregion

		protected System.Web.UI.WebControls.DataGrid eduFile;
		protected System.Web.UI.WebControls.HyperLink Hyperlink9;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		#region 页面绑定数据

		private void Page_Load(object sender, System.EventArgs e)
		{//页面加载代码
			if(!Page.IsPostBack)
			{
				HeadLine();//首条信息
				DGBind(Heigh,"高层动态",12,9);
				DGBind(RedWhite,"反腐倡廉",12,9);
				DGBind(stardy,"学习篇目",12,7);
				DGBind(Idea,"心得体会",12,7);
				DGBind(Direct,"各地新闻",12,7);
				// The two education grids pass 17 and 15, while the others pass 12 with 9 or 7;
				// DGBind hands both numbers to GetHeadlines unchanged.
				DGBind(eduActive,"教育活动",17,15);
				DGBind(eduFile,"教育文件",17,15);
			}
		}

		#region 方法程序
		public void HeadLine()
		{//首条信息

            IThn.WebModules.OuterNet.Business.Info headinfo = new Info();
			headinfo.Out_Category="教育活动";
			// Rows[0] throws when the category returns no headline. The title is a raw anchor to
			// PartyDetails.aspx that opens in a new window and carries the id as the only query
			// parameter.
			DataRow dr=headinfo.SelectHeadLine().Tables[0].Rows[0];
			headimg.ImageUrl="../OuterNet/InfoImg/"+dr["Hea_PicPath"].ToString();
			title.Text="<a href=\"PartyDetails.aspx?id="+dr["Out_ID"].ToString()+"\" target=\"_blank\">" +dr["Out_Title"].ToString()+"</a>";
		}

		private void DGBind(DataGrid dg,string Inf_Category,int NumbFont,int rsCount)
		{
            // Each call uses a fresh Info and binds the grid at once with what GetHeadlines
            // returns.
            IThn.WebModules.OuterNet.Business.Info headline = new Info();					
			dg.DataSource=headline.GetHeadlines(Inf_Category,NumbFont,rsCount);
			dg.DataBind();
		}
		#endregion

		#endregion
	}
}
