/*
 * Lists bulletins for one scope, which is set through Bul_Scope before either query.
 * SelectCurrentBulletions keeps rows that have no end date or an end date not yet passed, while
 * SelectPublishBulletions ignores the end date. Both queries put the newest bul_date first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.OtherInfo.Business
{
	/// <summary>
	/// 公告，按范围（内网、外网）区分。
	/// </summary>
	public class Bulletion
	{
		private string bul_Scope;

		public string Bul_Scope
		{
			get { return bul_Scope; }
			set { bul_Scope = value; }
		}

		/// <summary>尚未到期的公告</summary>
		public DataSet SelectCurrentBulletions()
		{
			return SqlHelper.ExecuteDataSet(
				"select * from bulletion where bul_scope=@scope and (bul_enddate is null or bul_enddate>=now()) order by bul_date desc",
				new SqlParameter("@scope", bul_Scope));
		}

		/// <summary>已发布的全部公告</summary>
		public DataSet SelectPublishBulletions()
		{
			return SqlHelper.ExecuteDataSet("select * from bulletion where bul_scope=@scope order by bul_date desc",
				new SqlParameter("@scope", bul_Scope));
		}
	}
}
