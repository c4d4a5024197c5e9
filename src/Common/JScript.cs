/*
 * Writes script blocks straight into the current HTTP response. WriteJsTop opens a block that
 * declares depList, empList and their constructors, and WriteJsBottom closes it, so anything
 * written between the two calls lands inside the script.
 */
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

		/// <summary>
		/// 开始一段数据脚本：部门列表 depList（编号、名称、机构）和人员列表 empList（姓名、部门）。
		/// </summary>
		public static void WriteJsTop()
		{
			HttpContext.Current.Response.Write("<script language=\"javascript\">\n" +
				"var depList=new Array(),empList=new Array(),depCount=0,empCount=0;\n" +
				"function depClass(id,name,branch){this.id=id;this.name=name;this.branch=branch;}\n" +
				"function empClass(name,dep){this.name=name;this.dep=dep;}\n");
		}

		public static void WriteJsBottom()
		{
			HttpContext.Current.Response.Write("</script>\n");
		}
	}
}
