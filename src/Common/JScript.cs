using System;
using System.Web;

namespace ralralix.Common
{
	/// <summary>
	/// 向页面输出客户端脚本。
	/// </summary>
	public class JScript
	{
		public static void Alert(string message)
		{
			HttpContext.Current.Response.Write("<script language=\"javascript\">alert('" + message + "');</script>");
		}
	}
}
