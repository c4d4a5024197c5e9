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
				if (p.Value == null) p.Value = DBNull.Value;
				cmd.Parameters.Add(p);
			}
			return cmd;
		}

		public static DataSet ExecuteDataSet(string sql, params SqlParameter[] parameters)
		{
			SqlConnection conn = new SqlConnection(ConnectionString);
			SqlDataAdapter da = new SqlDataAdapter(Command(conn, sql, parameters));
			DataSet ds = new DataSet();
			da.Fill(ds);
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
