/*
 * Lists the documents or meetings sent to one employee that are still unchecked, and marks sent
 * documents as checked.
 */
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
		/// <summary>发给该人员、尚未处理的某类（公文、会议）事项</summary>
		public DataSet SelectSendArchives(int empID, string type)
		{
			// Type 会议 joins meeting records by mee_id; any other type joins official documents by
			// arc_id.
			string join = type == "会议" ? "meetingbaseinfo a on a.mee_id=s.arc_id " : "archivesbaseinfo a on a.arc_id=s.arc_id ";
			return SqlHelper.ExecuteDataSet(
				"select a.*, s.sen_date from sendarchives s join " + join +
				"where s.empid=@empid and s.sen_type=@type and s.sen_check=0 order by s.sen_id desc",
				new SqlParameter("@empid", empID), new SqlParameter("@type", type));
		}

		/// <summary>将发送的这一公文标为已处理</summary>
		public bool UpdateCheckSendArchive(int arcID)
		{
			// There is no empid condition, so the row is marked for every recipient of this
			// document.
			return SqlHelper.ExecuteNonQuery("update sendarchives set sen_check=1 where arc_id=@id and sen_type='公文'", new SqlParameter("@id", arcID)) > 0;
		}
	}
}
