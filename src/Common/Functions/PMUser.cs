/*
 * Looks up the employee's pmuser row once, in the constructor, and exposes its user ID and role.
 * With no row, the user ID stays 0 and the role stays "0"; when several rows match, the first one
 * returned is used.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.Common.Functions
{
	/// <summary>
	/// 人员在项目管理中的用户编号和角色：0 无，1 管理员，2 项目经理，3 顾问。
	/// </summary>
	public class PMUser
	{
		private int userID;
		private string role = "0";

		public PMUser(int empID)
		{
			DataTable dt = SqlHelper.ExecuteDataSet("select userid, role from pmuser where empid=@empid", new SqlParameter("@empid", empID)).Tables[0];
			if (dt.Rows.Count > 0)
			{
				userID = (int)dt.Rows[0]["userid"];
				role = dt.Rows[0]["role"].ToString();
			}
		}

		public int UserID
		{
			get { return userID; }
		}

		public string Role
		{
			get { return role; }
		}
	}
}
