/*
 * Lists projects for the current user and sends consultants and users without a role to the login
 * page. BindProjects fetches the projects for the user id and role, sorts them and binds them to
 * the grid. Sorting state lives in view state: setting SortField to the field it already holds
 * flips SortAscending.
 */
namespace ralralix.Webs.PM
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.Common.Functions;
	using ralralix.BLL.PM;
	using ralralix.BLL;

	/// <summary>
	///	ProjectList 的摘要说明。
	/// </summary>

	public class ProjectList : PageBase
	{
		/// <summary>
		/// These codes are compared as strings with PMUser.Role.
		/// </summary>
		public const string UserRoleNone = "0";
		public const string UserRoleAdministrator = "1";
		public const string UserRoleProjectManager = "2";
		public const string UserRoleConsultant = "3";

		protected System.Web.UI.WebControls.Button NewProjectButton;
		protected System.Web.UI.WebControls.DataGrid ProjectsGrid;
		private PMUser _user;
		protected System.Web.UI.WebControls.LinkButton LinkButton1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			PageBegin("项目管理",true);

			_user = new PMUser(Convert.ToInt16(Empid));
			// Response.Redirect without a second argument ends the response here, so the rest of
			// Page_Load does not run for these roles.
			if (_user.Role == UserRoleConsultant
				|| _user.Role == UserRoleNone)
			{
				Response.Redirect(Application["vRoot"] + "/login.aspx");
			}
			if (!IsPostBack)
			{
				BindProjects();
			}
		}

		private void BindProjects()
		{
			ProjectsCollection projects = Project.GetProjects(_user.UserID, _user.Role);
			SortGridData(projects, SortField, SortAscending);
			ProjectsGrid.DataSource = projects;
			ProjectsGrid.DataBind();
		}

		private void SortGridData(ProjectsCollection list, string sortField, bool asc)
		{
			// An empty or unknown sort field falls back to Start. As written, "Completion" sorts
			// by LaborCost and "Duration" sorts by TotalLabor.
			ProjectsCollection.ProjectFields projectField = 
				ProjectsCollection.ProjectFields.Start;
			switch(sortField)
			{
				case "Name": 
					projectField = ProjectsCollection.ProjectFields.Name;
					break;
				case "Manager":
					projectField = ProjectsCollection.ProjectFields.ManagerName;
					break;
				case "Completion":
					projectField = ProjectsCollection.ProjectFields.LaborCost;
					break;
				case "Duration":
					projectField = ProjectsCollection.ProjectFields.TotalLabor;
					break;
			}
			list.Sort(projectField, asc);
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
			this.ProjectsGrid.SortCommand += new System.Web.UI.WebControls.DataGridSortCommandEventHandler(this.ProjectsGrid_Sort);

		}
		#endregion

		protected void NewProjectButton_Click(object sender, System.EventArgs e)
		{
			// Passing false lets the request finish normally instead of ending it at once.
			Response.Redirect("ProjectDetails.aspx", false);
		}

		protected void ProjectsGrid_Page(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			ProjectsGrid.CurrentPageIndex = e.NewPageIndex;

			// The projects are not kept across postbacks, so they are fetched and sorted again for
			// the new page.
			BindProjects();
		}

		private void ProjectsGrid_Sort(object source, System.Web.UI.WebControls.DataGridSortCommandEventArgs e)
		{
			// Example: with the defaults, clicking Name sorts ascending and clicking it again
			// sorts descending. Choosing another field keeps the current direction.
			SortField = e.SortExpression;
			BindProjects();
		}

		private string SortField
		{
		get
		{
			object s = ViewState["SortField"];
		
			if (s == null)
			{
				// Missing view state yields an empty string, which SortGridData treats as a Start
				// sort.
				return string.Empty;
			}
			return (string)s;
		}
		set
		{
			// This compares against the stored value before it is overwritten.
			if (value == SortField) 
			{
				SortAscending = !SortAscending;
			}
			ViewState["SortField"] = value;
		}
	}

	private bool SortAscending
	{
		get
		{
			object asc = ViewState["SortAscending"];
		
			if (asc == null)
			{
				// The default is ascending.
				return true;
			}
			return (bool)asc;
		}
		set
		{
			ViewState["SortAscending"] = value;
		}
	}
	}
}
