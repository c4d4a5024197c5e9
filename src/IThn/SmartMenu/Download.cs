/*
 * Lists, reads, adds and deletes download entries in the download table, grouped by Dow_Category.
 * The id constructor fills every property plus the click count. The empty constructor is for a new
 * entry that the caller fills before Create. Delete removes only the database row; nothing here
 * touches the stored file.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.SmartMenu.Business
{
	/// <summary>
	/// 下载中心的文件；Dow_Category 为文件类型（外网的下载为“外网”），文件存在 SmartMenu/UploadFile 下。
	/// </summary>
	public class Download
	{
		private int dow_ID;
		/// <summary>
		/// Loaded by the id constructor and read-only. Create does not insert it, so a new row gets
		/// the table's own value.
		/// </summary>
		private int dow_Click;

		public string Dow_Category { get; set; }
		public string Dow_Name { get; set; }
		public int Dow_Person { get; set; }
		public string Dow_Introduction { get; set; }
		public DateTime Dow_Date { get; set; }
		public string Dow_FileName { get; set; }

		public Download()
		{
		}

		public Download(int dowID)
		{
			dow_ID = dowID;
			DataRow dr = SqlHelper.ExecuteDataSet("select * from download where dow_id=@id", new SqlParameter("@id", dowID)).Tables[0].Rows[0];
			Dow_Category = dr["dow_category"].ToString();
			Dow_Name = dr["dow_name"].ToString();
			// A null dow_person becomes 0, while the casts of dow_date and dow_click below throw
			// on null.
			Dow_Person = dr["dow_person"] == DBNull.Value ? 0 : (int)dr["dow_person"];
			Dow_Introduction = dr["dow_introduction"].ToString();
			Dow_Date = (DateTime)dr["dow_date"];
			Dow_FileName = dr["dow_filename"].ToString();
			dow_Click = (int)dr["dow_click"];
		}

		public int Dow_Click
		{
			get { return dow_Click; }
		}

		/// <summary>本类型的文件，新的在前</summary>
		public DataSet SelectDownloads()
		{
			return SqlHelper.ExecuteDataSet("select * from download where dow_category=@category order by dow_id desc",
				new SqlParameter("@category", Dow_Category));
		}

		/// <summary>添加，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			try
			{
				// Only SqlException becomes -1. The id returned by the insert is not stored in
				// dow_ID, so Delete on this object still uses the id it already had.
				return Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into download (dow_name, dow_category, dow_person, dow_introduction, dow_date, dow_filename) " +
					"values (@name, @category, @person, @introduction, @date, @filename) returning dow_id",
					new SqlParameter("@name", Dow_Name), new SqlParameter("@category", Dow_Category), new SqlParameter("@person", Dow_Person),
					new SqlParameter("@introduction", Dow_Introduction), new SqlParameter("@date", Dow_Date), new SqlParameter("@filename", Dow_FileName)));
			}
			catch (SqlException)
			{
				return -1;
			}
		}

		public bool Delete()
		{
			return SqlHelper.ExecuteNonQuery("delete from download where dow_id=@id", new SqlParameter("@id", dow_ID)) > 0;
		}
	}
}
