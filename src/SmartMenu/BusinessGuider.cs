/*
 * Shows outer-site info records of the fixed "办事指南" category in a paged DataGrid, with no category
 * picker. The category string is repeated in Page_Load and in the page handler, so both copies
 * must stay equal for paging to move through the same list.
 */
namespace ralralix.Webs.SmartMenu
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Xgcnet.WebModules;
	using Business = IThn.WebModules.OuterNet.Business;

	/// <summary>
	///		BusinessGuider 的摘要说明。
	/// </summary>
	public class BusinessGuider : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataGrid Infodg;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				InfodgDataBind("办事指南");
		
			}
		}
		public void InfodgDataBind(string subCategory)
		{
			Business.Info info = new Business.Info();
			info.Out_Category = subCategory;//根据类别查询 下拉列表传过来
			// Binds the first table of the returned DataSet through its default view. No page
			// labels are updated here.
			Infodg.DataSource=info.SelectCategoryOuterNetInfos().Tables[0].DefaultView;
			Infodg.DataBind();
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
			this.Infodg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Infodg_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Infodg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Infodg.CurrentPageIndex = e.NewPageIndex;
			InfodgDataBind("办事指南");
		}
	}
}
