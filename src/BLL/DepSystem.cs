using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.BLL
{
	/// <summary>
	/// 机构和部门。
	/// </summary>
	public class DepSystem
	{
		/// <summary>全部机构：BranchID、BranchName</summary>
		public DataTable GetBraTB()
		{
			return SqlHelper.ExecuteDataSet("select * from branch order by branchid").Tables[0];
		}

		/// <summary>机构下的部门：DepID、DepName</summary>
		public DataTable GetDepTB_By_BranchID(int branchID)
		{
			return SqlHelper.ExecuteDataSet("select * from mrdep where branchid=@branchid order by depid",
				new SqlParameter("@branchid", branchID)).Tables[0];
		}
	}
}
