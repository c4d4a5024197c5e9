using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.SmartMenu.Business
{
	/// <summary>
	/// 下载中心的文件；Dow_Category 为文件类型（外网的下载为“外网”）。
	/// </summary>
	public class Download
	{
		public string Dow_Category { get; set; }

		/// <summary>本类型的文件，新的在前</summary>
		public DataSet SelectDownloads()
		{
			return SqlHelper.ExecuteDataSet("select * from download where dow_category=@category order by dow_id desc",
				new SqlParameter("@category", Dow_Category));
		}
	}
}
