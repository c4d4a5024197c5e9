/*
 * Writes the photocont bytes of the employee named by the empID query value as image/jpeg, then
 * ends the response. The body is empty when there is no matching row or no photo.
 */
namespace ralralix.Webs.MR
{
	using System;
	using System.Data;
	using ralralix.BLL;

	/// <summary>
	///		送回人员照片。
	/// </summary>
	public class EmpPicDown : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			DataTable dt = new EmpSystem().GetEmpTB_By_EmpID(Convert.ToInt32(Request.QueryString["empID"]));
			Response.ContentType = "image/jpeg";
			if (dt.Rows.Count > 0 && dt.Rows[0]["photocont"] != DBNull.Value) Response.BinaryWrite((byte[])dt.Rows[0]["photocont"]);
			Response.End();
		}
	}
}
