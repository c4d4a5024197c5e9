/*
 * Base class for intranet pages. PageBegin must run first: it sends visitors without a session to
 * the portal index and loads the caller's right level for the named module. EmpRightCode stays 0
 * until PageBegin has run. Empid and EmpName read the session directly.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using ralralix.Common.Data;

namespace ralralix
{
	/// <summary>
	/// 内网页面的基类：检查登录，读取当前人员在模块上的权限级别，记录操作日志。
	/// </summary>
	public class PageBase : System.Web.UI.Page
	{
		private int empRightCode = 0;

		/// <summary>
		/// 每个内网页面首先调用。未登录时转到门户首页；checkRight 为 true 时，没有该模块权限的人员不能进入。
		/// </summary>
		protected void PageBegin(string moduleName, bool checkRight)
		{
			if (Session["EmpID"] == null)
			{
				Response.Write("<script language=\"javascript\">top.location='" + Request.ApplicationPath + "/Index.aspx';</script>");
				Response.End();
			}
			object code = SqlHelper.ExecuteScalar(
				"select max(r.rightcode) from funcright r join func f on f.funcid=r.funcid where f.funcname=@name and r.empid=@empid",
				new SqlParameter("@name", moduleName), new SqlParameter("@empid", Convert.ToInt32(Empid)));
			// Takes the maximum over the person's funcright rows for this module. No rows gives
			// null or DBNull, which is treated as 0.
			empRightCode = code == null || code == DBNull.Value ? 0 : Convert.ToInt32(code);
			// When checkRight is true, a level of 0 or below shows an alert and ends the response.
			// When it is false, the page runs and must check EmpRightCode itself.
			if (checkRight && empRightCode <= 0)
			{
				Response.Write("<script language=\"javascript\">alert('您没有权限进入此模块！');</script>");
				Response.End();
			}
		}

		/// <summary>当前登录人员的编号</summary>
		protected string Empid
		{
			get { return Session["EmpID"].ToString(); }
		}

		/// <summary>当前登录人员的登录名</summary>
		protected string EmpName
		{
			get { return Session["username"].ToString(); }
		}

		/// <summary>当前人员在本模块上的权限级别：2 添加，3 修改，4 删除</summary>
		protected int EmpRightCode
		{
			get { return empRightCode; }
		}

		protected void WriteOptLog(string text)
		{
			SqlHelper.ExecuteNonQuery("insert into optlog (empid, opttext) values (@empid, @text)",
				new SqlParameter("@empid", Convert.ToInt32(Empid)), new SqlParameter("@text", text));
		}
	}
}
