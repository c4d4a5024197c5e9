/*
 * Reads the address book: branches, departments and active staff (stopflag 0), either all at once
 * or narrowed to one branch or department. Branch_ID and Dep_ID are write-only inputs that must be
 * set before SelectDepartments and SelectBaseInfs; if they are never set they stay 0. SelectName
 * returns one person's header line together with counts of that person's pending items.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.SmartMenu.Business
{
	/// <summary>
	/// 通讯录：机构、部门、人员。
	/// </summary>
	public class AddressList
	{
		private int branch_ID;
		private int dep_ID;

		public int Branch_ID
		{
			set { branch_ID = value; }
		}

		public int Dep_ID
		{
			set { dep_ID = value; }
		}

		/// <summary>全部机构：BranchID、BranchName</summary>
		public DataSet SelectBranchs()
		{
			return SqlHelper.ExecuteDataSet("select branchid, branchname from branch order by branchid");
		}

		/// <summary>全部部门：DepID、DepName、BranchID</summary>
		public DataSet SelectAllDepartments()
		{
			return SqlHelper.ExecuteDataSet("select depid, depname, branchid from mrdep order by depid");
		}

		/// <summary>全部人员：EmpName、DepID</summary>
		public DataSet SelectAllBaseInfs()
		{
			return SqlHelper.ExecuteDataSet("select empname, depid from mrbaseinf where stopflag=0 order by empid");
		}

		/// <summary>Branch_ID 机构的部门</summary>
		public DataSet SelectDepartments()
		{
			return SqlHelper.ExecuteDataSet("select depid, depname from mrdep where branchid=@branchid order by depid",
				new SqlParameter("@branchid", branch_ID));
		}

		/// <summary>Dep_ID 部门的人员</summary>
		public DataSet SelectBaseInfs()
		{
			return SqlHelper.ExecuteDataSet("select empid, empname, officetel, mobile, email from mrbaseinf where depid=@depid and stopflag=0 order by empid",
				new SqlParameter("@depid", dep_ID));
		}

		/// <summary>
		/// 人员的机构、角色、姓名，及待处理的公文数和会议数。
		/// </summary>
		public DataRow SelectName(int empID)
		{
			// The left joins keep the person even without a department, branch or role, and leave
			// those columns null. The two subqueries count sendarchives rows with sen_check 0,
			// split by sen_type. For example, a person with three pending documents and no
			// meetings gets archivecount 3 and meetingcount 0. Rows[0] throws for an unknown
			// empID.
			return SqlHelper.ExecuteDataSet(
				"select b.branchname, r.rolename, e.empname, " +
				"(select count(*) from sendarchives s where s.empid=e.empid and s.sen_type='公文' and s.sen_check=0) as archivecount, " +
				"(select count(*) from sendarchives s where s.empid=e.empid and s.sen_type='会议' and s.sen_check=0) as meetingcount " +
				"from mrbaseinf e left join mrdep d on d.depid=e.depid left join branch b on b.branchid=d.branchid " +
				"left join role r on r.roleid=e.roleid where e.empid=@empid",
				new SqlParameter("@empid", empID)).Tables[0].Rows[0];
		}
	}
}
