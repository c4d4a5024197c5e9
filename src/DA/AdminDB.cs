/*
 * Queries branches, departments and modules (func), and stores one right level per employee and
 * module in funcright.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 机构、部门，模块及人员在模块上的权限。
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
			// @branchid=0 makes the filter true for every row, so every department is returned.
			return SqlHelper.ExecuteDataSet("select depid as DepID, depname as DepName from mrdep where @branchid=0 or branchid=@branchid order by depid",
				new SqlParameter("@branchid", branchID)).Tables[0];
		}

		/// <summary>全部模块：FuncID、FuncName、FuncDescription</summary>
		public DataTable GetAllFuncs()
		{
			// The aliases give the result columns their mixed-case names.
			return SqlHelper.ExecuteDataSet("select funcid as FuncID, funcname as FuncName, funcdescription as FuncDescription from func order by funcid").Tables[0];
		}

		public bool InsertFuncInfo(string name, string description)
		{
			return SqlHelper.ExecuteNonQuery("insert into func (funcname, funcdescription) values (@name, @description)",
				new SqlParameter("@name", name), new SqlParameter("@description", description)) > 0;
		}

		public string GetFuncName(int funcID)
		{
			// An unknown funcID throws NullReferenceException, because ExecuteScalar then returns
			// null.
			return SqlHelper.ExecuteScalar("select funcname from func where funcid=@id", new SqlParameter("@id", funcID)).ToString();
		}

		/// <summary>每个人员在模块上的权限级别（0 无，1 查看，2 添加，3 修改，4 删除）：empid、empname、rightcode</summary>
		public DataTable GetFuncRights(int funcID)
		{
			// The left join lists every employee, with rightcode 0 when there is no row for this
			// module.
			return SqlHelper.ExecuteDataSet("select e.empid, e.empname, coalesce(r.rightcode, 0) as rightcode from mrbaseinf e " +
				"left join funcright r on r.empid=e.empid and r.funcid=@funcid order by e.empid", new SqlParameter("@funcid", funcID)).Tables[0];
		}

		public void SetFuncRight(int funcID, int empID, int rightCode)
		{
			// Delete then insert keeps at most one row per module and employee. The two statements
			// run separately, so a failed insert leaves no row, which GetFuncRights reports as
			// level 0.
			SqlHelper.ExecuteNonQuery("delete from funcright where funcid=@funcid and empid=@empid", new SqlParameter("@funcid", funcID), new SqlParameter("@empid", empID));
			SqlHelper.ExecuteNonQuery("insert into funcright (funcid, empid, rightcode) values (@funcid, @empid, @code)",
				new SqlParameter("@funcid", funcID), new SqlParameter("@empid", empID), new SqlParameter("@code", rightCode));
		}

		/// <summary>kind 为 func 时删除模块及其权限</summary>
		public bool DeleteFuncRoleUser(int id, string kind)
		{
			// For any kind other than func, && skips the delete and false is returned without a
			// query.
			return kind == "func" && SqlHelper.ExecuteNonQuery("delete from func where funcid=@id", new SqlParameter("@id", id)) > 0;
		}
	}
}
