/*
 * Manages dictionary entries in datamaintenance, each a content string under a category. An
 * instance carries the ID, category and content that its statements use. These come from the ID
 * constructor or the properties, and Create fills in the ID.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.DataMaintenance.Business
{
	/// <summary>
	/// 数据维护的词条，按类别（类别词、类属词、形式词、文件类型、会议级别）区分。
	/// </summary>
	public class DataMaintenance
	{
		private int mai_ID;
		private string mai_Category;
		private string mai_Content;

		public DataMaintenance()
		{
		}

		public DataMaintenance(int maiID)
		{
			DataTable dt = SqlHelper.ExecuteDataSet("select * from datamaintenance where mai_id=@id", new SqlParameter("@id", maiID)).Tables[0];
			mai_ID = maiID;
			// With no matching row the ID is still kept while category and content stay null.
			if (dt.Rows.Count > 0)
			{
				mai_Category = dt.Rows[0]["mai_category"].ToString();
				mai_Content = dt.Rows[0]["mai_content"].ToString();
			}
		}

		public string Mai_Category
		{
			get { return mai_Category; }
			set { mai_Category = value; }
		}

		public string Mai_Content
		{
			get { return mai_Content; }
			set { mai_Content = value; }
		}

		/// <summary>添加词条，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			try
			{
				// Storing the returned mai_id lets Update and Delete on the same object act on the
				// new entry.
				mai_ID = Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into datamaintenance (mai_category, mai_content) values (@category, @content) returning mai_id",
					new SqlParameter("@category", mai_Category), new SqlParameter("@content", mai_Content)));
				return mai_ID;
			}
			catch (SqlException)
			{
				return -1;
			}
		}

		public bool Update()
		{
			// Only the content changes; the category stays as inserted.
			return SqlHelper.ExecuteNonQuery("update datamaintenance set mai_content=@content where mai_id=@id",
				new SqlParameter("@content", mai_Content), new SqlParameter("@id", mai_ID)) > 0;
		}

		public bool Delete()
		{
			return SqlHelper.ExecuteNonQuery("delete from datamaintenance where mai_id=@id", new SqlParameter("@id", mai_ID)) > 0;
		}

		public DataSet SelectCategoryMainIndexs()
		{
			// Lists the entries of the category set on this instance, in ID order.
			return SqlHelper.ExecuteDataSet("select * from datamaintenance where mai_category=@category order by mai_id",
				new SqlParameter("@category", mai_Category));
		}
	}
}
