/*
 * Reads and writes law categories in lawcategory through an object whose properties carry the
 * number, name and availability flag. The ID constructor loads a row and keeps its ID for Update
 * and Delete.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.Law.Business
{
	/// <summary>
	/// 法律类型。
	/// </summary>
	public class LawCategory
	{
		/// <summary>
		/// Only the ID constructor sets it; Create returns the new ID without storing it, so Update
		/// and Delete on an object built any other way use cat_id 0.
		/// </summary>
		private int cat_ID;

		public string Cat_Name { get; set; }
		public string Cat_Number { get; set; }
		public bool Cat_Avalible { get; set; }

		public LawCategory()
		{
		}

		public LawCategory(int catID)
		{
			cat_ID = catID;
			// Rows[0] throws when the ID is absent, and the bool cast needs a non-null
			// cat_avalible.
			DataRow dr = SqlHelper.ExecuteDataSet("select * from lawcategory where cat_id=@id", new SqlParameter("@id", catID)).Tables[0].Rows[0];
			Cat_Name = dr["cat_name"].ToString();
			Cat_Number = dr["cat_number"].ToString();
			Cat_Avalible = (bool)dr["cat_avalible"];
		}

		/// <summary>全部法律类型</summary>
		public DataSet SelectLawCategAvalible()
		{
			// Unavailable categories are included, ordered by cat_number.
			return SqlHelper.ExecuteDataSet("select * from lawcategory order by cat_number");
		}

		/// <summary>添加，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			try
			{
				return Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into lawcategory (cat_number, cat_name, cat_avalible) values (@number, @name, @avalible) returning cat_id",
					new SqlParameter("@number", Cat_Number), new SqlParameter("@name", Cat_Name), new SqlParameter("@avalible", Cat_Avalible)));
			}
			catch (SqlException)
			{
				return -1;
			}
		}

		public bool Update()
		{
			return SqlHelper.ExecuteNonQuery("update lawcategory set cat_number=@number, cat_name=@name, cat_avalible=@avalible where cat_id=@id",
				new SqlParameter("@number", Cat_Number), new SqlParameter("@name", Cat_Name), new SqlParameter("@avalible", Cat_Avalible),
				new SqlParameter("@id", cat_ID)) > 0;
		}

		public bool Delete()
		{
			return SqlHelper.ExecuteNonQuery("delete from lawcategory where cat_id=@id", new SqlParameter("@id", cat_ID)) > 0;
		}
	}
}
