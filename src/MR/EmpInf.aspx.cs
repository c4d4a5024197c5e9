/*
 * Lists every employee by fetching each branch's staff through EmpSystem and merging the results
 * into one table. Page_Load exposes that table to data binding after the access check.
 */
namespace ralralix.Webs.MR
{
	using System;
	using System.Data;
	using ralralix.BLL;

	/// <summary>
	///		各机构的人员列表。
	/// </summary>
	public class EmpInf : PageBase
	{
		protected System.Web.UI.WebControls.DataGrid dgdEmp;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("人员管理", true);
			this.DataBind();
		}

		public DataTable EmpTB
		{
			get
			{
				DataTable empTB = null;
				foreach (DataRow branch in new DepSystem().GetBraTB().Rows)
				{
					DataTable dt = new EmpSystem().GetEmpTB_By_QueryStr(branch["branchid"].ToString(), "", "");
					// The first table is reused and grows by Merge. With no branches the property
					// returns null.
					if (empTB == null) empTB = dt;
					else empTB.Merge(dt);
				}
				return empTB;
			}
		}
	}
}
