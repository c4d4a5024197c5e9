using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.BLL
{
	/// <summary>
	/// 人员。
	/// </summary>
	public class EmpSystem
	{
		/// <summary>
		/// 按机构、部门和姓名查找人员；部门或姓名为空时不按它筛选。
		/// </summary>
		public DataTable GetEmpTB_By_QueryStr(string branchID, string depID, string empName)
		{
			string sql = "select e.* from mrbaseinf e join mrdep d on d.depid=e.depid where d.branchid=@branchid";
			SqlParameter[] parameters = {
				new SqlParameter("@branchid", Convert.ToInt32(branchID)),
				new SqlParameter("@depid", depID == "" ? 0 : Convert.ToInt32(depID)),
				new SqlParameter("@empname", "%" + empName + "%") };
			if (depID != "") sql += " and e.depid=@depid";
			if (empName != "") sql += " and e.empname like @empname";
			return SqlHelper.ExecuteDataSet(sql + " order by e.empid", parameters).Tables[0];
		}
	}
}
