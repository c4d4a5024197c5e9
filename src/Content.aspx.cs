/*
 * Redirects the request to another page: desktop.aspx by default, or, when the request carries a
 * tabindex parameter, the url column of the first row the catalog lookup returns for that value.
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
	/// Content 的摘要说明。
	/// </summary>
	public class Content : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;

	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(Request.Params["tabindex"] != null)
			{
				tabindex = Request.Params["tabindex"];
				CatalogsDB db = new CatalogsDB();
				DataTable dt = db.GetTab(tabindex);
				// Only the first row is read, so an empty result table throws here before any
				// redirect is issued.
				url = dt.Rows[0]["url"].ToString();
			}
			// Passing false does not end the response at once, so the rest of the page lifecycle
			// still runs after the redirect is set.
			Response.Redirect(url,false);
		}

		protected string connum = "1";
		protected string tabindex = "0";
		protected string url = "desktop.aspx";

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

		}
		#endregion
	}
}
