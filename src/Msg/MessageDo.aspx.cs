/*
 * Shows the "sent" message when flag is "1", and the "saved to drafts" message for any other or
 * missing flag.
 */
namespace ralralix.Webs.Msg
{
	using System;

	/// <summary>
	///	信息发送或存为草稿之后：flag 1 为已发送，2 为已存入草稿箱。
	/// </summary>
	public class MessageDo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblDo;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			lblDo.Text = Request.QueryString["flag"] == "1" ? "信息已发送！" : "信息已存入草稿箱！";
		}
	}
}
