/*
 * After the access step, shows element 1 of the array MsgNotice returns for the logged-in
 * employee, whose id is converted to Int16.
 */
namespace ralralix.Webs.Msg
{
	using System;
	using ralralix.DA;

	/// <summary>
	///	新信息提醒：收件箱中未读的信息数。
	/// </summary>
	public class MessageNotice : PageBase
	{
		protected System.Web.UI.WebControls.Label lblTotal;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("信息箱", false);
			lblTotal.Text = new MsgObj().MsgNotice(Convert.ToInt16(Empid))[1].ToString();
		}
	}
}
