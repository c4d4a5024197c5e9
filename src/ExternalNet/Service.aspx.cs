/*
 * Service page. On every request it binds the service-guide DataList with articles of category
 * "办事指南" and the download DataList with downloads of category "外网". It also fills two news grids
 * through GetHeadlines with 7 and 10. FormatIntro trims long titles to 18 characters plus "．．．".
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
    using IThn.WebModules.SmartMenu.Business;
    using IThn.WebModules.OuterNet.Business;



	/// <summary>
	/// Summary description for WebForm8.
	/// </summary>
	public class Service : System.Web.UI.Page
	{
		#region 页面控件声明
		protected System.Web.UI.WebControls.DataList guider;
		protected System.Web.UI.WebControls.DataGrid UnInfo;
		protected System.Web.UI.WebControls.DataGrid NewsRep;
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
		protected System.Web.UI.WebControls.DataList downcenter;
		#region 页面控制程序
		private void Page_Load(object sender, System.EventArgs e)
		{
			InfodgDataBind("办事指南");
			downlistDataBind();
			DGBind(UnInfo,"综合新闻",7,10);
			DGBind(NewsRep,"最新报道",7,10);
		}
		private void DGBind(DataGrid dg,string Inf_Category,int NumbFont,int rsCount)
		{
            IThn.WebModules.OuterNet.Business.Info headline = new Info();					
			dg.DataSource=headline.GetHeadlines(Inf_Category,NumbFont,rsCount);
			dg.DataBind();
		}
		public void InfodgDataBind(string subCategory)
		{
            IThn.WebModules.OuterNet.Business.Info geninfo = new Info();
			// The category is set on the Info object before SelectCategoryOuterNetInfos runs, and
			// the first table's default view is bound.
			geninfo.Out_Category=subCategory;
			guider.DataSource=geninfo.SelectCategoryOuterNetInfos().Tables[0].DefaultView;
			guider.DataBind();
		}
		public void downlistDataBind()
		{
            // The local variable shadows the downcenter field, so here downcenter is the Download
            // query object and this.downcenter is the DataList it fills.
            IThn.WebModules.SmartMenu.Business.Download downcenter = new Download();
			downcenter.Dow_Category="外网";
			this.downcenter.DataSource=downcenter.SelectDownloads().Tables[0].DefaultView;
			this.downcenter.DataBind();
		}
		public string FormatIntro(object intro)
		{//!!!用于遍历程序的列表题目的长短程序
			string s;
			s=intro.ToString();
			if(s.Length>18)
			{
				// For example, a 20-character title becomes its first 18 characters plus "．．．";
				// shorter titles pass through unchanged.
				s=s.Substring(0,18)+"．．．";
			}
			return s;
		}
		#endregion

	}
}
