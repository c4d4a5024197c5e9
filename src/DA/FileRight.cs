/*
 * Reads and writes folder and document access rights in fmright, where kind 0 is a folder right
 * and kind 1 a document right. The public folder and document methods share one private writer and
 * one private reader that differ only in the kind they pass. Rights travel in a FileData table
 * named fmDocFolderCtr, and Save reads its ObjID, DepID, EmpID, Admin, Read and Write columns.
 * Name and ID lookups return 0 when nothing matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 文件夹和文档的权限（fmright，kind 0 为文件夹，1 为文档；objid 为 0 的是尚未保存的新文件夹或文档的权限）。
	/// </summary>
	public class FileRight
	{
		/// <summary>
		/// The aliases DepId and DepName are the column names callers read from the unitname table.
		/// </summary>
		public DataSet GetAllUnitName()
		{
			DataSet ds = new DataSet();
			ds.Tables.Add("unitname");
			return SqlHelper.Fill(ds, "unitname", "select depid as DepId, depname as DepName from mrdep order by depid");
		}

		public void SaveDocFolderRight(FileData data, int mode)
		{
			Save(data, mode, 0);
		}

		public void SaveDocRight(FileData data, int mode)
		{
			Save(data, mode, 1);
		}

		/// <summary>
		/// mode 2：改人员的权限；6：改部门的权限；5：添加一条部门权限；4：删除尚未保存的文件夹或文档的权限。
		/// </summary>
		private static void Save(FileData data, int mode, int kind)
		{
			// Runs one statement per row; a mode other than 2, 4, 5 or 6 reads the rows but
			// changes nothing.
			foreach (DataRow row in data.Tables["fmDocFolderCtr"].Rows)
			{
				SqlParameter[] p = {
					new SqlParameter("@kind", kind), new SqlParameter("@objid", row["ObjID"]), new SqlParameter("@depid", row["DepID"]),
					new SqlParameter("@empid", row["EmpID"]), new SqlParameter("@admin", row["Admin"]), new SqlParameter("@read", row["Read"]),
					new SqlParameter("@write", row["Write"]) };
				// Mode 2 matches rows by empid and mode 6 by depid, so the other ID is ignored in
				// those updates. Mode 4 uses only the kind and removes every unsaved right of that
				// kind.
				if (mode == 5)
					SqlHelper.ExecuteNonQuery("insert into fmright (kind, objid, depid, empid, admin, read, write) values (@kind, @objid, @depid, @empid, @admin, @read, @write)", p);
				else if (mode == 2)
					SqlHelper.ExecuteNonQuery("update fmright set admin=@admin, read=@read, write=@write where kind=@kind and objid=@objid and empid=@empid", p);
				else if (mode == 6)
					SqlHelper.ExecuteNonQuery("update fmright set admin=@admin, read=@read, write=@write where kind=@kind and objid=@objid and depid=@depid", p);
				else if (mode == 4)
					SqlHelper.ExecuteNonQuery("delete from fmright where kind=@kind and objid=0", p);
			}
		}

		private static FileData GetCtr(int kind, int objID)
		{
			// grantid takes empid unless it is 0, then depid. The employee join is limited to
			// nonzero empid, so a department right with empid 0 and depid 7 gets grantid 7 and the
			// department's name.
			return (FileData)SqlHelper.Fill(new FileData(), "fmDocFolderCtr",
				"select r.id, r.objid, r.depid, r.empid, r.admin, r.read, r.write, coalesce(nullif(r.empid,0), r.depid) as grantid, " +
				"coalesce(e.empname, d.depname) as name from fmright r left join mrbaseinf e on e.empid=r.empid and r.empid<>0 " +
				"left join mrdep d on d.depid=r.depid where r.kind=@kind and r.objid=@objid order by r.id",
				new SqlParameter("@kind", kind), new SqlParameter("@objid", objID));
		}

		/// <summary>文档的权限</summary>
		public FileData GetDocCtr(int docID, int empID, int flag)
		{
			return GetCtr(1, docID);
		}

		/// <summary>文件夹的权限</summary>
		public FileData GetDocFolderCtr(int folderID, int empID, int flag)
		{
			return GetCtr(0, folderID);
		}

		/// <summary>人员所在的部门</summary>
		public int GetDepId(int empID)
		{
			// max with coalesce yields 0 when the employee has no row, and the largest depid if
			// there are several.
			return Convert.ToInt32(SqlHelper.ExecuteScalar("select coalesce(max(depid),0) from mrbaseinf where empid=@empid", new SqlParameter("@empid", empID)));
		}

		/// <summary>按名称找部门</summary>
		public int GetDepId(string depName)
		{
			return Convert.ToInt32(SqlHelper.ExecuteScalar("select coalesce(max(depid),0) from mrdep where depname=@name", new SqlParameter("@name", depName)));
		}

		/// <summary>按姓名找人员，没有时为 0</summary>
		public static int GetEmpId(string empName)
		{
			return Convert.ToInt32(SqlHelper.ExecuteScalar("select coalesce(max(empid),0) from mrbaseinf where empname=@name", new SqlParameter("@name", empName)));
		}

		private static int GetObjId(int rightID)
		{
			// Returns 0 when no right has this id.
			return Convert.ToInt32(SqlHelper.ExecuteScalar("select coalesce(max(objid),0) from fmright where id=@id", new SqlParameter("@id", rightID)));
		}

		/// <summary>一条文档权限所属的文档</summary>
		public static int Right_GetDocFolderId(int rightID)
		{
			// Both wrappers run the same lookup and do not check the right's kind.
			return GetObjId(rightID);
		}

		/// <summary>一条文件夹权限所属的文件夹</summary>
		public static int Right_GetFolderId(int rightID)
		{
			return GetObjId(rightID);
		}
	}
}
