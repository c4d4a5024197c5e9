/*
 * Shows either department names or, when the query string id is droplst2, the category index
 * entries in a DataList, and sets NameField to the column the markup displays. The add link
 * forwards the whole query string to AddDepart.aspx, so formname, id and postBack reach that page
 * too. DataBind runs last, after both DataSource and NameField are set.
 */
using System;
using IThn.WebModules.Archives.Business;

namespace ralralix.Webs.ArchivesMg
{
	/// <summary>
	/// 选择机关名称，id 为 droplst2 时选择类属词；选中的值交回打开本页的窗口。
	/// </summary>
	public class ShowDepart : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DataList dltName;
		protected System.Web.UI.WebControls.HyperLink lnkAdd;
		protected string NameField;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Any other id value, including a missing one, lists departments.
			if (FieldID == "droplst2")
			{
				IThn.WebModules.DataMaintenance.Business.DataMaintenance words = new IThn.WebModules.DataMaintenance.Business.DataMaintenance();
				words.Mai_Category = "类属词";
				dltName.DataSource = words.SelectCategoryMainIndexs().Tables[0].DefaultView;
				NameField = "mai_content";
			}
			else
			{
				dltName.DataSource = new Department().GetAllDepartment().Tables[0].DefaultView;
				NameField = "dep_name";
			}
			lnkAdd.NavigateUrl = "AddDepart.aspx?" + Request.QueryString;
			this.DataBind();
		}

		protected string FormName
		{
			get { return Request.QueryString["formname"]; }
		}

		protected string FieldID
		{
			get { return Request.QueryString["id"]; }
		}

		protected string PostBack
		{
			// Anything other than exactly true, including a missing value, gives false.
			get { return Request.QueryString["postBack"] == "true" ? "true" : "false"; }
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
