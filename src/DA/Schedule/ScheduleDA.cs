/*
 * Reads and writes schedule entries for each employee, and finds employees by branch, department
 * and name when choosing whose schedule to view. Time lookups use half-open windows on fdate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA.Schedule
{
	/// <summary>
	/// 日程安排。
	/// </summary>
	public class ScheduleDA
	{
		/// <summary>人员今后三天内将开始的日程：SchID、Subject、FDate</summary>
		public DataSet cpScheduleTip(short empID)
		{
			// Returns entries from now up to, but not including, three days later, soonest first;
			// past entries are left out.
			return SqlHelper.ExecuteDataSet(
				"select schid as SchID, subject as Subject, fdate as FDate from schedule where empid=@empid and fdate>=now() and fdate<now()+interval '3 days' order by fdate",
				new SqlParameter("@empid", (int)empID));
		}

		/// <summary>按机构名、部门名（“--选择全部--”为全部）和姓名找人员：[0] 姓名，[1] 编号</summary>
		public DataTable cpdepempread(string branchName, string depName, string empName)
		{
			const string all = "--选择全部--";
			// The sentinel is sent as @all, so passing it for branch or department drops that
			// filter. The name is wrapped in %, so an empty name matches every employee.
			return SqlHelper.ExecuteDataSet(
				"select e.empname, e.empid from mrbaseinf e join mrdep d on d.depid=e.depid join branch b on b.branchid=d.branchid " +
				"where (@branch=@all or b.branchname=@branch) and (@dep=@all or d.depname=@dep) and e.empname like @name order by e.empid",
				new SqlParameter("@branch", branchName), new SqlParameter("@dep", depName), new SqlParameter("@all", all),
				new SqlParameter("@name", "%" + empName + "%")).Tables[0];
		}

		/// <summary>人员一天的日程：[0] 主题，[1] 编号</summary>
		public DataTable cpdepschread(DateTime day, int empID)
		{
			// The window is from day up to day plus one day, so a midnight value covers that
			// calendar day; a value with a time of day moves the start of the window to that time.
			return SqlHelper.ExecuteDataSet(
				"select subject, schid from schedule where empid=@empid and fdate>=@day and fdate<@day+interval '1 day' order by fdate",
				new SqlParameter("@empid", empID), new SqlParameter("@day", day)).Tables[0];
		}

		/// <summary>一个日程：subject、content、fdate</summary>
		public DataTable cpschread(int schID)
		{
			// Returns an empty table when no schedule has this id.
			return SqlHelper.ExecuteDataSet("select * from schedule where schid=@id", new SqlParameter("@id", schID)).Tables[0];
		}

		public void cpschadd(short empID, string subject, string content, DateTime fdate)
		{
			SqlHelper.ExecuteNonQuery("insert into schedule (empid, subject, content, fdate) values (@empid, @subject, @content, @fdate)",
				new SqlParameter("@empid", (int)empID), new SqlParameter("@subject", subject), new SqlParameter("@content", content), new SqlParameter("@fdate", fdate));
		}

		public void cpschupdate(int schID, string subject, string content, DateTime fdate)
		{
			SqlHelper.ExecuteNonQuery("update schedule set subject=@subject, content=@content, fdate=@fdate where schid=@id",
				new SqlParameter("@subject", subject), new SqlParameter("@content", content), new SqlParameter("@fdate", fdate), new SqlParameter("@id", schID));
		}
	}
}
