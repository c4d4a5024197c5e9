/*
 * Serves folder-tree nodes from FileA: children are found by loading every folder and then
 * filtering the view in memory, so each call reloads all folders from the database.
 */
using System;
using System.Data;
using ralralix.Common;
using ralralix.DA;

namespace ralralix.BLL
{
	/// <summary>
	/// 文件夹树。
	/// </summary>
	public class DocTree
	{
		/// <summary>parentID 下的文件夹，0 为最上层</summary>
		public DataView GetTreeNodeFolder(int parentID)
		{
			DataView dv = new FileA().LoadFile().Tables["fmDocFolder"].DefaultView;
			dv.RowFilter = "HiFolderID=" + parentID;
			return dv;
		}

		/// <summary>一个文件夹</summary>
		public DataView GetTreeNodeFolderII(int folderID)
		{
			return new FileA().LoadSubFolder(folderID).Tables["fmDocFolder"].DefaultView;
		}
	}
}
