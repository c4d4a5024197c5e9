/*
 * Search results page fed by the Header control's redirect. The category and key request
 * parameters build a SQL title search over OuterNetInfo. Archives.SelectSearchArchiveses runs that
 * search and the results fill a paged InfoTable, beside two news grids. The pager and Go buttons
 * change CurrentPageIndex and call searchDataBind again. That call re-reads the parameters from
 * the URL, reruns the query and refreshes the page labels.
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
    using IThn.WebModules.Archives.Business;
    using IThn.WebModules.OuterNet.Business;

	/// <summary>
	/// Summary description for WebForm9.
	/// </summary>
	public class Search : System.Web.UI.Page
	{
		#region 页面控件声明
		protected System.Web.UI.WebControls.DataGrid NewsRep;
		protected System.Web.UI.WebControls.DataGrid UnInfo;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid InfoTable;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Button btnGo;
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
            btnFirst.Click += new EventHandler(PagerButtonClick);
            btnPrev.Click += new EventHandler(PagerButtonClick);
            btnNext.Click += new EventHandler(PagerButtonClick);
            btnLast.Click += new EventHandler(PagerButtonClick);
            btnGo.Click+=new EventHandler(btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region 页面绑定数据程序
		private void Page_Load(object sender, System.EventArgs e)
		{	
			if(!Page.IsPostBack)
			{
				// The category is HTML-encoded before display; a missing category parameter makes
				// ToString throw.
				Label1.Text=HttpUtility.HtmlEncode(Request.Params["category"].ToString());	
				searchDataBind();
				DGBind(UnInfo,"综合新闻",7,10);
				DGBind(NewsRep,"最新报道",7,10);
			}
		}
		public void searchDataBind()
		{
			string str="";
			// Each single quote is doubled, as SQL string literals require, before the values are
			// spliced into the query; for example, O'Neil becomes O''Neil.
			string category=Request.Params["category"].ToString().Trim().Replace("'","''");
			string key=Request.Params["key"].ToString().Trim().Replace("'","''");
			// "所有栏目" is the all-categories choice and drops the category condition, leaving only
			// the title LIKE match.
			if(category!="所有栏目")
			{
				str="select * from OuterNetInfo where Out_Category='"+category+"' and Out_Title like '%"+key+"%'";
			}
			else
			{
				str="select * from OuterNetInfo where Out_Title like '%"+key+"%'";
			}
            IThn.WebModules.Archives.Business.Archives arch = new Archives();
			InfoTable.DataSource=arch.SelectSearchArchiveses(str).Tables[0].DefaultView;
			InfoTable.DataBind();
			ShowStatsPage();
							
		}
		private void DGBind(DataGrid dg,string Inf_Category,int NumbFont,int rsCount)
		{
            IThn.WebModules.OuterNet.Business.Info headline = new Info();					
			dg.DataSource=headline.GetHeadlines(Inf_Category,NumbFont,rsCount);
			dg.DataBind();
		}
		#endregion

		#region 分页控制程序
		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			string arg = ((LinkButton)sender).CommandArgument;
			switch (arg)
			{
				case "next":
					if (InfoTable.CurrentPageIndex < (InfoTable.PageCount - 1)) 
						InfoTable.CurrentPageIndex ++;
					break ;
				case "prev":
					if (InfoTable.CurrentPageIndex > 0)
						InfoTable.CurrentPageIndex --;
					break ;
				case "fist":
					InfoTable.CurrentPageIndex = 0;
					break ;
				case "last":
					InfoTable.CurrentPageIndex = InfoTable.PageCount - 1;
					break ;
				default:
					// A non-numeric argument makes Convert.ToInt32 throw.
					InfoTable.CurrentPageIndex = Convert.ToInt32(arg);
					break ;
			}
			searchDataBind();
		}
		public void ShowStatsPage()
		{//首页尾页控制
			lblCurrentIndex.Text = "["+ 
				"<font color='blue'>当前为第：" + 
				(InfoTable.CurrentPageIndex + 1) + 
				"页</font>]";

			lblPageCount.Text = "["+ 
				"<font color='blue'>共：" + 
				InfoTable.PageCount + 
				"页</font>]";
		}
		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if(txtGoPage.Text.Trim()!="")
			{
				// int.Parse throws on non-numeric input. A 1-based number such as 3 becomes index
				// 2 and is applied only when it is below PageCount; otherwise the current page is
				// rebound.
				int pagenumber=int.Parse(txtGoPage.Text.Trim())-1;
				if(pagenumber>=0 && pagenumber<InfoTable.PageCount)
				{
					InfoTable.CurrentPageIndex=pagenumber;
				}
			}
			searchDataBind();
		}
		#endregion
	}
}
