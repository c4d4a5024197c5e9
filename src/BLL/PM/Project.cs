/*
 * Loads project summaries and sorts them in memory. GetProjects runs the shared Summary query with
 * a role filter, FromRow copies each grouped row into a Project, and ProjectsCollection.Sort then
 * orders the list by a chosen field.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.BLL.PM
{
	/// <summary>
	/// 项目：管理员看全部项目，项目经理看自己管理的项目；工时和人工费用由工时记录汇总。
	/// </summary>
	public class Project
	{
		public int ProjectID { get; set; }
		public string Name { get; set; }
		public string ManagerName { get; set; }
		public DateTime Start { get; set; }
		public decimal LaborCost { get; set; }
		public decimal TotalLabor { get; set; }

		/// <summary>
		/// Left joins keep projects that have no manager, category or time entries, and coalesce
		/// turns their empty sums into 0. Cost is each entry's duration times the project rate:
		/// entries of 2 and 3 at rate 50 give laborcost 250 and totallabor 5. Callers append the
		/// where and group by clauses.
		/// </summary>
		internal const string Summary = "select p.projectid, p.name, e.empname as managername, p.start, " +
			"coalesce(sum(t.duration * p.rate), 0) as laborcost, coalesce(sum(t.duration), 0) as totallabor " +
			"from pmproject p left join pmuser u on u.userid=p.managerid left join mrbaseinf e on e.empid=u.empid " +
			"left join pmcategory c on c.projectid=p.projectid left join pmtimeentry t on t.categoryid=c.categoryid ";

		/// <summary>
		/// Fills the object it is given, so ProjectReportProject can reuse the mapping; a null
		/// start date throws on the cast.
		/// </summary>
		internal static Project FromRow(DataRow dr, Project p)
		{
			p.ProjectID = (int)dr["projectid"];
			p.Name = dr["name"].ToString();
			p.ManagerName = dr["managername"].ToString();
			p.Start = (DateTime)dr["start"];
			p.LaborCost = Convert.ToDecimal(dr["laborcost"]);
			p.TotalLabor = Convert.ToDecimal(dr["totallabor"]);
			return p;
		}

		public static ProjectsCollection GetProjects(int userID, string role)
		{
			ProjectsCollection list = new ProjectsCollection();
			// Role '1' sees every project; any other role sees only projects whose managerid
			// equals userID.
			foreach (DataRow dr in SqlHelper.ExecuteDataSet(Summary + "where @role='1' or p.managerid=@userid " +
				"group by p.projectid, p.name, e.empname, p.start order by p.projectid",
				new SqlParameter("@role", role), new SqlParameter("@userid", userID)).Tables[0].Rows)
				list.Add(FromRow(dr, new Project()));
			return list;
		}
	}

	public class ProjectsCollection : ArrayList
	{
		public enum ProjectFields { Start, Name, ManagerName, LaborCost, TotalLabor }

		private class Comparer : IComparer
		{
			private readonly ProjectFields field;
			private readonly bool asc;

			public Comparer(ProjectFields field, bool asc)
			{
				this.field = field;
				this.asc = asc;
			}

			private static IComparable Key(Project p, ProjectFields field)
			{
				switch (field)
				{
					case ProjectFields.Name: return p.Name;
					case ProjectFields.ManagerName: return p.ManagerName;
					case ProjectFields.LaborCost: return p.LaborCost;
					case ProjectFields.TotalLabor: return p.TotalLabor;
					default: return p.Start;
				}
			}

			public int Compare(object x, object y)
			{
				int result = Key((Project)x, field).CompareTo(Key((Project)y, field));
				return asc ? result : -result;
			}
		}

		public void Sort(ProjectFields field, bool asc)
		{
			Sort(new Comparer(field, asc));
		}
	}
}
