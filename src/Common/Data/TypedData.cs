/*
 * Builds DataSets from compact schema strings: AddTable splits the list on commas and each entry
 * on a colon to choose the column type. Subclasses name one table and its columns in their
 * constructor.
 */
using System;
using System.Data;

namespace ralralix.Common.Data
{
	/// <summary>
	/// 页面和业务层之间传递的数据集。每列都允许空值；列名后的 :int、:bool、:date 指明类型，其余为字符串。
	/// </summary>
	public class TypedData : DataSet
	{
		protected TypedData()
		{
		}

		protected TypedData(string table, string columns)
		{
			AddTable(table, columns);
		}

		protected void AddTable(string table, string columns)
		{
			DataTable tb = Tables.Add(table);
			foreach (string column in columns.Split(','))
			{
				string[] part = column.Split(':');
				Type type = typeof(string);
				if (part.Length > 1)
					type = part[1] == "int" ? typeof(int) : part[1] == "bool" ? typeof(bool) : typeof(DateTime);
				tb.Columns.Add(part[0], type);
			}
		}
	}

	/// <summary>部门</summary>
	public class DepData : TypedData
	{
		/// <summary>
		/// The names match the column list that DepSystem.CreateDep inserts.
		/// </summary>
		public DepData() : base("mrdep", "Branchid:int,DepName,Manager,Tel1,Tel2,Fax,PostCode,Province,City,District,Street") { }
	}

	/// <summary>人员基本、个人和学历信息</summary>
	public class EmpBaseData : TypedData
	{
		public EmpBaseData() : base("mrBaseInf", "EmpID:int,LoginID,EmpName,Password,Email,OfficeTel,OfficeFax,Mobile,EmpCode,Sex:bool,Depid:int,Position," +
			"Province,City,District,Street,PostCode,NaPlace,Tel1,Tel2,Party,BirthDay:date,IDCardNo,PersNote," +
			"School1,Special1,GerTime1:date,Educat1,School2,Special2,GerTime2:date,Educat2,Quli1,Quli2,Quli3,Quli4,EduNote") { }
	}

	/// <summary>劳动合同</summary>
	public class EmpConData : TypedData
	{
		public EmpConData() : base("MrContact", "ConID:int,EmpID:int,FDate:date,TDate:date,Catetory,PosiLevl,SalaLevl,AnnSala,Status,ConNote") { }
	}

	/// <summary>工作履历</summary>
	public class EmpVisaData : TypedData
	{
		public EmpVisaData() : base("mrVisa", "VisaID:int,EmpID:int,FDate:date,TDate:date,Company,DepName,Position,VisaNote") { }
	}

	/// <summary>功能目录</summary>
	public class CatalogData : TypedData
	{
		/// <summary>
		/// All catalog columns are strings; CatalogSystem converts tabid and indexid to integers
		/// when saving.
		/// </summary>
		public CatalogData() : base("CatalogData", "tabid,indexid,name,description,url") { }
	}
}
