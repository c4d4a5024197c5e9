/*
 * Serves both adding and editing a publication. On first load, a nonzero pubID with no CatgID (or
 * CatgID 0) loads that record through Sp_PubReadRs and hides btnOK. Any other request shows the
 * category name chosen by CatgID and hides btnUpdate. btnOK_Click inserts a record under that name
 * with Sp_PubInsert, and btnUpdate_Click saves title and content for pubID with Sp_PubUpdate. Both
 * then redirect to ShowInfo.aspx with a category index.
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
using HangamaHouse;

namespace ralralix.Webs.Pub
{
	/// <summary>
	/// PubInfo 的摘要说明。
	/// </summary>
	public class PubInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		
		protected System.Web.UI.WebControls.Button btnOK;
        protected HangamaHouse.RTFBox RtfBox1;
        protected System.Web.UI.WebControls.Label lblCatg;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Button btnUpdate;
        

        private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			if(!Page.IsPostBack)
			{
                // CatgID is a position in this array, and btnUpdate_Click maps a name back to its
                // position. The three copies of the list must keep the same order, or a number
                // would mean a different category.
                string[] pubStr = { "新闻发布", "电子公告", "工作简报", "大事记" };
				int CatgID;
				int pubID;
                  

				try
				{
					CatgID=Convert.ToInt32(Request.Params["CatgID"].Trim());
				}catch(NullReferenceException)
				{
					CatgID=0;
				}


				try
				{
					pubID=Convert.ToInt32(Request.Params["pubID"].Trim());
				}catch(NullReferenceException)
				{
					pubID=0;
				}
				
				// Edit mode needs CatgID 0 and a nonzero pubID. For example, ?pubID=7 edits record
				// 7, while ?CatgID=2&pubID=7 opens add mode under category 2.
				if(CatgID==0 && pubID!=0)
				{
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
						// Rows[0] expects the id to exist. An empty result throws
						// IndexOutOfRangeException, and the finally block then closes the
						// connection.
						DataRow dr=ds.Tables["pubinfo"].Rows[0];
						this.txtTitle.Text=dr["pubTitle"].ToString();
						this.RtfBox1.Text=dr["pubContent"].ToString();
					}
					finally
					{
						conn.Close();
					}
					this.lblCatg.Text="";
					btnOK.Visible=false;
                }
                else
                {
                    // A CatgID outside 0 to 3 throws IndexOutOfRangeException here.
                    this.lblCatg.Text = pubStr[CatgID];
                    btnUpdate.Visible = false;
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			string[] pubStr={"新闻发布","电子公告","工作简报","大事记"};
			int CatgID;
			try
			{
				// CatgID is read from the request again on postback. The form posts back to the
				// same URL, so the query-string value from the first load is still there.
				CatgID=Convert.ToInt32(Request.Params["CatgID"].Trim());
			}catch(NullReferenceException)
			{
				CatgID=0;
			}

			string pubCatg=pubStr[CatgID];
			string pubTitle=txtTitle.Text;
			string pubContent=RtfBox1.Text;

            SqlConnection conn=new SqlConnection(strconn);
			SqlCommand cmd=new SqlCommand("Sp_PubInsert",conn);
			cmd.CommandType=CommandType.StoredProcedure;
			SqlParameter catg=new SqlParameter("@pubCatg",SqlDbType.VarChar,50);
			cmd.Parameters.Add(catg);
			catg.Value=pubCatg;
			SqlParameter title=new SqlParameter("@pubTitle",SqlDbType.VarChar,50);
			cmd.Parameters.Add(title);
			title.Value=pubTitle;
			// Category and title are sized VarChar 50 and content VarChar 2000. Longer values are
			// cut to that size when sent.
			SqlParameter Content=new SqlParameter("@pubContent",SqlDbType.VarChar,2000);
			cmd.Parameters.Add(Content);
			Content.Value=pubContent;
            conn.Open();
			cmd.ExecuteNonQuery();
			conn.Close();
			Response.Redirect("ShowInfo.aspx?CatgID="+CatgID.ToString());
        }

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			string[] pubStr={"新闻发布","电子公告","工作简报","大事记"};
			int CatgID=0;
			string Catg;
			try
			{
				// The update gets its category by name from catgName, not by number. If catgName
				// is missing, the first list entry is used. The loop turns the name into its
				// index, and a name not in the list leaves CatgID at 0.
				Catg=Request.Params["catgName"].Trim();
			}catch(NullReferenceException)
			{
				Catg="新闻发布";
			}
			for(int k=0;k<pubStr.Length;k++)
			{
				if(pubStr[k]==Catg)	CatgID=k;
			}

			int pubID;
			try
			{
				// A missing pubID gives 0, so Sp_PubUpdate is then called with id 0.
				pubID=Convert.ToInt32(Request.Params["pubID"].Trim());
			}catch(NullReferenceException)
			{
				pubID=0;
			}
			string pubTitle=txtTitle.Text;
			string pubContent=RtfBox1.Text;

			SqlConnection conn=new SqlConnection(strconn);
			SqlCommand cmd=new SqlCommand("Sp_PubUpdate",conn);
			cmd.CommandType=CommandType.StoredProcedure;
			SqlParameter paraID=new SqlParameter("@pubID",SqlDbType.Int);
			cmd.Parameters.Add(paraID);
			paraID.Value=pubID;
			SqlParameter title=new SqlParameter("@pubTitle",SqlDbType.VarChar,50);
			cmd.Parameters.Add(title);
			title.Value=pubTitle;
			SqlParameter Content=new SqlParameter("@pubContent",SqlDbType.VarChar,2000);
			cmd.Parameters.Add(Content);
			Content.Value=pubContent;
			conn.Open();
			cmd.ExecuteNonQuery();
			conn.Close();
			Response.Redirect("ShowInfo.aspx?CatgID="+CatgID.ToString());
		}


	}
}
