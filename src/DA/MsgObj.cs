using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 信息箱。
	/// </summary>
	public class MsgObj
	{
		/// <summary>
		/// 收件箱的信息数：[0] 全部，[1] 未读的新信息。
		/// </summary>
		public int[] MsgNotice(short empID)
		{
			DataRow dr = SqlHelper.ExecuteDataSet(
				"select count(*) as total, count(*) filter (where isread=0) as unread from msgbox where empid=@empid and box='recnote'",
				new SqlParameter("@empid", (int)empID)).Tables[0].Rows[0];
			return new int[] { Convert.ToInt32(dr["total"]), Convert.ToInt32(dr["unread"]) };
		}
	}
}
