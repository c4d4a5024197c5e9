/*
 * Each method opens its own connection from the ConnectionString app setting, builds its command
 * through Command, and returns a DataSet, a row count, a scalar or a new key. InsertRow and
 * UpdateRow build column lists from a DataRow, skip null values, and hand off to ExecuteScalar and
 * ExecuteNonQuery. No transaction spans calls, so a caller's several writes run independently.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace ralralix.Common.Data
{
	/// <summary>
	/// 执行带参数的 SQL 语句，连接串取自 Web.config 的 ConnectionString。
	/// </summary>
	public class SqlHelper
	{
		public static string ConnectionString
		{
			get { return ConfigurationSettings.AppSettings["ConnectionString"]; }
		}

		private static SqlCommand Command(SqlConnection conn, string sql, SqlParameter[] parameters)
		{
			SqlCommand cmd = new SqlCommand(sql, conn);
			foreach (SqlParameter p in parameters)
			{
				// Turns a null Value into DBNull so that the parameter is sent as SQL NULL.
				if (p.Value == null) p.Value = DBNull.Value;
				cmd.Parameters.Add(p);
			}
			return cmd;
		}

		public static DataSet ExecuteDataSet(string sql, params SqlParameter[] parameters)
		{
			SqlConnection conn = new SqlConnection(ConnectionString);
			// The adapter opens the closed connection itself around Fill and closes it again.
			SqlDataAdapter da = new SqlDataAdapter(Command(conn, sql, parameters));
			DataSet ds = new DataSet();
			da.Fill(ds);
			return ds;
		}

		/// <summary>把查询结果按列名填入数据集中已定义的表</summary>
		public static DataSet Fill(DataSet ds, string table, string sql, params SqlParameter[] parameters)
		{
			SqlConnection conn = new SqlConnection(ConnectionString);
			new SqlDataAdapter(Command(conn, sql, parameters)).Fill(ds, table);
			return ds;
		}

		public static int ExecuteNonQuery(string sql, params SqlParameter[] parameters)
		{
			SqlConnection conn = new SqlConnection(ConnectionString);
			conn.Open();
			try
			{
				return Command(conn, sql, parameters).ExecuteNonQuery();
			}
			finally
			{
				conn.Close();
			}
		}

		/// <summary>
		/// 把一行中列出的各列插入表中，返回新行的 key 列；值为空的列不写。
		/// </summary>
		public static object InsertRow(string table, string key, DataRow row, string columns)
		{
			System.Collections.ArrayList names = new System.Collections.ArrayList(), parameters = new System.Collections.ArrayList();
			foreach (string column in columns.Split(','))
			{
				// Null values are skipped, so those columns get the table default.
				if (row[column] == DBNull.Value) continue;
				names.Add(column);
				parameters.Add(new SqlParameter("@" + column, row[column]));
			}
			string[] list = (string[])names.ToArray(typeof(string));
			// Example: columns "A,B" with B null give insert into t (A) values (@A) returning key.
			return ExecuteScalar("insert into " + table + " (" + string.Join(",", list) + ") values (@" + string.Join(",@", list) + ") returning " + key,
				(SqlParameter[])parameters.ToArray(typeof(SqlParameter)));
		}

		/// <summary>
		/// 按 key 列更新一行中列出的各列；值为空的列保持原值。
		/// </summary>
		public static bool UpdateRow(string table, string key, DataRow row, string columns)
		{
			System.Collections.ArrayList sets = new System.Collections.ArrayList(), parameters = new System.Collections.ArrayList();
			foreach (string column in columns.Split(','))
			{
				if (row[column] == DBNull.Value) continue;
				sets.Add(column + "=@" + column);
				parameters.Add(new SqlParameter("@" + column, row[column]));
			}
			// Added after the set columns; the row's key value picks which row is updated.
			parameters.Add(new SqlParameter("@" + key, row[key]));
			// Example: columns "A,B", key ID and B null give update t set A=@A where ID=@ID; false
			// when no row has that key.
			return ExecuteNonQuery("update " + table + " set " + string.Join(",", (string[])sets.ToArray(typeof(string))) + " where " + key + "=@" + key,
				(SqlParameter[])parameters.ToArray(typeof(SqlParameter))) > 0;
		}

		public static object ExecuteScalar(string sql, params SqlParameter[] parameters)
		{
			SqlConnection conn = new SqlConnection(ConnectionString);
			conn.Open();
			try
			{
				return Command(conn, sql, parameters).ExecuteScalar();
			}
			finally
			{
				conn.Close();
			}
		}
	}
}
