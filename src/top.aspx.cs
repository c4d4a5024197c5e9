/*
 * Builds a strip of tabs from the catalog for the function named by the id query value.
 */
namespace ralralix.Webs
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.DA;

	/// <summary>
	///		top 的摘要说明。
	/// </summary>
	public class top : System.Web.UI.Page
	{

		protected System.Web.UI.WebControls.DataList  dltTab;

		protected void Page_Load(object sender, System.EventArgs e)
		{
		
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// Raising Init here runs top1_Init, which InitializeComponent attached just before,
			// within this same request.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Init += new System.EventHandler(this.top1_Init);

		}
		#endregion

		protected void top1_Init(object sender, System.EventArgs e)
		{
			string bigFunName = Request.QueryString["id"];

			DataTable tabs=new CatalogsDB().GetTab(bigFunName);
			// Each tab gets 50 pixels, so four tabs make the list 200 wide.
			dltTab.Width = tabs.Rows.Count*50;
            dltTab.DataSource=tabs;
			dltTab.DataBind();
		}

		private void dltTab_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

	}
}
