/*
 * Stores the chosen right type in session and keeps the previous one when type is 0; a missing
 * type stores 0.
 */
using System;

namespace ralralix.Webs.FM
{
	/// <summary>
	/// 选择授权方式；type 4 为文件夹，5 为文档，0 为从部门选择页返回。
	/// </summary>
	public class SetRightType : PageBase
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("文档管理", true);
			if (Request.QueryString["type"] != "0") Session["RightType"] = Convert.ToInt32(Request.QueryString["type"]);
		}
	}
}
