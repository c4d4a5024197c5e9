/*
 * Builds a three-level report: project summaries, each project's categories with summed hours, and
 * each category's time entries. Project rows reuse Project.Summary and FromRow, and the collection
 * types are plain ArrayLists.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.BLL.PM
{
	/// <summary>统计报告中的项目</summary>
	public class ProjectReportProject : Project
	{
		/// <summary>ids 为以逗号分隔的项目编号（0 为全部），只含该用户能看的项目</summary>
		public static ProjectReportProjectCollection GetProjectSummary(string ids, int userID)
		{
			ArrayList list = new ArrayList();
			// Every id must parse as an integer; an empty ids string or a trailing comma makes
			// Convert.ToInt32 throw.
			foreach (string id in ids.Split(','))
				list.Add(Convert.ToInt32(id));
			// A user sees a project that they manage, or every project when their pmuser role is
			// '1'.
			string sql = Summary + "where (p.managerid=@userid or exists (select 1 from pmuser where userid=@userid and role='1')) and (";
			// Slot 0 holds @userid, so id i goes into slot i + 1.
			SqlParameter[] p = new SqlParameter[list.Count + 1];
			p[0] = new SqlParameter("@userid", userID);
			// Adds one clause per id, numbered from @id0, and an id of 0 makes its clause true for
			// every project. Example: ids "3,0" gives @id0=0 or p.projectid=@id0 or @id1=0 or
			// p.projectid=@id1, which matches every project the user may see.
			for (int i = 0; i < list.Count; i++)
			{
				sql += (i == 0 ? "" : " or ") + "@id" + i + "=0 or p.projectid=@id" + i;
				p[i + 1] = new SqlParameter("@id" + i, list[i]);
			}
			ProjectReportProjectCollection result = new ProjectReportProjectCollection();
			foreach (DataRow dr in SqlHelper.ExecuteDataSet(sql + ") group by p.projectid, p.name, e.empname, p.start order by p.projectid", p).Tables[0].Rows)
				result.Add(FromRow(dr, new ProjectReportProject()));
			return result;
		}
	}

	public class ProjectReportProjectCollection : ArrayList
	{
	}

	/// <summary>项目中的类别及其工时</summary>
	public class ProjectReportCategory
	{
		public int CategoryID { get; set; }
		public string Name { get; set; }
		public decimal Duration { get; set; }

		public static ProjectReportCategoryCollection GetCategorySummary(int projectID)
		{
			ProjectReportCategoryCollection list = new ProjectReportCategoryCollection();
			// The left join keeps categories that have no entries and reports them with duration
			// 0.
			foreach (DataRow dr in SqlHelper.ExecuteDataSet("select c.categoryid, c.name, coalesce(sum(t.duration), 0) as duration from pmcategory c " +
				"left join pmtimeentry t on t.categoryid=c.categoryid where c.projectid=@id group by c.categoryid, c.name order by c.categoryid",
				new SqlParameter("@id", projectID)).Tables[0].Rows)
			{
				ProjectReportCategory c = new ProjectReportCategory();
				c.CategoryID = (int)dr["categoryid"];
				c.Name = dr["name"].ToString();
				c.Duration = Convert.ToDecimal(dr["duration"]);
				list.Add(c);
			}
			return list;
		}
	}

	public class ProjectReportCategoryCollection : ArrayList
	{
	}

	/// <summary>类别中的工时记录</summary>
	public class ProjectReportEntryLog
	{
		public DateTime EntryDate { get; set; }
		public string UserName { get; set; }
		public decimal Duration { get; set; }
		public string Description { get; set; }

		public static ProjectReportEntryLogCollection GetEntrySummary(int categoryID)
		{
			ProjectReportEntryLogCollection list = new ProjectReportEntryLogCollection();
			// Entries whose user has no pmuser or employee row still appear, with an empty user
			// name.
			foreach (DataRow dr in SqlHelper.ExecuteDataSet("select t.entrydate, e.empname, t.duration, t.description from pmtimeentry t " +
				"left join pmuser u on u.userid=t.userid left join mrbaseinf e on e.empid=u.empid where t.categoryid=@id order by t.entrydate",
				new SqlParameter("@id", categoryID)).Tables[0].Rows)
			{
				ProjectReportEntryLog entry = new ProjectReportEntryLog();
				// A null entrydate throws on the cast.
				entry.EntryDate = (DateTime)dr["entrydate"];
				entry.UserName = dr["empname"].ToString();
				entry.Duration = Convert.ToDecimal(dr["duration"]);
				entry.Description = dr["description"].ToString();
				list.Add(entry);
			}
			return list;
		}
	}

	public class ProjectReportEntryLogCollection : ArrayList
	{
	}
}
