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
		private string out_Category;

		public Info()
		{
		}

		public string Out_Category
		{
			get { return out_Category; }
			set { out_Category = value; }
		}

		/// <summary>
		/// 本栏目最新的头条：图片文件名 Hea_PicPath 及信息的各列。
		/// </summary>
		public DataSet SelectHeadLine()
		{
			return SqlHelper.ExecuteDataSet(
				"select h.hea_picpath, o.* from headline h join outernetinfo o on o.out_id=h.out_id where o.out_category=@category order by h.hea_id desc limit 1",
				new SqlParameter("@category", out_Category));
		}

		/// <summary>
		/// 栏目中最新的 rsCount 条信息，标题截取为 numbFont 个字。
		/// </summary>
		public DataSet GetHeadlines(string category, int numbFont, int rsCount)
		{
			return SqlHelper.ExecuteDataSet(
				"select out_id, substr(out_title, 1, @numbfont) as out_title, out_date from outernetinfo where out_category=@category order by out_id desc limit @rscount",
				new SqlParameter("@category", category), new SqlParameter("@numbfont", numbFont), new SqlParameter("@rscount", rsCount));
		}
	}
}
