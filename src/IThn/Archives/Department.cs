/*
 * Adds, renames, deletes and lists issuing-office names in arcdepartment; the write-only DepID and
 * Depname properties supply the values each statement uses.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.Archives.Business
{
	/// <summary>
	/// 公文的机关名称。
	/// </summary>
	public class Department
	{
		private int depID;
		private string depname;

		public int DepID
		{
			set { depID = value; }
		}

		public string Depname
		{
			set { depname = value; }
		}

		public int Create()
		{
			// Returns the new dep_id from the returning clause without storing it in depID, so
			// Update and Delete on this object need DepID set.
			return Convert.ToInt32(SqlHelper.ExecuteScalar("insert into arcdepartment (dep_name) values (@name) returning dep_id",
				new SqlParameter("@name", depname)));
		}

		public bool Update()
		{
			return SqlHelper.ExecuteNonQuery("update arcdepartment set dep_name=@name where dep_id=@id",
				new SqlParameter("@name", depname), new SqlParameter("@id", depID)) > 0;
		}

		public bool Delete()
		{
			return SqlHelper.ExecuteNonQuery("delete from arcdepartment where dep_id=@id", new SqlParameter("@id", depID)) > 0;
		}

		public DataSet GetAllDepartment()
		{
			return SqlHelper.ExecuteDataSet("select dep_id, dep_name from arcdepartment order by dep_id");
		}
	}
}
