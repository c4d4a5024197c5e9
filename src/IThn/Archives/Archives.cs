/*
 * Holds one official document row from archivesbaseinfo and writes it back through parameterized
 * statements. The ID constructor loads every field. Create inserts the row as a draft and keeps
 * the new ID, after which Update, the HTML updates, publishing and deletion act on that ID. Fields
 * builds the parameter list shared by Create and Update. Draft status is the arc_draftsign flag:
 * true while a draft, false once published.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace IThn.WebModules.Archives.Business
{
	/// <summary>
	/// 公文（ArchivesBaseInfo 的一行）。
	/// </summary>
	public class Archives
	{
		/// <summary>
		/// Set by the ID constructor or by a successful Create; on a default-constructed object it
		/// stays 0, so ID-based writes then target arc_id 0.
		/// </summary>
		private int arc_ID;

		public bool Arc_DraftSign { get; set; }
		public string Arc_Title { get; set; }
		public string Arc_Html { get; set; }
		public string Arc_HtmlPath { get; set; }
		public string Arc_HeardLine { get; set; }
		public string Arc_MainDepartment { get; set; }
		public string Arc_SuperviseDepartment { get; set; }
		public string Arc_MainRiceiver { get; set; }
		public string Arc_SubRiceiver { get; set; }
		public string Arc_PrintingDepartment { get; set; }
		public string Arc_InstancyDegree { get; set; }
		public string Arc_SecretGrade { get; set; }
		public string Arc_MainIndex { get; set; }
		public string Arc_Number { get; set; }
		public DateTime Arc_SecretDate { get; set; }
		public DateTime Arc_PrintingDate { get; set; }
		public string Arc_DraftPerson { get; set; }
		public string Arc_UnderwirtePerson { get; set; }
		public string Arc_Content { get; set; }
		public string Arc_AccessoryDesign { get; set; }

		/// <summary>
		/// Leaves every field at its default: arc_ID 0, strings null and both dates
		/// DateTime.MinValue.
		/// </summary>
		public Archives()
		{
		}

		public Archives(int arcID)
		{
			arc_ID = arcID;
			// Rows[0] throws when no row has this ID, and the bool and DateTime casts need
			// non-null values in those columns.
			DataRow dr = SqlHelper.ExecuteDataSet("select * from archivesbaseinfo where arc_id=@id", new SqlParameter("@id", arcID)).Tables[0].Rows[0];
			Arc_DraftSign = (bool)dr["arc_draftsign"];
			Arc_Title = dr["arc_title"].ToString();
			Arc_Html = dr["arc_html"].ToString();
			Arc_HtmlPath = dr["arc_htmlpath"].ToString();
			Arc_HeardLine = dr["arc_heardline"].ToString();
			Arc_MainDepartment = dr["arc_maindepartment"].ToString();
			Arc_SuperviseDepartment = dr["arc_supervisedepartment"].ToString();
			Arc_MainRiceiver = dr["arc_mainriceiver"].ToString();
			Arc_SubRiceiver = dr["arc_subriceiver"].ToString();
			Arc_PrintingDepartment = dr["arc_printingdepartment"].ToString();
			Arc_InstancyDegree = dr["arc_instancydegree"].ToString();
			Arc_SecretGrade = dr["arc_secretgrade"].ToString();
			Arc_MainIndex = dr["arc_mainindex"].ToString();
			Arc_Number = dr["arc_number"].ToString();
			Arc_SecretDate = (DateTime)dr["arc_secretdate"];
			Arc_PrintingDate = (DateTime)dr["arc_printingdate"];
			Arc_DraftPerson = dr["arc_draftperson"].ToString();
			Arc_UnderwirtePerson = dr["arc_underwirteperson"].ToString();
			Arc_Content = dr["arc_content"].ToString();
			Arc_AccessoryDesign = dr["arc_accessorydesign"].ToString();
		}

		private SqlParameter[] Fields()
		{
			// Includes @id even for the insert, which does not use it; the HTML fields and the
			// draft flag are not in this list.
			return new SqlParameter[] {
				new SqlParameter("@id", arc_ID), new SqlParameter("@title", Arc_Title), new SqlParameter("@heardline", Arc_HeardLine),
				new SqlParameter("@maindepartment", Arc_MainDepartment), new SqlParameter("@supervisedepartment", Arc_SuperviseDepartment),
				new SqlParameter("@mainriceiver", Arc_MainRiceiver), new SqlParameter("@subriceiver", Arc_SubRiceiver),
				new SqlParameter("@printingdepartment", Arc_PrintingDepartment), new SqlParameter("@instancydegree", Arc_InstancyDegree),
				new SqlParameter("@secretgrade", Arc_SecretGrade), new SqlParameter("@mainindex", Arc_MainIndex),
				new SqlParameter("@number", Arc_Number), new SqlParameter("@secretdate", Arc_SecretDate),
				new SqlParameter("@printingdate", Arc_PrintingDate), new SqlParameter("@draftperson", Arc_DraftPerson),
				new SqlParameter("@underwirteperson", Arc_UnderwirtePerson), new SqlParameter("@content", Arc_Content),
				new SqlParameter("@accessorydesign", Arc_AccessoryDesign) };
		}

		/// <summary>添加为草稿，返回新编号，失败时返回 -1</summary>
		public int Create()
		{
			try
			{
				// The insert always sets arc_draftsign to true and leaves out arc_html and
				// arc_htmlpath. The arc_id from the returning clause is stored so that later calls
				// on this object act on the new row.
				arc_ID = Convert.ToInt32(SqlHelper.ExecuteScalar(
					"insert into archivesbaseinfo (arc_title, arc_heardline, arc_maindepartment, arc_supervisedepartment, arc_mainriceiver, " +
					"arc_subriceiver, arc_printingdepartment, arc_instancydegree, arc_secretgrade, arc_mainindex, arc_number, arc_secretdate, " +
					"arc_printingdate, arc_draftperson, arc_underwirteperson, arc_content, arc_accessorydesign, arc_draftsign) values " +
					"(@title, @heardline, @maindepartment, @supervisedepartment, @mainriceiver, @subriceiver, @printingdepartment, @instancydegree, " +
					"@secretgrade, @mainindex, @number, @secretdate, @printingdate, @draftperson, @underwirteperson, @content, @accessorydesign, true) " +
					"returning arc_id", Fields()));
				return arc_ID;
			}
			catch (SqlException)
			{
				// Only SqlException becomes -1; other exceptions, such as a failed conversion,
				// still propagate.
				return -1;
			}
		}

		public bool Update()
		{
			// Rewrites every field from Fields but not the draft flag or the HTML columns; returns
			// true when a row matched.
			return SqlHelper.ExecuteNonQuery(
				"update archivesbaseinfo set arc_title=@title, arc_heardline=@heardline, arc_maindepartment=@maindepartment, " +
				"arc_supervisedepartment=@supervisedepartment, arc_mainriceiver=@mainriceiver, arc_subriceiver=@subriceiver, " +
				"arc_printingdepartment=@printingdepartment, arc_instancydegree=@instancydegree, arc_secretgrade=@secretgrade, " +
				"arc_mainindex=@mainindex, arc_number=@number, arc_secretdate=@secretdate, arc_printingdate=@printingdate, " +
				"arc_draftperson=@draftperson, arc_underwirteperson=@underwirteperson, arc_content=@content, " +
				"arc_accessorydesign=@accessorydesign where arc_id=@id", Fields()) > 0;
		}

		/// <summary>草稿正式发布</summary>
		public bool UpdateDraftArchives()
		{
			// Clearing arc_draftsign moves a draft into the published set that
			// SelectConditionArchiveses reads with Arc_DraftSign false.
			return SqlHelper.ExecuteNonQuery("update archivesbaseinfo set arc_draftsign=false where arc_id=@id", new SqlParameter("@id", arc_ID)) > 0;
		}

		public bool DeleteArchives()
		{
			return SqlHelper.ExecuteNonQuery("delete from archivesbaseinfo where arc_id=@id", new SqlParameter("@id", arc_ID)) > 0;
		}

		public bool UpdateHtmlSignleArchives()
		{
			// Changes only arc_html; UpdateHtmlArchives also sets arc_htmlpath.
			return SqlHelper.ExecuteNonQuery("update archivesbaseinfo set arc_html=@html where arc_id=@id",
				new SqlParameter("@html", Arc_Html), new SqlParameter("@id", arc_ID)) > 0;
		}

		public bool UpdateHtmlArchives()
		{
			return SqlHelper.ExecuteNonQuery("update archivesbaseinfo set arc_html=@html, arc_htmlpath=@htmlpath where arc_id=@id",
				new SqlParameter("@html", Arc_Html), new SqlParameter("@htmlpath", Arc_HtmlPath), new SqlParameter("@id", arc_ID)) > 0;
		}

		/// <summary>草稿或正式公文</summary>
		public DataSet SelectConditionArchiveses()
		{
			// Set Arc_DraftSign before calling: true lists drafts and false lists published
			// documents, newest ID first.
			return SqlHelper.ExecuteDataSet("select * from archivesbaseinfo where arc_draftsign=@sign order by arc_id desc",
				new SqlParameter("@sign", Arc_DraftSign));
		}

		/// <summary>执行页面拼成的查询语句</summary>
		public DataSet SelectSearchArchiveses(string sql)
		{
			// The text is run as given, with no parameters.
			return SqlHelper.ExecuteDataSet(sql);
		}
	}
}
