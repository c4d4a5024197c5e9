/*
 * Reads the catalog table: either the entries under one first-level code or all entries, ordered
 * by index.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 功能目录。
	/// </summary>
	public class CatalogsDB
	{
		/// <summary>
		/// 一级目录代码下的二级目录（页签），按序号排列。
		/// </summary>
		public DataTable GetTab(string tabid)
		{
			// tabid arrives as text and is parsed here; a non-numeric value throws
			// FormatException.
			return SqlHelper.ExecuteDataSet("select * from catalog where tabid=@tabid order by indexid",
				new SqlParameter("@tabid", Convert.ToInt32(tabid))).Tables[0];
		}

		/// <summary>全部目录，按一级、二级代码排列</summary>
		public DataTable GetAllCatalogs()
		{
			return SqlHelper.ExecuteDataSet("select * from catalog order by tabid, indexid").Tables[0];
		}
	}
}
