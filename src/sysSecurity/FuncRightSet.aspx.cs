/*
 * Shows and sets people's right levels for the module given by funcid. A POST changes a level only
 * when the current user holds level 3 or higher. The list is read after any change, so the grid
 * already shows the new level.
 */
namespace ralralix.Webs.sysSecurity
{
	using System;
	using ralralix.DA;

	/// <summary>
	///	每个人员在一个模块上的权限级别（0 无，1 查看，2 添加，3 修改，4 删除），即 PageBase 读的 funcright。
	/// </summary>
	public class FuncRightSet : PageBase
	{
		protected System.Web.UI.WebControls.Label lblFuncName;
		protected System.Web.UI.WebControls.DataGrid dgdRight;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("模块管理", true);
			int funcID = Convert.ToInt32(Request.QueryString["funcid"]);
			AdminDB db = new AdminDB();
			if (Request.HttpMethod == "POST" && EmpRightCode >= 3)
			{
				int empID = Convert.ToInt32(Request.Form["empid"]);
				int code = Convert.ToInt32(Request.Form["rightcode"]);
				db.SetFuncRight(funcID, empID, code);
			}
			lblFuncName.Text = Server.HtmlEncode(db.GetFuncName(funcID));
			dgdRight.DataSource = db.GetFuncRights(funcID);
			dgdRight.DataBind();
		}
	}
}
