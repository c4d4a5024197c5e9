/*
 * Defines the five document-management tables that FileA fills with query results. Fill matches
 * query columns to these columns by name, and any column a query does not return stays null.
 */
using System;
using ralralix.Common.Data;

namespace ralralix.Common
{
	/// <summary>
	/// 文档管理的数据集：文件夹和文档（fmDocFolder）、文档（fmDoc）、附件（FileCont）、文件类型（fmFileAtt）、
	/// 权限（fmDocFolderCtr）。页面按列的序号读写，列的顺序不能改。
	/// </summary>
	public class FileData : TypedData
	{
		public FileData()
		{
			// fmDocFolder holds both folders and documents; FileA's folder query sets DocID to 0.
			AddTable("fmDocFolder", "FolderID:int,DocID:int,HiFolderID:int,Name,TypeID:int,Note,Layer:int,CDate:date,UDate:date,EmpID:int," +
				"IsExit:bool,KeyWord,Content,TypeName,Icon,FolderName");
			AddTable("fmDoc", "DocID:int,FolderID:int,DocName,DocType:int,KeyWord,Note,Layer:int,CDate:date,UDate:date,EmpID:int");
			AddTable("FileCont", "ID:int,DocID:int,FileName,FilePath,FileSize:int,FileType,Ext");
			AddTable("fmFileAtt", "TypeID:int,TypeName");
			AddTable("fmDocFolderCtr", "ID:int,ObjID:int,DepID:int,EmpID:int,Admin:bool,Read:bool,Write:bool,GrantID:int,Name");
		}
	}
}
