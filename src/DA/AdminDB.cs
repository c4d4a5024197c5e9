using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 机构、部门。
	/// </summary>
	public class AdminDB
	{
		public DataTable GetAllBranch()
		{
			return SqlHelper.ExecuteDataSet("select branchid as BranchID, branchname as BranchName from branch order by branchid").Tables[0];
		}

		/// <summary>机构下的部门，0 为全部部门</summary>
		public DataTable GetDepByBranch(int branchID)
		{
			return SqlHelper.ExecuteDataSet("select depid as DepID, depname as DepName from mrdep where @branchid=0 or branchid=@branchid order by depid",
				new SqlParameter("@branchid", branchID)).Tables[0];
		}
	}
}
