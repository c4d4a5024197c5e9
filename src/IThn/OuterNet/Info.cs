/*
 * Reads, lists and writes outernetinfo rows and records headline pictures for them in headline. An
 * instance is loaded by id or filled by the caller. Create stores the new id in out_ID, so Update
 * and DeleteOuterNetInfo on the same object then target the inserted row. Out_Category drives the
 * two category queries. GetHeadlines and HeadLineCreate take their category or id as arguments and
 * ignore instance state.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.OuterNet.Business
{
	/// <summary>
	/// 外网信息（OuterNetInfo）及其头条图片。
	/// </summary>
	public class Info
	{
		private int out_ID;
		/// <summary>
		/// Loaded by the id constructor and exposed read-only. Update never writes out_click, so
		/// the stored count is kept.
		/// </summary>
		private int out_Click;
		private string out_Category;

		public string Out_Title { get; set; }
		public string Out_SubTitle { get; set; }
		public string Out_Content { get; set; }
		public string Out_NetAddress { get; set; }
		public string Out_Origin { get; set; }
		public DateTime Out_Date { get; set; }

		public Info()
		{
		}

		/// <summary>读出一条信息</summary>
		public Info(int outID)
		{
			out_ID = outID;
			// Rows[0] throws when no row has this id, and the casts below throw on a null out_date
			// or out_click.
			DataRow dr = SqlHelper.ExecuteDataSet("select * from outernetinfo where out_id=@id", new SqlParameter("@id", outID)).Tables[0].Rows[0];
			out_Category = dr["out_category"].ToString();
			Out_Title = dr["out_title"].ToString();
			Out_SubTitle = dr["out_subtitle"].ToString();
			Out_Content = dr["out_content"].ToString();
			Out_NetAddress = dr["out_netaddress"].ToString();
			Out_Origin = dr["out_origin"].ToString();
			Out_Date = (DateTime)dr["out_date"];
			out_Click = (int)dr["out_click"];
		}

		public string Out_Category
		{
			get { return out_Category; }
			set { out_Category = value; }
		}

		public int Out_Click
		{
			get { return out_Click; }
		}

		/// <summary>本栏目的信息，新的在前</summary>
		public DataSet SelectCategoryOuterNetInfos()
		{
			return SqlHelper.ExecuteDataSet("select * from outernetinfo where out_category=@category order by out_id desc",
				new SqlParameter("@category", out_Category));
		}

		/// <summary>
		/// 本栏目最新的头条：图片文件名 Hea_PicPath 及信息的各列。
		/// </summary>
		public DataSet SelectHeadLine()
		{
			// Joins each headline to its info row and keeps only the row with the highest hea_id
			// in the category. The result therefore has at most one row, with hea_picpath ahead of
			// the info columns.
			return SqlHelper.ExecuteDataSet(
				"select h.hea_picpath, o.* from headline h join outernetinfo o on o.out_id=h.out_id where o.out_category=@category order by h.hea_id desc limit 1",
				new SqlParameter("@category", out_Category));
		}

		/// <summary>
		/// 栏目中最新的 rsCount 条信息，标题截取为 numbFont 个字。
		/// </summary>
		public DataSet GetHeadlines(string category, int numbFont, int rsCount)
		{
			// substr starts at position 1, so numbFont 10 returns the first 10 characters of each
			// title. limit caps the result at rsCount rows, newest out_id first.
			return SqlHelper.ExecuteDataSet(
				"select out_id, substr(out_title, 1, @numbfont) as out_title, out_date from outernetinfo where out_category=@category order by out_id desc limit @rscount",
				new SqlParameter("@category", category), new SqlParameter("@numbfont", numbFont), new SqlParameter("@rscount", rsCount));
		}

		private SqlParameter[] Fields()
		{
			// Create and Update both use this set. @id is bound to out_ID, which Create's insert
			// does not reference.
			return new SqlParameter[] {
				new SqlParameter("@id", out_ID), new SqlParameter("@category", out_Category), new SqlParameter("@title", Out_Title),
				new SqlParameter("@subtitle", Out_SubTitle), new SqlParameter("@content", Out_Content), new SqlParameter("@netaddress", Out_NetAddress),
				new SqlParameter("@origin", Out_Origin), new SqlParameter("@date", Out_Date) };
		}

		/// <summary>添加，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			try
			{
				// Assigning out_ID here ties this object to the new row for later Update or delete
				// calls.
				out_ID = Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into outernetinfo (out_category, out_title, out_subtitle, out_content, out_netaddress, out_origin, out_date) " +
					"values (@category, @title, @subtitle, @content, @netaddress, @origin, @date) returning out_id", Fields()));
				return out_ID;
			}
			catch (SqlException)
			{
				return -1;
			}
		}

		public bool Update()
		{
			return SqlHelper.ExecuteNonQuery("update outernetinfo set out_category=@category, out_title=@title, out_subtitle=@subtitle, " +
				"out_content=@content, out_netaddress=@netaddress, out_origin=@origin, out_date=@date where out_id=@id", Fields()) > 0;
		}

		public bool DeleteOuterNetInfo()
		{
			return SqlHelper.ExecuteNonQuery("delete from outernetinfo where out_id=@id", new SqlParameter("@id", out_ID)) > 0;
		}

		/// <summary>把信息 outID 设为头条，图片为 OuterNet/InfoImg 下的文件；失败时返回 -1</summary>
		public int HeadLineCreate(int outID, string picPath)
		{
			try
			{
				// Uses the outID argument, not this object's out_ID. The result is the new hea_id,
				// and because SelectHeadLine picks the highest hea_id, the latest call becomes the
				// category's headline.
				return Convert.ToInt32(SqlHelper.ExecuteScalar("insert into headline (out_id, hea_picpath) values (@id, @pic) returning hea_id",
					new SqlParameter("@id", outID), new SqlParameter("@pic", picPath)));
			}
			catch (SqlException)
			{
				return -1;
			}
		}
	}
}
