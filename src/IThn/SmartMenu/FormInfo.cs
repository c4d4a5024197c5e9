/*
 * Handles forum posts in foruminfo and their replies in forumreturn. FormInfo loads a post by id
 * or takes a new one from the caller. It lists a category's posts with each author's name, and
 * deletes a post together with its replies. ForumReturn works from For_ID, which the caller sets
 * to the post before listing replies or adding one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.SmartMenu.Business
{
	/// <summary>
	/// 论坛帖子；合理化建议的 For_Category 为“建议”。
	/// </summary>
	public class FormInfo
	{
		private int for_ID;

		public string For_Title { get; set; }
		public string For_Content { get; set; }
		public string For_Category { get; set; }
		public int For_UserID { get; set; }
		public DateTime For_Date { get; set; }

		public FormInfo()
		{
		}

		public FormInfo(int forID)
		{
			for_ID = forID;
			// Rows[0] throws for an unknown id, and the casts of for_userid and for_date throw on
			// null.
			DataRow dr = SqlHelper.ExecuteDataSet("select * from foruminfo where for_id=@id", new SqlParameter("@id", forID)).Tables[0].Rows[0];
			For_Title = dr["for_title"].ToString();
			For_Content = dr["for_content"].ToString();
			For_Category = dr["for_category"].ToString();
			For_UserID = (int)dr["for_userid"];
			For_Date = (DateTime)dr["for_date"];
		}

		/// <summary>本类的帖子，新的在前</summary>
		public DataSet SelectForumInfos()
		{
			// The left join keeps posts whose author is not in mrbaseinf; for those posts empname
			// is null.
			return SqlHelper.ExecuteDataSet(
				"select f.*, e.empname from foruminfo f left join mrbaseinf e on e.empid=f.for_userid where f.for_category=@category order by f.for_id desc",
				new SqlParameter("@category", For_Category));
		}

		/// <summary>发表，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			try
			{
				return Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into foruminfo (for_title, for_content, for_category, for_userid, for_date) values (@title, @content, @category, @userid, @date) returning for_id",
					new SqlParameter("@title", For_Title), new SqlParameter("@content", For_Content), new SqlParameter("@category", For_Category),
					new SqlParameter("@userid", For_UserID), new SqlParameter("@date", For_Date)));
			}
			catch (SqlException)
			{
				return -1;
			}
		}

		/// <summary>删除帖子及其回复</summary>
		public bool Delete()
		{
			// Replies are deleted first so no forumreturn row is left referring to a removed post.
			// The result reflects only the post delete. An object made with the empty constructor
			// uses id 0.
			SqlHelper.ExecuteNonQuery("delete from forumreturn where for_id=@id", new SqlParameter("@id", for_ID));
			return SqlHelper.ExecuteNonQuery("delete from foruminfo where for_id=@id", new SqlParameter("@id", for_ID)) > 0;
		}
	}

	/// <summary>
	/// 帖子的回复。
	/// </summary>
	public class ForumReturn
	{
		public int For_ID { get; set; }
		public int Ret_UserID { get; set; }
		public string Ret_Content { get; set; }
		public DateTime Ret_Date { get; set; }

		public DataSet SelectForumReturns()
		{
			// Sorted by ret_id ascending, so replies read oldest first.
			return SqlHelper.ExecuteDataSet("select * from forumreturn where for_id=@id order by ret_id", new SqlParameter("@id", For_ID));
		}

		/// <summary>回复，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			try
			{
				return Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into forumreturn (for_id, ret_userid, ret_content, ret_date) values (@forid, @userid, @content, @date) returning ret_id",
					new SqlParameter("@forid", For_ID), new SqlParameter("@userid", Ret_UserID), new SqlParameter("@content", Ret_Content),
					new SqlParameter("@date", Ret_Date)));
			}
			catch (SqlException)
			{
				return -1;
			}
		}
	}
}
