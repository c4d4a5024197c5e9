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
		/// <summary>
		/// 人员的机构、角色、姓名，及待处理的公文数和会议数。
		/// </summary>
		public DataRow SelectName(int empID)
		{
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
