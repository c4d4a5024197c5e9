/*
 * Shows one record on first load. The othrID from the request (0 when missing) is sent to
 * Sp_othrReadRs as @othrID. The first returned row's title, content and date go into the labels.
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

namespace ralralix.Webs.otherMg
{
	/// <summary>
	/// othrModDetail 的摘要说明。
	/// </summary>
	public class othrModDetail : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label lblContent;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.Panel Panel1;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				int othrID;
				try
				{
					// A missing othrID makes Trim throw NullReferenceException, so 0 is used. A
					// non-numeric value throws FormatException.
					othrID=Convert.ToInt32(Request.Params["othrID"].Trim());
				}catch(NullReferenceException)
				{
					othrID=0;
				}
				SqlConnection conn=new SqlConnection(strconn);
				SqlCommand cmd=new SqlCommand("Sp_othrReadRs",conn);
				cmd.CommandType=CommandType.StoredProcedure;
				SqlParameter othr=new SqlParameter("@othrID",SqlDbType.Int);
				cmd.Parameters.Add(othr);
				othr.Value=othrID;
				DataSet ds=new DataSet();
				conn.Open();
				SqlDataAdapter da=new SqlDataAdapter();
				da.SelectCommand=cmd;
				da.Fill(ds,"othrinfo");
				// When no row is returned, the labels keep their markup text. Only the first row
				// is ever shown.
				if(ds.Tables["othrinfo"].Rows.Count>0)
				{
					DataRow dr=ds.Tables["othrinfo"].Rows[0];
					this.lblTitle.Text=dr["othrTitle"].ToString();
					this.lblContent.Text=dr["othrContent"].ToString();
					this.lblDate.Text=dr["othrDate"].ToString();
				}
				conn.Close();
			}
		}
		/// <summary>
		/// Read from the appSettings key ConnectionString when the page object is built, before any
		/// handler runs.
		/// </summary>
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
