/*
 * Shows a paged list of outer-net items for one category, chosen by the first request parameter,
 * plus two side grids of headlines from fixed categories. Databind maps the parameter to a
 * category name, fills the main grid and refreshes the page labels. The pager handlers change the
 * page index of InfoTable and call Databind again. No rights check applies on this page.
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using IThn.WebModules.OuterNet.Business;
	using Xgcnet.WebModules;
	/// <summary>
	///		DetailCategory 的摘要说明。
	/// </summary>
	public class DetailCategory : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid InfoTable;
		protected System.Web.UI.WebControls.DataGrid UnInfo;
		protected System.Web.UI.WebControls.DataGrid NewsRep;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.Label Label1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				// Only the first request binds; the side grids are not rebound on postback.
				Databind();
				DGBind(UnInfo,"综合新闻",7,10);	
				DGBind(NewsRep,"最新报道",7,10);
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.InfoTable.ItemDataBound+=new System.Web.UI.WebControls.DataGridItemEventHandler(this.InfoTable_ItemDataBound);
			this.btnFirst.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click+=new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
		#region 方法
		private void Databind()
		{
			Info M_Info=new Info();
			// The two arrays are parallel: the key at post[i] selects the category at cylx[i], so
			// "PolicyLaw" at index 4 selects "政策法规".
			string[] cylx={"最新报道","无线电管理","信息化推进","综合新闻","政策法规","信息简报","信息知识","行业管理","服务大厅"};	
			string[] post={"NewsReport","WirelessMg","InfoPut","UnionNews","PolicyLaw","InfoSimple","InfoKnow","TradeMg","Service"};
			string P2	=	"";
			int i2	=	0;
			// If the first parameter is null, ToString throws and the first key is used instead.
			try
			{	
				P2	=	Request.Params[0].ToString();
			}
			catch(NullReferenceException)
			{
				P2	=	post[0];
			}
			// A key with no match leaves i2 at 0, so the first category is shown.
			for(int i=0;i<cylx.Length;i++)
			{
				if(post[i]==P2)
				{
					i2=i;
					break;
				}
			}
			Label1.Text=cylx[i2];
			M_Info.Out_Category=cylx[i2];

			InfoTable.DataSource=M_Info.SelectCategoryOuterNetInfos().Tables[0].DefaultView;
			InfoTable.DataBind();			
			ShowStatsPage();
		}

		private void DGBind(DataGrid dg,string Inf_Category,int NumbFont,int rsCount)
		{	
			Info M_Info=new Info();
			// GetHeadlines receives the category together with the 7 and 10 passed from Page_Load,
			// and the grid binds whatever it returns.
			dg.DataSource=M_Info.GetHeadlines(Inf_Category,NumbFont,rsCount);
			dg.DataBind();
		}	
		
		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			// Next and prev clamp at the ends, so with 3 pages, next on index 2 leaves the index
			// at 2. Any other argument that is not a keyword is read as a zero-based index.
			string arg = ((LinkButton)sender).CommandArgument;
			switch(arg) 
			{ 
				case ("next"): 
					if(InfoTable.CurrentPageIndex < (InfoTable.PageCount - 1))
						InfoTable.CurrentPageIndex += 1;
					break; 
				case ("prev"): 
					if(InfoTable.CurrentPageIndex > 0)
						InfoTable.CurrentPageIndex -= 1;
					break;
				case ("fist"): 
					InfoTable.CurrentPageIndex = 0;
					break;
				case ("last"): 
					InfoTable.CurrentPageIndex = (InfoTable.PageCount - 1);
					break;
				default: 
					InfoTable.CurrentPageIndex = Convert.ToInt32(arg);
					break;
			} 
			// Databind reads the request parameter again, so the page keeps the same category
			// across postbacks.
			Databind();
		} 
	
		public void ShowStatsPage()  
		{ 
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (InfoTable.CurrentPageIndex + 1) + "页</font>]";   
			lblPageCount.Text = "[<font color='blue'>共：" + InfoTable.PageCount + "页</font>]";   
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if(txtGoPage.Text.Trim()!="")
			{
				// One-based input: "2" becomes index 1. Values out of range or not a number
				// leave the page unchanged.
				int _goPageIndex=int.TryParse(txtGoPage.Text.Trim(),out _goPageIndex)?_goPageIndex-1:-1;
				if((_goPageIndex>=0)&&(_goPageIndex<InfoTable.PageCount))
					InfoTable.CurrentPageIndex=_goPageIndex;
			}
			Databind();

		}
		#endregion

		#region 表格数据链接
		private void InfoTable_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows get hover scripts. Mouseout restores the colour of each row type, so
			// plain and alternating rows keep their stripes after the pointer leaves.
			switch(e.Item.ItemType)
			{
				case ListItemType.Item:
					e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#dedfde';";
					e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
					break;
				case ListItemType.AlternatingItem:
					e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#ffffff';";
					e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
					break;
				default:
					break;
			}
		}
		#endregion
	}
}
