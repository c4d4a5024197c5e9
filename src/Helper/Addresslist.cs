/*
 * Shows three linked lists: branches, then the departments of the chosen branch, then the people
 * of the chosen department, each in a paged DataGrid, with two drop-down lists choosing the branch
 * and the department. On first load the binds run top-down, and each lower level runs only when
 * the list above it has items, because each lower query parses the selected value of the drop-down
 * above it. Changing the branch resets both lower grids to page 0 and rebinds them, while changing
 * the department resets only the people grid. Every bind creates a new Business.AddressList and
 * queries again, so no data is kept between calls beyond the controls' own state.
 */
namespace ralralix.Webs.Helper
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Business = IThn.WebModules.SmartMenu.Business;

	/// <summary>
	///		Addresslist 的摘要说明。
	/// </summary>
	public class Addresslist:PageBase
	{
		protected System.Web.UI.WebControls.DropDownList Branchs;
		protected System.Web.UI.WebControls.DataGrid Branchsdg;
		protected System.Web.UI.WebControls.DataGrid Departmentsdg;
		protected System.Web.UI.WebControls.DataGrid BaseInfsdg;
		protected System.Web.UI.WebControls.DropDownList Departments;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				// The branch grid and the branch drop-down both come from SelectBranchs, but each
				// is bound by its own query.
				BranchsdgDataBind();
				BranchsDataBind();
				// With no branches, Branchs.SelectedValue would be empty and int.Parse in the
				// department binds could not read it, so the lower levels are skipped.
				if(Branchs.Items.Count!=0)
				{
					DepartmentsdgDataBind();
					DepartmentsDataBind();
					if(Departments.Items.Count!=0)
					{
						BaseInfsdgDataBind();
					}
				}
			}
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
			this.Branchsdg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Branchsdg_PageIndexChanged);
			this.Branchs.SelectedIndexChanged += new System.EventHandler(this.Branchs_SelectedIndexChanged);
			this.Departmentsdg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Departmentsdg_PageIndexChanged);
			this.Departments.SelectedIndexChanged += new System.EventHandler(this.Departments_SelectedIndexChanged);
			this.BaseInfsdg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.BaseInfsdg_PageIndexChanged);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Branchs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//显示部门信息，并且显示部门指定的工作人员信息
			if(Branchs.Items.Count!=0)
			{
				// Both lower grids go back to the first page because the old page index may not
				// exist in the new branch's data.
				Departmentsdg.CurrentPageIndex=0;
				BaseInfsdg.CurrentPageIndex=0;
				DepartmentsdgDataBind();
				DepartmentsDataBind();
				if(Departments.Items.Count!=0)
				{
					BaseInfsdgDataBind();
				}
			}
		}

		private void Departments_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//显示部门指定的工作人员信息 
			if(Departments.Items.Count!=0)
			{
				BaseInfsdg.CurrentPageIndex=0;
				BaseInfsdgDataBind();
			}
		}

		private void Branchsdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Branchsdg.CurrentPageIndex = e.NewPageIndex;
			BranchsdgDataBind();
		}

		private void Departmentsdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Departmentsdg.CurrentPageIndex = e.NewPageIndex;
			DepartmentsdgDataBind();
		}

		private void BaseInfsdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			BaseInfsdg.CurrentPageIndex = e.NewPageIndex;
			BaseInfsdgDataBind();
		}

		/// <summary>
		/// 代码编辑器修改
		/// </summary>
		public void BranchsdgDataBind()
		{
			//显示机构数据
			Business.AddressList addresslist = new Business.AddressList();
			Branchsdg.DataSource=addresslist.SelectBranchs();
			Branchsdg.DataBind();
		}

		public void BranchsDataBind()
		{
			//传递数据到处理层并返回满足条件数据表
			Business.AddressList addresslist = new Business.AddressList();
			Branchs.DataSource=addresslist.SelectBranchs();
			Branchs.DataTextField = "BranchName";
			// Each item shows BranchName and keeps BranchID as its value, which the department
			// binds parse as an int.
			Branchs.DataValueField = "BranchID";
			Branchs.DataBind();
		}
		public void DepartmentsdgDataBind()
		{
			Business.AddressList addresslist = new Business.AddressList();
			// Reads the drop-down's current selection, which is the first item right after a fresh
			// DataBind.
			addresslist.Branch_ID = int.Parse(Branchs.SelectedValue);
			Departmentsdg.DataSource=addresslist.SelectDepartments();
			Departmentsdg.DataBind();
		}
		public void DepartmentsDataBind()
		{
			//前台下拉列表框对应的部门
			Business.AddressList addresslist = new Business.AddressList();
			addresslist.Branch_ID = int.Parse(Branchs.SelectedValue);
			Departments.DataSource=addresslist.SelectDepartments();
			Departments.DataTextField = "DepName";
			Departments.DataValueField = "DepID";
			Departments.DataBind();
		}
		public void BaseInfsdgDataBind()
		{
			Business.AddressList addresslist = new Business.AddressList();
			// Dep_ID comes from the department drop-down, so DepartmentsDataBind must already have
			// run for the current branch.
			addresslist.Dep_ID = int.Parse(Departments.SelectedValue);
			BaseInfsdg.DataSource=addresslist.SelectBaseInfs();
			BaseInfsdg.DataBind();

		}
	}
}
