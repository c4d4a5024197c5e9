/*
 * Takes an uploaded photo for the employee in PARAM_EMPID, stores its bytes through EmpSystem, and
 * redirects to that employee's base page.
 */
namespace ralralix.Webs.MR
{
	using System;
	using ralralix.BLL;

	/// <summary>
	///		上传人员照片，存入人员记录，然后回到人员基本信息。
	/// </summary>
	public class EmpPic : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlInputFile Photo;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("人员管理", true);
			string empID = Request.QueryString["PARAM_EMPID"];
			// Only a postback carrying a non-empty file saves anything. Otherwise the page just
			// renders, and the redirect happens only after a save.
			if (IsPostBack && Photo.PostedFile != null && Photo.PostedFile.ContentLength > 0)
			{
				byte[] photo = new byte[Photo.PostedFile.ContentLength];
				Photo.PostedFile.InputStream.Read(photo, 0, photo.Length);
				new EmpSystem().UpdateEmpPhoto(Convert.ToInt32(empID), photo);
				Response.Redirect("EmpBase.aspx?EmpID=" + empID);
			}
		}
	}
}
