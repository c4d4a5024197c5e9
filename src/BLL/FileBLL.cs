/*
 * Works out which right a department or an employee holds on a folder (kind 0) or a document (kind
 * 1) by folding the matching fmright rows into one word.
 */
using System;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.BLL
{
	/// <summary>
	/// 部门或人员在文件夹、文档上的权限：Admin、Write、Read，没有时为空。
	/// </summary>
	public class FileBLL
	{
		private static string GetRight(int kind, int objID, string column, int id)
		{
			// When several rows match, the strongest flag wins in the order Admin, Write, Read;
			// with no rows the aggregates are null and the result is the empty string.
			object right = SqlHelper.ExecuteScalar(
				"select case when bool_or(admin) then 'Admin' when bool_or(write) then 'Write' when bool_or(read) then 'Read' else '' end " +
				"from fmright where kind=@kind and objid=@objid and " + column + "=@id",
				new SqlParameter("@kind", kind), new SqlParameter("@objid", objID), new SqlParameter("@id", id));
			return right.ToString();
		}

		public string GetDocRightForDep(int docID, int depID)
		{
			return GetRight(1, docID, "depid", depID);
		}

		public string GetDocRight(int docID, int empID)
		{
			return GetRight(1, docID, "empid", empID);
		}

		public string GetFolderRightForDep(int folderID, int depID)
		{
			return GetRight(0, folderID, "depid", depID);
		}

		public string GetFolderRight(int folderID, int empID)
		{
			return GetRight(0, folderID, "empid", empID);
		}

		/// <summary>
		/// 页面上起作用的权限（kind 0 文件夹，1 文档）：人员所在部门有权限时用部门的，否则用人员自己的。
		/// </summary>
		public string GetRightInForce(int kind, int objID, int empID)
		{
			// A department right, even Read, hides a stronger personal right, because the
			// employee's own rows are read only when the department result is empty.
			string right = GetRight(kind, objID, "depid", new ralralix.DA.FileRight().GetDepId(empID));
			return right != "" ? right : GetRight(kind, objID, "empid", empID);
		}
	}
}
