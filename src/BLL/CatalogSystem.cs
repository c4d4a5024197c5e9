/*
 * Inserts each row of the CatalogData table into catalog with one parameterized statement per row,
 * converting tabid and indexid to integers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.BLL
{
	/// <summary>
	/// 功能目录。
	/// </summary>
	public class CatalogSystem
	{
		/// <summary>添加 CatalogData 表中的目录</summary>
		public bool CreateCatalog(CatalogData data)
		{
			foreach (DataRow row in data.Tables["CatalogData"].Rows)
				SqlHelper.ExecuteNonQuery("insert into catalog (tabid, indexid, name, description, url) values (@tabid, @indexid, @name, @description, @url)",
					new SqlParameter("@tabid", Convert.ToInt32(row["tabid"])), new SqlParameter("@indexid", Convert.ToInt32(row["indexid"])),
					new SqlParameter("@name", row["name"]), new SqlParameter("@description", row["description"]), new SqlParameter("@url", row["url"]));
			// Always true, because a failing insert throws instead; each insert runs on its own
			// connection, so rows written before the failure are not rolled back.
			return true;
		}
	}
}
