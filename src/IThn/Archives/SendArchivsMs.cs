using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.Archives.Business
{
	/// <summary>
	/// 发给人员的公文和会议。
	/// </summary>
	public class SendArchivsMs
	{
		/// <summary>将发送的这一项标为已处理</summary>
		public bool UpdateCheckSendArchive(int arcID)
		{
			return SqlHelper.ExecuteNonQuery("update sendarchives set sen_check=1 where arc_id=@id", new SqlParameter("@id", arcID)) > 0;
		}
	}
}
