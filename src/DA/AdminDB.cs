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

		/// <summary>全部模块：FuncID、FuncName、FuncDescription</summary>
		public DataTable GetAllFuncs()
		{
			return SqlHelper.ExecuteDataSet("select funcid as FuncID, funcname as FuncName, funcdescription as FuncDescription from func order by funcid").Tables[0];
		}

		public bool InsertFuncInfo(string name, string description)
		{
			return SqlHelper.ExecuteNonQuery("insert into func (funcname, funcdescription) values (@name, @description)",
				new SqlParameter("@name", name), new SqlParameter("@description", description)) > 0;
		}

		/// <summary>kind 为 func 时删除模块及其权限</summary>
		public bool DeleteFuncRoleUser(int id, string kind)
		{
			return kind == "func" && SqlHelper.ExecuteNonQuery("delete from func where funcid=@id", new SqlParameter("@id", id)) > 0;
		}
	}
}
