/*
 * Reads and writes folders (fmfolder), documents (fmdoc), attachments (filecont) and rights
 * (fmright). Each load fills a fresh FileData, and folder and document queries both go into
 * fmDocFolder, matched by column name. Rows with docid or objid 0 are treated as pending:
 * ChangFolderInfo and ChangDocInfo assign them to the record they create, and UpdateFileCont
 * deletes pending attachments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 文档管理：文件夹、文档和附件。
	/// </summary>
	public class FileA
	{
		/// <summary>
		/// Folder rows get docid 0, layer 0 and isexit true as constants, and the folder name
		/// twice, as Name and FolderName.
		/// </summary>
		private const string FolderColumns = "select f.folderid, 0 as docid, f.hifolderid, f.name, f.typeid, f.note, 0 as layer, f.cdate, f.udate, f.empid, " +
			"true as isexit, t.typename, f.name as foldername from fmfolder f left join fmfileatt t on t.typeid=f.typeid ";
		/// <summary>
		/// Document rows rename docname and doctype to Name and TypeID so they fit fmDocFolder;
		/// icon is an empty string and Content stays null.
		/// </summary>
		private const string DocColumns = "select d.folderid, d.docid, d.docname as name, d.doctype as typeid, d.note, d.layer, d.cdate, d.udate, d.empid, " +
			"d.keyword, t.typename, '' as icon from fmdoc d left join fmfileatt t on t.typeid=d.doctype ";

		/// <summary>全部文件夹</summary>
		public FileData LoadFile()
		{
			return (FileData)SqlHelper.Fill(new FileData(), "fmDocFolder", FolderColumns + "order by f.folderid");
		}

		/// <summary>一个文件夹</summary>
		public FileData LoadSubFolder(int folderID)
		{
			return (FileData)SqlHelper.Fill(new FileData(), "fmDocFolder", FolderColumns + "where f.folderid=@id", new SqlParameter("@id", folderID));
		}

		/// <summary>文件夹中的文档，0 为全部文档</summary>
		public FileData LoadDocFolder(int folderID)
		{
			// @id=0 turns off the folder filter and returns every document.
			return (FileData)SqlHelper.Fill(new FileData(), "fmDocFolder", DocColumns + "where @id=0 or d.folderid=@id order by d.docid",
				new SqlParameter("@id", folderID));
		}

		/// <summary>按名称、关键字、内容（备注）和创建人查找文档，% 为任意</summary>
		public FileData SearchForDoc(string name, string keyword, string content, string ownerName)
		{
			// Each term passes through Like, and coalesce lets documents with a null keyword or
			// note, or an unknown creator, still match a lone % pattern.
			return (FileData)SqlHelper.Fill(new FileData(), "fmDocFolder", DocColumns +
				"left join mrbaseinf e on e.empid=d.empid where d.docname like @name and coalesce(d.keyword,'') like @keyword " +
				"and coalesce(d.note,'') like @content and coalesce(e.empname,'') like @owner order by d.docid",
				new SqlParameter("@name", Like(name)), new SqlParameter("@keyword", Like(keyword)),
				new SqlParameter("@content", Like(content)), new SqlParameter("@owner", Like(ownerName)));
		}

		private static string Like(string text)
		{
			// A lone % passes through unchanged; anything else gets % on both sides, so plan
			// becomes %plan%, and an empty string becomes %%, which matches everything.
			return text == "%" ? text : "%" + text + "%";
		}

		public FileData GetAllTypes()
		{
			return (FileData)SqlHelper.Fill(new FileData(), "fmFileAtt", "select typeid, typename from fmfileatt order by typeid");
		}

		public string GetEmpName(int empID)
		{
			object name = SqlHelper.ExecuteScalar("select empname from mrbaseinf where empid=@empid", new SqlParameter("@empid", empID));
			// An unknown employee or a null name yields an empty string.
			return name == null ? "" : name.ToString();
		}

		/// <summary>文件夹的路径，如 C:\公司\制度</summary>
		public string GetDocPath(int folderID)
		{
			string path = "";
			// Walks up the hifolderid chain and prepends each name, stopping at 0 or at a missing
			// folder. Example: folder 7 named B under folder 3 named A under 0 gives C:\A\B, and
			// folder 0 gives C:\.
			while (folderID != 0)
			{
				DataTable dt = SqlHelper.ExecuteDataSet("select name, hifolderid from fmfolder where folderid=@id", new SqlParameter("@id", folderID)).Tables[0];
				if (dt.Rows.Count == 0) break;
				path = "\\" + dt.Rows[0]["name"] + path;
				folderID = Convert.ToInt32(dt.Rows[0]["hifolderid"]);
			}
			return "C:" + (path == "" ? "\\" : path);
		}

		/// <summary>
		/// 新建文件夹（id 为 0，放在 parentID 下，并把待定的权限归给它）或修改文件夹 id 的名称和说明。
		/// </summary>
		public void ChangFolderInfo(int id, int parentID, string name, string note, DateTime date, bool isExit, int empID, int typeID)
		{
			// id 0 creates a folder; a nonzero id updates only name, note and udate, so parentID,
			// empID and typeID apply only on create.
			if (id == 0)
			{
				object folderID = SqlHelper.ExecuteScalar(
					"insert into fmfolder (hifolderid, name, note, cdate, empid, typeid) values (@parent, @name, @note, @date, @empid, @typeid) returning folderid",
					new SqlParameter("@parent", parentID), new SqlParameter("@name", name), new SqlParameter("@note", note),
					new SqlParameter("@date", date), new SqlParameter("@empid", empID), new SqlParameter("@typeid", typeID));
				// Moves every pending folder right (kind 0, objid 0) onto the new folder; it must
				// run after the insert, which supplies folderid.
				SqlHelper.ExecuteNonQuery("update fmright set objid=@id where kind=0 and objid=0", new SqlParameter("@id", folderID));
			}
			else
				SqlHelper.ExecuteNonQuery("update fmfolder set name=@name, note=@note, udate=@date where folderid=@id",
					new SqlParameter("@name", name), new SqlParameter("@note", note), new SqlParameter("@date", date), new SqlParameter("@id", id));
		}

		/// <summary>
		/// layer 为 0：在文件夹 id 中新建文档；layer 为 1：id 为 0 时在根目录新建，否则修改文档 id。
		/// 新建的文档得到待定的附件和权限。
		/// </summary>
		public void ChangDocInfo(int id, string name, string note, DateTime date, string keyword, int empID, int docType, int layer)
		{
			// Only layer 1 with a nonzero id updates. Every other case inserts with id as the
			// folder, so layer 0 puts the document in folder id, and layer 1 with id 0 puts it at
			// folder 0.
			if (layer == 1 && id != 0)
			{
				SqlHelper.ExecuteNonQuery("update fmdoc set docname=@name, note=@note, keyword=@keyword, doctype=@doctype, udate=@date where docid=@id",
					new SqlParameter("@name", name), new SqlParameter("@note", note), new SqlParameter("@keyword", keyword),
					new SqlParameter("@doctype", docType), new SqlParameter("@date", date), new SqlParameter("@id", id));
				return;
			}
			object docID = SqlHelper.ExecuteScalar(
				"insert into fmdoc (folderid, docname, doctype, keyword, note, layer, cdate, empid) values (@folderid, @name, @doctype, @keyword, @note, @layer, @date, @empid) returning docid",
				new SqlParameter("@folderid", id), new SqlParameter("@name", name), new SqlParameter("@doctype", docType), new SqlParameter("@keyword", keyword),
				new SqlParameter("@note", note), new SqlParameter("@layer", layer), new SqlParameter("@date", date), new SqlParameter("@empid", empID));
			// All pending attachments and pending document rights are claimed by the new docid, so
			// both updates must come after the insert that returns it.
			SqlHelper.ExecuteNonQuery("update filecont set docid=@id where docid=0", new SqlParameter("@id", docID));
			SqlHelper.ExecuteNonQuery("update fmright set objid=@id where kind=1 and objid=0", new SqlParameter("@id", docID));
		}

		/// <summary>全部文档</summary>
		public FileData SeachAllDocs(int folderID)
		{
			return (FileData)SqlHelper.Fill(new FileData(), "fmDoc", "select docid, folderid, docname, doctype, keyword, note, layer, cdate, udate, empid from fmdoc order by docid");
		}

		public void InsertFileCont(int docID, string fileName, string filePath, int size, string fileType, byte[] content, string ext)
		{
			SqlHelper.ExecuteNonQuery(
				"insert into filecont (docid, filename, filepath, filesize, filetype, content, ext) values (@docid, @filename, @filepath, @filesize, @filetype, @content, @ext)",
				new SqlParameter("@docid", docID), new SqlParameter("@filename", fileName), new SqlParameter("@filepath", filePath),
				new SqlParameter("@filesize", size), new SqlParameter("@filetype", fileType), new SqlParameter("@content", content), new SqlParameter("@ext", ext));
		}

		/// <summary>
		/// Leaves out content, so listings do not load file bytes.
		/// </summary>
		private const string FileContColumns = "select id, docid, filename, filepath, filesize, filetype, ext from filecont ";

		/// <summary>尚未归入文档的附件</summary>
		public FileData GetNullFileCont()
		{
			// docid 0 marks attachments that ChangDocInfo has not yet claimed.
			return (FileData)SqlHelper.Fill(new FileData(), "FileCont", FileContColumns + "where docid=0 order by id");
		}

		public FileData ShowAllFileCont()
		{
			return (FileData)SqlHelper.Fill(new FileData(), "FileCont", FileContColumns + "order by id");
		}

		public void DeleteFileCont(int id)
		{
			SqlHelper.ExecuteNonQuery("delete from filecont where id=@id", new SqlParameter("@id", id));
		}

		/// <summary>放弃新建文档时，删除尚未归入文档的附件</summary>
		public void UpdateFileCont()
		{
			// Deletes all pending attachments (docid 0), not only those from one upload.
			SqlHelper.ExecuteNonQuery("delete from filecont where docid=0");
		}

		/// <summary>删除一条权限；kind 0 为文件夹，1 为文档</summary>
		public void DeleteRight(int rightID, int kind)
		{
			// kind is part of the condition, so a right id that belongs to the other kind is left
			// alone.
			SqlHelper.ExecuteNonQuery("delete from fmright where id=@id and kind=@kind", new SqlParameter("@id", rightID), new SqlParameter("@kind", kind));
		}

		public void MoveDoc(int docID, int folderID)
		{
			SqlHelper.ExecuteNonQuery("update fmdoc set folderid=@folderid where docid=@id", new SqlParameter("@folderid", folderID), new SqlParameter("@id", docID));
		}

		public void MoveFolder(int folderID, int parentID)
		{
			// Subfolders move along with it, since they point to it by hifolderid.
			SqlHelper.ExecuteNonQuery("update fmfolder set hifolderid=@parent where folderid=@id", new SqlParameter("@parent", parentID), new SqlParameter("@id", folderID));
		}
	}
}
