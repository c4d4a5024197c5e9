/*
 * Writes small script blocks into the current response. The blocks are an alert followed by
 * history.go(step) (for example, -1 goes back), an alert followed by navigation to url, or
 * window.open of url. The message and url are placed between single quotes exactly as given.
 */
using System;
using System.Web;

namespace Xgcnet.WebModules
{
	/// <summary>
	/// 向页面输出提示脚本。
	/// </summary>
	public class JScript
	{
		/// <summary>提示后在浏览历史中移动 step 步（-1 返回上一页）</summary>
		public static void Alert(string message, int step)
		{
			HttpContext.Current.Response.Write("<script language=\"javascript\">alert('" + message + "');history.go(" + step + ");</script>");
		}

		/// <summary>提示后转到 url</summary>
		public static void Alert(string message, string url)
		{
			HttpContext.Current.Response.Write("<script language=\"javascript\">alert('" + message + "');location.href='" + url + "';</script>");
		}
	
		/// <summary>在新窗口打开 url</summary>
		public static void LoadIndexPage(string url, System.Web.UI.Page page)
		{
			page.Response.Write("<script language=\"javascript\">window.open('" + url + "');</script>");
		}
	}
}
