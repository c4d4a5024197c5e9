/*
 * Maps employee records (mrbaseinf), contracts (mrcontact) and work history (mrvisa) between the
 * typed data sets and the database. Writes go through SqlHelper.InsertRow and UpdateRow, which
 * send only those named columns that are non-null in the first row of the set's table, so each
 * column list below decides which fields a call can touch.
 */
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
		/// Shared by CreateEmp and UpdateEmp; only CreateEmp appends Password, and the photo is
		/// written separately, so UpdateEmp cannot change either one.
		/// </summary>
		private const string BaseColumns = "LoginID,EmpName,Email,OfficeTel,OfficeFax,Mobile,EmpCode,Sex,Depid,Position";
		/// <summary>
		/// The contract and history lists include EmpID but not their own key; the key is generated
		/// on insert and serves only as the where condition on update.
		/// </summary>
		private const string ConColumns = "EmpID,FDate,TDate,Catetory,PosiLevl,SalaLevl,AnnSala,Status,ConNote";
		private const string VisaColumns = "EmpID,FDate,TDate,Company,DepName,Position,VisaNote";

		public DataTable GetEmpTB_By_EmpID(int empID)
		{
			return SqlHelper.ExecuteDataSet("select * from mrbaseinf where empid=@empid", new SqlParameter("@empid", empID)).Tables[0];
		}

		/// <summary>添加人员，返回新的人员编号，失败时返回 0</summary>
		public long CreateEmp(EmpBaseData ds)
		{
			// Only a database error becomes 0; a missing table or an empty row collection still
			// throws. On success the returning clause supplies the new empid.
			try
			{
				return Convert.ToInt64(SqlHelper.InsertRow("mrbaseinf", "empid", ds.Tables["mrBaseInf"].Rows[0], BaseColumns + ",Password"));
			}
			catch (SqlException)
			{
				return 0;
			}
		}

		/// <summary>修改人员基本信息（不改密码和照片）</summary>
		public bool UpdateEmp(EmpBaseData ds)
		{
			// Null fields in the row keep their stored values, so a form can update part of the
			// record.
			return SqlHelper.UpdateRow("mrbaseinf", "EmpID", ds.Tables["mrBaseInf"].Rows[0], BaseColumns);
		}

		public bool UpdateEmpPersInf(EmpBaseData ds)
		{
			return SqlHelper.UpdateRow("mrbaseinf", "EmpID", ds.Tables["mrBaseInf"].Rows[0],
				"Province,City,District,Street,PostCode,NaPlace,Tel1,Tel2,Party,BirthDay,IDCardNo,PersNote");
		}

		public bool UpdateEmpEduInf(EmpBaseData ds)
		{
			return SqlHelper.UpdateRow("mrbaseinf", "EmpID", ds.Tables["mrBaseInf"].Rows[0],
				"School1,Special1,GerTime1,Educat1,School2,Special2,GerTime2,Educat2,Quli1,Quli2,Quli3,Quli4,EduNote");
		}

		/// <summary>存入人员照片</summary>
		public bool UpdateEmpPhoto(int empID, byte[] photo)
		{
			// A null photo is sent as DB null by SqlHelper, which clears the stored image; false
			// when no such employee exists.
			return SqlHelper.ExecuteNonQuery("update mrbaseinf set photocont=@photo where empid=@empid",
				new SqlParameter("@photo", photo), new SqlParameter("@empid", empID)) > 0;
		}

		/// <summary>登录已停用的人员</summary>
		public DataTable GetEmpTBStoped()
		{
			return SqlHelper.ExecuteDataSet("select * from mrbaseinf where stopflag<>0 order by empid").Tables[0];
		}

		/// <summary>人员的劳动合同</summary>
		public DataTable GetEmpConTB(int empID)
		{
			return SqlHelper.ExecuteDataSet("select * from mrcontact where empid=@empid order by fdate", new SqlParameter("@empid", empID)).Tables[0];
		}

		public DataTable GetEmpConTB_By_ConID(int conID)
		{
			return SqlHelper.ExecuteDataSet("select * from mrcontact where conid=@conid", new SqlParameter("@conid", conID)).Tables[0];
		}

		public bool InsertMrContact(EmpConData ds)
		{
			// Success means InsertRow handed back a non-null key.
			return SqlHelper.InsertRow("mrcontact", "conid", ds.Tables["MrContact"].Rows[0], ConColumns) != null;
		}

		public bool UpdateMrContact(EmpConData ds)
		{
			return SqlHelper.UpdateRow("mrcontact", "ConID", ds.Tables["MrContact"].Rows[0], ConColumns);
		}

		/// <summary>人员的工作履历</summary>
		public DataTable GetEmpVisaTB(int empID)
		{
			return SqlHelper.ExecuteDataSet("select * from mrvisa where empid=@empid order by fdate", new SqlParameter("@empid", empID)).Tables[0];
		}

		public DataTable GetEmpVisaTB_By_VisaID(int visaID)
		{
			return SqlHelper.ExecuteDataSet("select * from mrvisa where visaid=@visaid", new SqlParameter("@visaid", visaID)).Tables[0];
		}

		public bool InsertMrVita(EmpVisaData ds)
		{
			return SqlHelper.InsertRow("mrvisa", "visaid", ds.Tables["mrVisa"].Rows[0], VisaColumns) != null;
		}

		public bool UpdateMrVita(EmpVisaData ds)
		{
			return SqlHelper.UpdateRow("mrvisa", "VisaID", ds.Tables["mrVisa"].Rows[0], VisaColumns);
		}

		public bool DeleteMrVita(int visaID)
		{
			return SqlHelper.ExecuteNonQuery("delete from mrvisa where visaid=@visaid", new SqlParameter("@visaid", visaID)) > 0;
		}

		/// <summary>
		/// 按机构、部门和姓名查找人员；部门或姓名为空时不按它筛选。
		/// </summary>
		public DataTable GetEmpTB_By_QueryStr(string branchID, string depID, string empName)
		{
			// The branch filter always applies, and branchID is parsed as an integer, so an empty
			// or non-numeric value throws FormatException.
			string sql = "select e.* from mrbaseinf e join mrdep d on d.depid=e.depid where d.branchid=@branchid";
			// All three parameters are bound whatever filters apply; depid is bound as 0 when
			// empty, and the name is wrapped in %, so Li becomes %Li% and matches anywhere in the
			// name.
			SqlParameter[] parameters = {
				new SqlParameter("@branchid", Convert.ToInt32(branchID)),
				new SqlParameter("@depid", depID == "" ? 0 : Convert.ToInt32(depID)),
				new SqlParameter("@empname", "%" + empName + "%") };
			// Example: branchID 2, depID empty and empName Li append only the like condition on
			// e.empname.
			if (depID != "") sql += " and e.depid=@depid";
			if (empName != "") sql += " and e.empname like @empname";
			return SqlHelper.ExecuteDataSet(sql + " order by e.empid", parameters).Tables[0];
		}
	}
}
