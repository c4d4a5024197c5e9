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
