/*
 * Shows one publication on first load. The pubID from the request is sent to Sp_PubReadRs, and the
 * first returned row fills the title, content, date and click labels. Sp_PubUpdateClick then runs
 * with the same id. Postbacks skip all of this.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using System.Data.SqlClient;
using System.Configuration;

namespace ralralix.Webs.Pub
{
	/// <summary>
	/// PubDetail 的摘要说明。
	/// </summary>
	public class PubDetail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblContent;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.Label lblClick;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				int pubID;
				try
				{
					// A missing pubID makes Trim throw NullReferenceException, which is caught
					// below so the id becomes 0. A non-numeric value throws FormatException, which
					// is not caught here.
					pubID=Convert.ToInt32(Request.Params["pubID"].Trim());
				}catch(NullReferenceException)
				{
					pubID=0;
				}
				SqlConnection conn=new SqlConnection(strconn);
				SqlCommand cmd=new SqlCommand("Sp_PubReadRs",conn);
				cmd.CommandType=CommandType.StoredProcedure;
				SqlParameter pubid=new SqlParameter("@pubID",SqlDbType.Int);
				cmd.Parameters.Add(pubid);
				pubid.Value=pubID;
				DataSet ds=new DataSet();
				conn.Open();
				try
				{
					SqlDataAdapter da=new SqlDataAdapter();
					da.SelectCommand=cmd;
					da.Fill(ds,"pubinfo");
					// With no matching row the method returns early. The finally block still
					// closes the connection, the labels keep their markup text, and
					// Sp_PubUpdateClick is not run.
					if(ds.Tables["pubinfo"].Rows.Count==0)
						return;
					DataRow dr=ds.Tables["pubinfo"].Rows[0];
					this.lblTitle.Text=dr["pubTitle"].ToString();
					this.lblContent.Text=dr["pubContent"].ToString();
					this.lblDate.Text=dr["pubDate"].ToString();
					this.lblClick.Text=dr["pubClick"].ToString();
				
					// Only CommandText changes, so the stored-procedure type and the @pubID
					// parameter carry over. This call runs after the labels are set, so lblClick
					// shows the count as it was read.
					cmd.CommandText="Sp_PubUpdateClick";
					cmd.ExecuteNonQuery();
				}
				finally
				{
					conn.Close();
				}
            }
		}
		string strconn=ConfigurationSettings.AppSettings["ConnectionString"];
		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
