/*
 * Collects one department record and saves it. On the first request the page is data-bound, which
 * evaluates the page's binding expressions; the BraTB property supplies branch rows on demand.
 * Both save buttons check EmpRightCode first and then call CreateNewDep, which copies the trimmed
 * form fields into a single "mrdep" row and passes it to DepSystem.CreateDep. The
 * save-and-continue button clears the form after a successful save so another department can be
 * entered. The save-and-exit and exit buttons both return to DepInf.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using ralralix.Common.Data;
using ralralix.BLL;

namespace ralralix.Webs.MR
{
	/// <summary>
	/// DepNew 的摘要说明。
	/// </summary>
	public class DepNew : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtManager;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtFax;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtTel1;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox txtTel2;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox txtProvince;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox txtCity;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox txtDistrict;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox txtStreet;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox txtPostCode;
		protected System.Web.UI.WebControls.RequiredFieldValidator valName;
		protected System.Web.UI.WebControls.DropDownList lstBranch;
		protected System.Web.UI.WebControls.ImageButton cmdSaveCon;
		protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
		protected System.Web.UI.WebControls.ImageButton cmdExi;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label lblErr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// PageBegin runs on every request, postbacks included, before the first-load check
			// below.
			PageBegin("部门管理",true);

			// Binding only on the first request means rebinding on postback does not replace what
			// the user has selected and typed.
			if( !this.Page.IsPostBack )
				this.DataBind();
		}
		/// <summary>
		/// Each read builds a new DepSystem and queries again; nothing is cached, so every binding
		/// expression that reads this property costs one lookup.
		/// </summary>
		public DataTable BraTB
		{
			get
			{
				DataTable dt = new DepSystem().GetBraTB();
				return dt;
			}
		}
		
		/// <summary>
		/// Returns the flag from CreateDep unchanged, so false means the store did not accept the
		/// row, not that the input was checked here.
		/// </summary>
		private bool CreateNewDep()
		{
			DepData dept = new DepData();
			DataTable issue = dept.Tables["mrdep"];
			DataRow dr = issue.NewRow();
			// The selected branch value is parsed as a base-10 integer; a non-numeric value throws
			// instead of returning false.
			dr["Branchid"] = Convert.ToInt32(lstBranch.SelectedItem.Value, 10);
			dr["DepName"] = txtName.Text.Trim();
			dr["Manager"] = txtManager.Text.Trim();
			dr["Tel1"] = txtTel1.Text.Trim();
			dr["Tel2"] = txtTel2.Text.Trim();
			dr["Fax"] = txtFax.Text.Trim();
			dr["PostCode"] = txtPostCode.Text.Trim();
			dr["Province"] = txtProvince.Text.Trim();
			dr["City"] = txtCity.Text.Trim();
			dr["District"] = txtDistrict.Text.Trim();
			dr["Street"] = txtStreet.Text.Trim();
			// The row has to be added to the table, because CreateDep receives the whole DepData
			// set and not the row itself.
			issue.Rows.Add(dr);
			bool success = new DepSystem().CreateDep(dept);
			return success;
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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

		protected void cmdSaveCon_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Only a right code of 2 or more may save; a user with code 1 gets the alert and
			// nothing is written.
			if( EmpRightCode >= 2 )
			{
				if( !CreateNewDep() )
				{
					JScript.Alert("新建部门操作失败！");
					return;
				}
				// The fields are cleared only after a successful save, so after a failure the
				// user's input stays in place for a retry.
				txtName.Text = string.Empty;
				// An index of -1 clears the branch selection.
				lstBranch.SelectedIndex = -1;
				txtManager.Text = string.Empty;
				txtTel1.Text = string.Empty;
				txtTel2.Text = string.Empty;
				txtFax.Text = string.Empty;
				txtProvince.Text = string.Empty;
				txtCity.Text = string.Empty;
				txtDistrict.Text = string.Empty;
				txtStreet.Text = string.Empty;
				txtPostCode.Text = string.Empty;
			}
			else
				JScript.Alert("您没有权限进行此操作！");
		}
		protected void cmdSaveExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Uses the same right-code threshold as save-and-continue; on failure the user stays
			// on the page with the input kept.
			if( EmpRightCode >= 2 )
			{
				if( CreateNewDep() )
					Response.Redirect("DepInf.aspx",false);
				else
					JScript.Alert("新建部门操作失败！");
			}
			else
				JScript.Alert("您没有权限进行此操作！");
		}

		/// <summary>
		/// Leaves without saving; passing false to Redirect lets the request finish normally
		/// instead of ending it at once.
		/// </summary>
		protected void cmdExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("DepInf.aspx",false);
		}
	}
}
