/*
 * Adds or edits a titled rich-text entry in one of three fixed categories. A request with a
 * nonzero pubID and no CatgID opens edit mode: the record loads through Sp_PubReadRs, and only the
 * update button stays visible. Otherwise CatgID picks the category, whose name and field label are
 * shown, and only the add button stays visible. Adding stores through Sp_othrInsert and returns to
 * othrModuelMg.aspx. Updating stores through Sp_PubUpdate and returns to ShowInfo.aspx. Each click
 * reads its IDs again from the request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using HangamaHouse;
using ralralix.Common;
using ralralix.BLL;
using ralralix.DA;

namespace ralralix.Webs
{
	namespace otherMg
	{
		public class AddOthrModuel : System.Web.UI.Page
		{
			protected System.Web.UI.WebControls.Button btnUpdate;
			protected System.Web.UI.WebControls.Button btnOK;
			protected System.Web.UI.WebControls.Label Label1;
			protected System.Web.UI.WebControls.TextBox txtTitle;
			protected System.Web.UI.WebControls.Label lblCatg;
			protected HangamaHouse.RTFBox RtfBox1;
			protected System.Web.UI.WebControls.Panel Panel1;
			protected System.Web.UI.WebControls.Label Label2;
		
			#region web Form 设计器生成的代码
			protected override void OnInit(EventArgs e)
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

			//数据库连接字符串
			private string strconn=System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
			private void Page_Load(object sender, System.EventArgs e)
			{
				//在此处放置用户代码以初始化页面
				if(!Page.IsPostBack)
				{
					// The two arrays are parallel: label2text[i] is the field label for category
					// catgname[i]. CatgID selects the index, so it must be 0, 1 or 2.
					string[] catgname={"值班管理","日常信息","规章制度"};
					string[] label2text={"值班人：","用户名：","制度名称："};
					int othrID;
					int ID;
                
					try
					{
						// A missing CatgID makes Request.Params return null and Trim throw
						// NullReferenceException, so the category falls back to 0.
						othrID=Convert.ToInt32(Request.Params["CatgID"].Trim());
					}
					catch(NullReferenceException)
					{
						othrID=0;
					}
					try
					{
						ID=Convert.ToInt32(Request.Params["pubID"].Trim());
					}
					catch(NullReferenceException)
					{
						ID=0;
					}
					// Edit mode needs CatgID absent or zero and pubID nonzero. For example,
					// ?pubID=7 loads record 7, while ?CatgID=1&pubID=7 opens the add form for
					// category 1.
					if(othrID==0 && ID!=0)
					{
						System.Data.SqlClient.SqlConnection myCn=new System.Data.SqlClient.SqlConnection(strconn);
						System.Data.SqlClient.SqlCommand myCmd=new System.Data.SqlClient.SqlCommand("Sp_PubReadRs",myCn);
						myCmd.CommandType=System.Data.CommandType.StoredProcedure;
						System.Data.SqlClient.SqlParameter parmPubID=new System.Data.SqlClient.SqlParameter("@pubID",System.Data.SqlDbType.Int);
						myCmd.Parameters.Add(parmPubID);
						parmPubID.Value=ID;
						DataSet ds=new DataSet();
						myCn.Open();
						System.Data.SqlClient.SqlDataAdapter myda=new System.Data.SqlClient.SqlDataAdapter();
						myda.SelectCommand=myCmd;
						myda.Fill(ds,"pubinfo");
						// Only the first returned row is read into the title and content.
						DataRow dr=ds.Tables["pubinfo"].Rows[0];
						txtTitle.Text=dr["pubTitle"].ToString();
						RtfBox1.Text=dr["pubContent"].ToString();
						myCn.Close();
						// In edit mode the category label is cleared and the add button hidden,
						// which leaves btnUpdate as the only save action.
						lblCatg.Text="";
						btnOK.Visible=false;
					}
					else
					{
						// In add mode the category name and its matching field label come from the
						// same index.
						lblCatg.Text=catgname[othrID];
						Label1.Text=label2text[othrID];
						btnUpdate.Visible=false;
					}
				}
			}

			private void btnOK_Click(object sender, System.EventArgs e)
			{
				// The category is stored by name. The name is looked up from the CatgID in the
				// current request, not read from the page.
				string[] catgname={"值班管理","日常信息","规章制度"};
				string ca;
				int CatgID;
				try
				{
					CatgID=Convert.ToInt32(Request.Params["CatgID"].Trim());
				}
				catch(NullReferenceException)
				{
					CatgID=0;
				}
				ca=catgname[CatgID];
				string ti=txtTitle.Text;
				string co=RtfBox1.Text;
				System.Data.SqlClient.SqlConnection myCn=new System.Data.SqlClient.SqlConnection(strconn);
				System.Data.SqlClient.SqlCommand myCmd=new System.Data.SqlClient.SqlCommand("Sp_othrInsert",myCn);
				myCmd.CommandType=System.Data.CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter parmCatg=new System.Data.SqlClient.SqlParameter("@othrCatg",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmCatg);
				parmCatg.Value=ca;
				System.Data.SqlClient.SqlParameter parmTitle=new System.Data.SqlClient.SqlParameter("@othrTitle",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmTitle);
				parmTitle.Value=ti;
				// The parameter sizes declare 50 characters for the title and 2000 for the
				// content.
				System.Data.SqlClient.SqlParameter parmContent=new System.Data.SqlClient.SqlParameter("@othrContent",System.Data.SqlDbType.NVarChar,2000);
				myCmd.Parameters.Add(parmContent);
				parmContent.Value=co;
				myCn.Open();
				myCmd.ExecuteNonQuery();
				myCn.Close();
				// Returns to the list for the same category index the entry was added under.
				Response.Redirect("othrModuelMg.aspx?othrID="+CatgID.ToString());
			}

			private void btnUpdate_Click(object sender, System.EventArgs e)
			{
				string[] catgname={"值班管理","日常信息","规章制度"};
				int CatgID=0;
				string ca;
				try
				{
					// The update reads the category from a catgName request value, not from
					// CatgID. If catgName is missing, it defaults to the first name.
					ca=Request.Params["catgName"].Trim();
				}
				catch(NullReferenceException)
				{
					ca="值班管理";
				}
				// Maps the name back to its index. For example, catgName equal to the third name
				// gives CatgID 2. A name not in the array leaves CatgID at 0.
				for(int i=0;i<catgname.Length;i++)
				{
					if(catgname[i]==ca)
					CatgID=i;
				}
				int pubID; 
				try
				{
					// A missing pubID becomes 0, and that 0 is passed to the update.
					pubID=Convert.ToInt32(Request.Params["pubID"].Trim());
				}
				catch(NullReferenceException)
				{
					pubID=0;
				}
				string ti=txtTitle.Text;
				string co=RtfBox1.Text;
				System.Data.SqlClient.SqlConnection myCn=new System.Data.SqlClient.SqlConnection(strconn);
				System.Data.SqlClient.SqlCommand myCmd=new System.Data.SqlClient.SqlCommand("Sp_PubUpdate",myCn);
				myCmd.CommandType=System.Data.CommandType.StoredProcedure;	
				System.Data.SqlClient.SqlParameter parmPubID=new System.Data.SqlClient.SqlParameter("@pubID",System.Data.SqlDbType.Int);
				myCmd.Parameters.Add(parmPubID);
				parmPubID.Value=pubID;
				System.Data.SqlClient.SqlParameter parmTitle=new System.Data.SqlClient.SqlParameter("@pubTitle",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmTitle);
				parmTitle.Value=ti;
				System.Data.SqlClient.SqlParameter parmContent=new System.Data.SqlClient.SqlParameter("@pubContent",System.Data.SqlDbType.NVarChar,2000);
				myCmd.Parameters.Add(parmContent);
				parmContent.Value=co;
				myCn.Open();
				myCmd.ExecuteNonQuery();
				myCn.Close();
				Response.Redirect("ShowInfo.aspx?CatgID="+CatgID.ToString());
			}
		}
	}
}
