/*
 * Reads and writes departments (mrdep) and branches through SqlHelper; each method returns the
 * first result table or a check on the affected row count.
 */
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
		/// <summary>全部部门及其机构名称</summary>
		public DataTable GetDepTB()
		{
			// The left join keeps departments whose branch row is missing, with branchname null;
			// the newest depid comes first.
			return SqlHelper.ExecuteDataSet("select d.*, b.branchname from mrdep d left join branch b on b.branchid=d.branchid order by d.depid desc").Tables[0];
		}

		/// <summary>一个部门：Branchid 等</summary>
		public DataTable GetDepTB_By_DepID(int depID)
		{
			return SqlHelper.ExecuteDataSet("select * from mrdep where depid=@depid", new SqlParameter("@depid", depID)).Tables[0];
		}

		/// <summary>添加 ds 中 mrdep 表的各部门</summary>
		public bool CreateDep(DepData ds)
		{
			// Only the listed columns are sent and null values are left out, so omitted fields
			// take the database defaults; the depid that InsertRow returns is not used here.
			foreach (DataRow row in ds.Tables["mrdep"].Rows)
				SqlHelper.InsertRow("mrdep", "depid", row, "Branchid,DepName,Manager,Tel1,Tel2,Fax,PostCode,Province,City,District,Street");
			return true;
		}

		/// <summary>删除部门；部门下还有人员时数据库拒绝删除并抛出异常</summary>
		public bool DeleteDep(int depID)
		{
			// False when no department has that id.
			return SqlHelper.ExecuteNonQuery("delete from mrdep where depid=@depid", new SqlParameter("@depid", depID)) > 0;
		}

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
