/*
 * Loads, lists, inserts, updates and deletes law records in the lawconsultation table through
 * SqlHelper, and lists the available law categories. An instance is either built from an id, which
 * reads every column into the properties, or made empty and filled by the caller before Create.
 * Fields packs the id and the six column properties into one parameter set that Create and Update
 * share, so both bind the same names. SelectCategLaws reads Law_Category, so that property must be
 * set or loaded before the call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.Law.Business
{
	/// <summary>
	/// 法律法规；Law_Category 为法律类型的名称。
	/// </summary>
	public class LawConsultation
	{
		/// <summary>
		/// Key of the row. Only the id constructor sets it, so it stays 0 on an instance made with
		/// the empty constructor.
		/// </summary>
		private int law_ID;

		public string Law_Name { get; set; }
		public string Law_Title { get; set; }
		public string Law_PubDepartment { get; set; }
		public DateTime Law_PubDate { get; set; }
		public string Law_Content { get; set; }
		public string Law_Category { get; set; }

		public LawConsultation()
		{
		}

		public LawConsultation(int lawID)
		{
			law_ID = lawID;
			// Rows[0] throws when no row has this id.
			DataRow dr = SqlHelper.ExecuteDataSet("select * from lawconsultation where law_id=@id", new SqlParameter("@id", lawID)).Tables[0].Rows[0];
			Law_Name = dr["law_name"].ToString();
			Law_Title = dr["law_title"].ToString();
			Law_PubDepartment = dr["law_pubdepartment"].ToString();
			// This is a direct cast, so a null law_pubdate throws InvalidCastException instead of
			// falling back to a default.
			Law_PubDate = (DateTime)dr["law_pubdate"];
			Law_Content = dr["law_content"].ToString();
			Law_Category = dr["law_category"].ToString();
		}

		/// <summary>本类型的法律法规</summary>
		public DataSet SelectCategLaws()
		{
			return SqlHelper.ExecuteDataSet("select * from lawconsultation where law_category=@category order by law_id desc",
				new SqlParameter("@category", Law_Category));
		}

		/// <summary>可用的法律类型：Cat_Name 等</summary>
		public DataSet SelectCategories()
		{
			return SqlHelper.ExecuteDataSet("select * from lawcategory where cat_avalible order by cat_number");
		}

		private SqlParameter[] Fields()
		{
			return new SqlParameter[] {
				new SqlParameter("@id", law_ID), new SqlParameter("@name", Law_Name), new SqlParameter("@title", Law_Title),
				new SqlParameter("@department", Law_PubDepartment), new SqlParameter("@date", Law_PubDate),
				new SqlParameter("@content", Law_Content), new SqlParameter("@category", Law_Category) };
		}

		/// <summary>添加，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			// The new id is only returned and law_ID is not assigned, so this instance keeps the
			// id it already had.
			try
			{
				return Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into lawconsultation (law_name, law_title, law_pubdepartment, law_pubdate, law_content, law_category) " +
					"values (@name, @title, @department, @date, @content, @category) returning law_id", Fields()));
			}
			catch (SqlException)
			{
				// Only SqlException becomes -1; an error while converting the returned value still
				// propagates.
				return -1;
			}
		}

		public bool Update()
		{
			return SqlHelper.ExecuteNonQuery("update lawconsultation set law_name=@name, law_title=@title, law_pubdepartment=@department, " +
				"law_pubdate=@date, law_content=@content, law_category=@category where law_id=@id", Fields()) > 0;
		}

		public bool Delete()
		{
			return SqlHelper.ExecuteNonQuery("delete from lawconsultation where law_id=@id", new SqlParameter("@id", law_ID)) > 0;
		}
	}
}
