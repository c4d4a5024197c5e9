/*
 * Shows one employee's labour contracts, taking the id from PARAM_EMPID. Page_Load checks access,
 * points the two links at the base-info and add-contract pages for that id, and then calls
 * DataBind so the page's binding expressions are evaluated.
 */
namespace ralralix.Webs.MR
{
	using System;
	using System.Data;
	using ralralix.BLL;

	/// <summary>
	///		一个人员的劳动合同。
	/// </summary>
	public class EmpContInf : PageBase
	{
		protected System.Web.UI.WebControls.HyperLink lnkBase;
		protected System.Web.UI.WebControls.HyperLink lnkAddCont;
		protected System.Web.UI.WebControls.DataGrid dgdCont;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("人员管理", true);
			string empID = Request.QueryString["PARAM_EMPID"];
			lnkBase.NavigateUrl = "EmpBase.aspx?EmpID=" + empID;
			lnkAddCont.NavigateUrl = "EmpCont.aspx?empid=" + empID;
			this.DataBind();
		}

		public DataTable ConTB
		{
			// Runs a new query on each read. A missing PARAM_EMPID converts to 0.
			get { return new EmpSystem().GetEmpConTB(Convert.ToInt32(Request.QueryString["PARAM_EMPID"])); }
		}
	}
}
