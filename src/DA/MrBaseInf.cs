/*
 * Turns an employee's login on or off through stopflag: flag 1 writes 0, any other flag writes 1,
 * and true means a row changed.
 */
using System;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 人员帐号的停用和恢复。
	/// </summary>
	public class MrBaseInf
	{
		/// <summary>flag 为 1 恢复登录，为 0 停用登录</summary>
		public bool StopEmpLogin(int empID, int flag)
		{
			return SqlHelper.ExecuteNonQuery("update mrbaseinf set stopflag=@stopflag where empid=@empid",
				new SqlParameter("@stopflag", flag == 1 ? 0 : 1), new SqlParameter("@empid", empID)) > 0;
		}
	}
}
