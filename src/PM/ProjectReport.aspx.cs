/*
 * Renders a project summary report, open only to administrators and project managers. Other roles
 * are redirected to the login page. The IDs query string, or "0" when it is absent, is passed with
 * the user id to GetProjectSummary. The results are bound to a DataList. ListCategory and
 * ListTimeEntries fetch the categories of a project and the time entries of a category, and return
 * null when nothing is found.
 */
namespace ralralix.Webs.PM
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.Common;
	using ralralix.Common.Functions;
	using ralralix.BLL.PM;
	using ralralix.BLL;

	/// <summary>
	///	ProjectReport 的摘要说明。
	/// </summary>
	
	
	
	public class ProjectReport : PageBase
	{

		public const string UserRoleAdministrator = "1";
		public const string UserRoleProjectManager = "2";
		protected string _pageIndex;

		public PMUser _user;
		protected System.Web.UI.WebControls.HyperLink BackLink;
		protected System.Web.UI.WebControls.Label NoData;
		protected System.Web.UI.WebControls.DataList ProjectList;
		protected System.Web.UI.WebControls.HyperLink BackLink2;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("项目统计报告",true);

			_user = new PMUser(Convert.ToInt16(Empid));
			// Only roles "1" and "2" pass this check.
			if (_user.Role != UserRoleAdministrator
				&& _user.Role != UserRoleProjectManager)
			{
				Response.Redirect(Application["vRoot"] + "/login.aspx");
			}
			string ID = (Request.QueryString["IDs"] == null) ? "0" : Request.QueryString["IDs"];
			if (!IsPostBack) BindProject(ID);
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

		}
		#endregion

		private void BindProject(string ids)
		{
			ProjectReportProjectCollection projectObjects = 
				ProjectReportProject.GetProjectSummary(ids,_user.UserID);
			this.ProjectList.DataSource = projectObjects;
			this.ProjectList.DataBind();
			// An empty result shows the NoData label and hides the list.
			if(projectObjects.Count == 0)
			{
				NoData.Visible = true;
				this.ProjectList.Visible = false;
			}
		}

		protected ProjectReportCategoryCollection ListCategory(int projectID)
		{
			ProjectReportCategoryCollection categoryObjects = 
				ProjectReportCategory.GetCategorySummary(projectID);
			// An empty collection is turned into null.
			return (categoryObjects.Count == 0) ? null : categoryObjects;
		}

		protected ProjectReportEntryLogCollection ListTimeEntries(int categoryID)
		{
			ProjectReportEntryLogCollection entryLogObjects = 
				ProjectReportEntryLog.GetEntrySummary(categoryID);
			// An empty collection is turned into null, as in ListCategory.
			return (entryLogObjects.Count == 0) ? null : entryLogObjects;
		}
	}
}
