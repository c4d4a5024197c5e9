/*
 * Lists the articles of one party-building sub-category with paging. First load binds the paged
 * InfoTable via Databind, the lead "教育活动" article via HeadLine and two headline grids. Databind
 * maps the first request parameter to a category name and rebinds InfoTable. The pager and Go
 * buttons change CurrentPageIndex and then call Databind again, which also refreshes the page
 * labels through ShowStatsPage.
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
	/// Summary description for WebForm6.
	/// </summary>
	public class PartyCategory : System.Web.UI.Page
	{
		#region 页面控件声明
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.HyperLink HyperLink8;
		protected System.Web.UI.WebControls.Image headimg;
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.DataGrid InfoTable;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.DataGrid RedWhite;
		protected System.Web.UI.WebControls.DataGrid Heigh;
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
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region 页面绑定数据程序
		private void Page_Load(object sender, System.EventArgs e)
		{	
			if(!Page.IsPostBack)
			{
				Databind();
				HeadLine();
				DGBind(Heigh,"高层动态",12,7);
				DGBind(RedWhite,"反腐倡廉",12,7);
			}
		}
		public void HeadLine()
		{//首条信息

            IThn.WebModules.OuterNet.Business.Info headinfo = new Info();
			headinfo.Out_Category="教育活动";
			// The first row is used, so an empty result throws. The image path is relative to the
			// OuterNet InfoImg folder, and the title links to PartyDetails.aspx with the id as its
			// first query parameter, which is where PartyDetails reads it.
			DataRow dr=headinfo.SelectHeadLine().Tables[0].Rows[0];
			headimg.ImageUrl="../OuterNet/InfoImg/"+dr["Hea_PicPath"].ToString();
			title.Text="<a href=\"PartyDetails.aspx?id="+dr["Out_ID"].ToString()+"\" target=\"_blank\">" +dr["Out_Title"].ToString()+"</a>";
		}

		private void DGBind(DataGrid dg,string Inf_Category,int NumbFont,int rsCount)
		{
            IThn.WebModules.OuterNet.Business.Info headline = new Info();					
			dg.DataSource=headline.GetHeadlines(Inf_Category,NumbFont,rsCount);
			dg.DataBind();
		}

		private void Databind()
		{
            IThn.WebModules.OuterNet.Business.Info geninfo = new Info();
			#region 指定具体的内容程序
			string Id="";
			int index=0;
			// Label and SubCategory are parallel seven-entry arrays; for example, "Ideas" is index
			// 3 and gives "心得体会".
			string[] Label={"教育活动","教育文件","学习篇目","心得体会","高层动态","各地新闻","反腐倡廉"};
			string[] SubCategory={"EduActive","EduFile","StudyCategory","Ideas","HeightActive","DirectNews","TrancBad"};
			try
			{
				// A NullReferenceException falls back to "NewsReport", which is not in
				// SubCategory, so the loop leaves index 0. Any unknown code likewise selects
				// "教育活动".
				Id=Request.Params[0].ToString();
			}
			catch(NullReferenceException)
			{
				Id="NewsReport";
			}
			for(int i=0;i<SubCategory.Length;i++)
			{
				if(SubCategory[i]==Id)
				{
					index = i;
					break;
				}					
			}
			Label1.Text=Label[index];
			//分页控制程序
			geninfo.Out_Category= Label[index];//获取二级栏目信息
			// CurrentPageIndex is set by the caller before this bind, so the grid renders the
			// chosen page. ShowStatsPage runs afterwards so that PageCount reflects the fresh
			// data.
			InfoTable.DataSource=geninfo.SelectCategoryOuterNetInfos().Tables[0].DefaultView;
			InfoTable.DataBind();
			ShowStatsPage();
			#endregion
		}
		#endregion
		#region 分页控制程序
		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			string arg = ((LinkButton)sender).CommandArgument;
			switch (arg)
			{
				case "next":
					// "next" stops at the last page: with PageCount 5, index 4 stays 4.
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
					// Any other argument must be a numeric page index; Convert.ToInt32 throws on
					// other text.
					InfoTable.CurrentPageIndex = Convert.ToInt32(arg);
					break ;
			}
			Databind();
		}
		public void ShowStatsPage()
		{//首页尾页控制
			// Shows the page number 1-based, so index 0 appears as page 1.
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
				// A TryParse failure maps to -1, which fails the range check below, so bad input
				// just rebinds the current page. Input "3" gives index 2, accepted only when
				// PageCount is at least 3.
				int pagenumber=int.TryParse(txtGoPage.Text.Trim(),out pagenumber)?pagenumber-1:-1;
				if(pagenumber>=0 && pagenumber<InfoTable.PageCount)
				{
					InfoTable.CurrentPageIndex=pagenumber;
				}
			}
			Databind();
		}
		#endregion
		protected System.Web.UI.WebControls.HyperLink Hyperlink9;
	}
}
