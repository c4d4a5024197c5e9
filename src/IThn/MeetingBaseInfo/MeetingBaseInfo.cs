/*
 * Wraps one meetingbaseinfo row. The constructor loads the title and start date, and each public
 * update method writes a single column from its matching property. A caller sets Mee_StartDate,
 * Mee_CancelRuslt, Mee_FactPresenter or Mee_Summery and then calls the matching method; the last
 * three are never loaded from the database. Delete clears the meeting's notices in sendarchives
 * before it removes the meeting row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.MeetingBaseInfo.Business
{
	/// <summary>
	/// 会议（MeetingBaseInfo 的一行）：推迟、取消、出席考核、会议纪要、删除（连同发给人员的通知）。
	/// </summary>
	public class MeetingBaseInfo
	{
		private int mee_ID;
		private string mee_Title;

		public DateTime Mee_StartDate { get; set; }
		public string Mee_CancelRuslt { get; set; }
		public string Mee_FactPresenter { get; set; }
		public string Mee_Summery { get; set; }

		public MeetingBaseInfo(int meeID)
		{
			mee_ID = meeID;
			DataTable dt = SqlHelper.ExecuteDataSet("select * from meetingbaseinfo where mee_id=@id", new SqlParameter("@id", meeID)).Tables[0];
			// An unknown id does not throw: mee_Title stays null and Mee_StartDate stays at
			// DateTime.MinValue.
			if (dt.Rows.Count > 0)
			{
				mee_Title = dt.Rows[0]["mee_title"].ToString();
				Mee_StartDate = (DateTime)dt.Rows[0]["mee_startdate"];
			}
		}

		public string Mee_Title
		{
			get { return mee_Title; }
		}

		private bool Update(string column, object value)
		{
			// The column name is concatenated into the SQL and comes only from the fixed literals
			// in the four callers; the value itself is bound as a parameter.
			return SqlHelper.ExecuteNonQuery("update meetingbaseinfo set " + column + "=@value where mee_id=@id",
				new SqlParameter("@value", value), new SqlParameter("@id", mee_ID)) > 0;
		}

		public bool UpdatePutOffDateMeetingInfo()
		{
			return Update("mee_startdate", Mee_StartDate);
		}

		public bool UpdateCancelMeetingInfo()
		{
			return Update("mee_cancelruslt", Mee_CancelRuslt);
		}

		public bool UpdateFactPresentMeetingInfo()
		{
			return Update("mee_factpresenter", Mee_FactPresenter);
		}

		public bool UpdateSummeryMeetingInfo()
		{
			return Update("mee_summery", Mee_Summery);
		}

		public bool Delete()
		{
			SqlHelper.ExecuteNonQuery("delete from sendarchives where arc_id=@id and sen_type='会议'", new SqlParameter("@id", mee_ID));
			// The return value reflects only this delete, because the notice delete above runs as
			// a separate call.
			return SqlHelper.ExecuteNonQuery("delete from meetingbaseinfo where mee_id=@id", new SqlParameter("@id", mee_ID)) > 0;
		}
	}
}
