/*
 * Checks a login name and password against mrbaseinf and changes passwords.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 人员帐号：登录验证。
	/// </summary>
	public class EmpDB
	{
		/// <summary>
		/// 验证登录名和密码。成功时 [0] 为人员编号；否则 [0] 为 usererror、pwderror 或 noacount。[1] 为提示信息。
		/// </summary>
		public string[] Login(string loginID, string password)
		{
			DataTable dt = SqlHelper.ExecuteDataSet("select empid, password, stopflag from mrbaseinf where loginid=@loginid",
				new SqlParameter("@loginid", loginID)).Tables[0];
			// Only the first returned row is checked when several share the login name.
			if (dt.Rows.Count == 0)
				return new string[] { "usererror", "用户名不存在！" };
			DataRow dr = dt.Rows[0];
			// Checks run in order: unknown name, wrong password, stopped account. A stopped
			// account given a wrong password therefore reports pwderror.
			if (dr["password"].ToString() != password)
				return new string[] { "pwderror", "密码错误！" };
			if (Convert.ToInt32(dr["stopflag"]) != 0)
				return new string[] { "noacount", "该帐号已被停用！" };
			return new string[] { dr["empid"].ToString(), "登录成功" };
		}

		public bool ChangePassword(string empID, string password)
		{
			// empID is parsed here; false when no employee has that id.
			return SqlHelper.ExecuteNonQuery("update mrbaseinf set password=@password where empid=@empid",
				new SqlParameter("@password", password), new SqlParameter("@empid", Convert.ToInt32(empID))) > 0;
		}
	}
}
