/*
 * Writes, lists and deletes login log rows in logininfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 登录日志。
	/// </summary>
	public class DbManagerLogininfo
	{
		/// <summary>
		/// info：登录名、登录时间、是否登录成功（是/否）、退出时间、IP 地址、提示信息
		/// </summary>
		public int insertLoginUser(string[] info)
		{
			// info needs at least six entries in the documented order, each bound as the string
			// given; returns the number of affected rows.
			return SqlHelper.ExecuteNonQuery(
				"insert into logininfo (username, logintime, islogin, logouttime, ip, message) values (@username, @logintime, @islogin, @logouttime, @ip, @message)",
				new SqlParameter("@username", info[0]), new SqlParameter("@logintime", info[1]), new SqlParameter("@islogin", info[2]),
				new SqlParameter("@logouttime", info[3]), new SqlParameter("@ip", info[4]), new SqlParameter("@message", info[5]));
		}

		/// <summary>全部登录日志，新的在前</summary>
		public DataTable Getalllogininfo()
		{
			return SqlHelper.ExecuteDataSet("select * from logininfo order by logid desc").Tables[0];
		}

		public bool dellogininfo(string logID)
		{
			// logID is parsed here, so a non-numeric value throws FormatException; false means no
			// log with that id.
			return SqlHelper.ExecuteNonQuery("delete from logininfo where logid=@logid", new SqlParameter("@logid", Convert.ToInt32(logID))) > 0;
		}
	}
}
