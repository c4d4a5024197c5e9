/*
 * Stores visitor feedback in sugstfeedback and lets staff list, read and delete it. The id
 * constructor copies every column into the properties. The empty constructor is for a new entry
 * whose properties the caller fills before Create. There is no update path, so the only way a
 * saved entry changes is by deletion.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.OuterNet.Business
{
	/// <summary>
	/// 外网访客的意见反馈。
	/// </summary>
	public class SugstFeedback
	{
		/// <summary>
		/// Used only by Delete. It stays 0 on an instance made with the empty constructor, so
		/// Delete there matches fee_id 0.
		/// </summary>
		private int fee_ID;

		public SugstFeedback()
		{
		}

		public SugstFeedback(int feeID)
		{
			fee_ID = feeID;
			// Rows[0] throws for an unknown id, and the cast of fee_datetime throws if the column
			// is null.
			DataRow dr = SqlHelper.ExecuteDataSet("select * from sugstfeedback where fee_id=@id", new SqlParameter("@id", feeID)).Tables[0].Rows[0];
			Fee_Title = dr["fee_title"].ToString();
			Fee_Content = dr["fee_content"].ToString();
			Fee_Name = dr["fee_name"].ToString();
			Fee_Phone = dr["fee_phone"].ToString();
			Fee_Email = dr["fee_email"].ToString();
			Fee_Address = dr["fee_address"].ToString();
			Fee_Zip = dr["fee_zip"].ToString();
			Fee_DateTime = (DateTime)dr["fee_datetime"];
		}

		/// <summary>全部反馈，新的在前</summary>
		public DataSet SelectFeedbacks()
		{
			return SqlHelper.ExecuteDataSet("select * from sugstfeedback order by fee_id desc");
		}

		public bool Delete()
		{
			return SqlHelper.ExecuteNonQuery("delete from sugstfeedback where fee_id=@id", new SqlParameter("@id", fee_ID)) > 0;
		}

		public string Fee_Title { get; set; }
		public string Fee_Content { get; set; }
		public string Fee_Name { get; set; }
		public string Fee_Phone { get; set; }
		public string Fee_Email { get; set; }
		public string Fee_Address { get; set; }
		public string Fee_Zip { get; set; }
		public DateTime Fee_DateTime { get; set; }

		/// <summary>保存，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			try
			{
				// All eight properties are bound as given. The value returned by the insert's
				// returning clause becomes the new id, and any SqlException yields -1.
				return Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into sugstfeedback (fee_title, fee_content, fee_name, fee_phone, fee_email, fee_address, fee_zip, fee_datetime) " +
					"values (@title, @content, @name, @phone, @email, @address, @zip, @datetime) returning fee_id",
					new SqlParameter("@title", Fee_Title), new SqlParameter("@content", Fee_Content), new SqlParameter("@name", Fee_Name),
					new SqlParameter("@phone", Fee_Phone), new SqlParameter("@email", Fee_Email), new SqlParameter("@address", Fee_Address),
					new SqlParameter("@zip", Fee_Zip), new SqlParameter("@datetime", Fee_DateTime)));
			}
			catch (SqlException)
			{
				return -1;
			}
		}
	}
}
