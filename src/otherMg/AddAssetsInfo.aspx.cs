/*
 * Collects a new asset record, stores it through the AssetsSp_Insert stored procedure and then
 * sends the user to AssetsMg.aspx. On the first request Page.DataBind fills the branch, department
 * and employee lists from the BraTB, DepTB and EmpTB properties. DepTB and EmpTB read the current
 * selection of the list above them, so the lists must fill in branch, then department, then
 * employee order. Changing a selection rebinds only the lists below it. Saving runs only after the
 * validators pass, and it sends display text, not IDs, for branch, department and employee.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using ralralix.BLL;
using ralralix.DA;

namespace ralralix.Webs
{
	namespace otherMg
	{
		public class AddAssetsInfo : System.Web.UI.Page
		{
			protected System.Web.UI.WebControls.Button btnUpdate;
			protected System.Web.UI.WebControls.Button btnOK;
			protected System.Web.UI.WebControls.Label lblCatg;
			protected System.Web.UI.WebControls.DropDownList dropBranch;
			protected System.Web.UI.WebControls.DropDownList dropDep;
			protected System.Web.UI.WebControls.Label Label2;
			protected System.Web.UI.WebControls.DropDownList dropEmp;
			protected System.Web.UI.WebControls.Label Label3;
			protected System.Web.UI.WebControls.Label Label4;
			protected System.Web.UI.WebControls.Label Label1;
			protected System.Web.UI.WebControls.Label Label5;
			protected System.Web.UI.WebControls.Label Label6;
			protected System.Web.UI.WebControls.Label Label7;
			protected System.Web.UI.WebControls.TextBox CarNum;
			protected System.Web.UI.WebControls.TextBox Manufacturer;
			protected System.Web.UI.WebControls.TextBox BuyDate;
			protected System.Web.UI.WebControls.TextBox EmpGetDate;
			protected System.Web.UI.WebControls.Panel Panel1;
			protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
			protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
			protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
			protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
			protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
			protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		
			#region web Form 设计器生成的代码
			/// <summary>
			/// InitializeComponent attaches the handlers before base.OnInit raises Init, so they
			/// are in place before Load and the postback events fire.
			/// </summary>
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
				this.dropBranch.SelectedIndexChanged += new System.EventHandler(this.dropBranch_SelectedIndexChanged);
				this.dropDep.SelectedIndexChanged += new System.EventHandler(this.dropDep_SelectedIndexChanged);
				this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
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
					// Binds every data-bound control on the page once. On postbacks the lists keep
					// their items from view state, and only the selection handlers rebind them.
					Page.DataBind();
				}
			}
		
			/// <summary>
			/// Data source for the branch list. Each read creates a new DepSystem and queries
			/// again; nothing is cached between reads.
			/// </summary>
			public DataTable BraTB
			{
				get
				{
					DepSystem mgSystem=new DepSystem();
					DataTable dt=mgSystem.GetBraTB();
					return dt;
				}
			}
		
			public DataTable DepTB
			{
				get
				{
					// Parses the selected branch value as a base-10 integer. This needs a selected
					// branch, so the branch list has to be bound before this property is read.
					int branchID=Convert.ToInt32(dropBranch.SelectedItem.Value,10);
					DepSystem mgSystem=new DepSystem();
					DataTable dt=mgSystem.GetDepTB_By_BranchID(branchID);
					return dt;
				}
		
			}
		
		
			/// <summary>
			/// Data source for the employee list, built from the current branch and department
			/// selections.
			/// </summary>
			public DataTable EmpTB
			{
				get
				{
					return Query();
				}
			}
			private DataTable Query()
			{
				// The query takes three strings. The third is passed as an empty string here.
				string[] str=new String[3];
				str[0]=dropBranch.SelectedItem.Value;
				// A branch with no departments leaves the department list without a selection, so
				// an empty string goes in place of a department value.
				if(dropDep.SelectedItem==null)
				{
					str[1]=String.Empty;
				}
				else
				{
					str[1]=dropDep.SelectedItem.Value;
				}
				str[2]="";
				EmpSystem empSystem=new EmpSystem();
				DataTable dt= empSystem.GetEmpTB_By_QueryStr(str[0],str[1],str[2]);
				return dt;
			}


			/// <summary>
			/// The department list is rebound first, so that EmpTB reads the new branch's
			/// department selection rather than the old one.
			/// </summary>
			private void dropBranch_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				dropDep.DataBind();
				dropEmp.DataBind();
			}
		
			private void dropDep_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				dropEmp.DataBind ();
			}



			private void btnOK_Click(object sender, System.EventArgs e)
			{
				// Returns early when a validator fails, so the required-field and range checks on
				// the text boxes guard the insert.
				if(!Page.IsValid)
					return;
				System.Data.SqlClient.SqlConnection myCn=new System.Data.SqlClient.SqlConnection(strconn);
				System.Data.SqlClient.SqlCommand myCmd=new System.Data.SqlClient.SqlCommand("AssetsSp_Insert",myCn);
				myCmd.CommandType=System.Data.CommandType.StoredProcedure;
			
				// The asset name is read from the Manufacturer box and the asset value from the
				// CarNum box.
				System.Data.SqlClient.SqlParameter parmAssetsName=new System.Data.SqlClient.SqlParameter("@AssetsName",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmAssetsName);
				parmAssetsName.Value=Manufacturer.Text.Trim();

				System.Data.SqlClient.SqlParameter parmAssetsValue=new System.Data.SqlClient.SqlParameter("@AssetsValue",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmAssetsValue);
				parmAssetsValue.Value=CarNum.Text.Trim();
				
				// The date is set as trimmed text on a DateTime parameter. It is converted when
				// the command runs, so an unparseable date fails at ExecuteNonQuery.
				System.Data.SqlClient.SqlParameter parmAssetsDate=new System.Data.SqlClient.SqlParameter("@AssetsDate",System.Data.SqlDbType.DateTime);
				myCmd.Parameters.Add(parmAssetsDate);
				parmAssetsDate.Value=BuyDate.Text.Trim();

				System.Data.SqlClient.SqlParameter parmBranchName=new System.Data.SqlClient.SqlParameter("@BranchName",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmBranchName);
				// The branch is stored by its displayed name, not by its ID value.
				parmBranchName.Value=dropBranch.SelectedItem.Text;

				System.Data.SqlClient.SqlParameter parmDepName=new System.Data.SqlClient.SqlParameter("@Department",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmDepName);
				// A branch without departments stores an empty department and employee.
				parmDepName.Value=dropDep.SelectedItem==null?String.Empty:dropDep.SelectedItem.Text;

				System.Data.SqlClient.SqlParameter parmEmpName=new System.Data.SqlClient.SqlParameter("@EmpName",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmEmpName);
				parmEmpName.Value=dropEmp.SelectedItem==null?String.Empty:dropEmp.SelectedItem.Text;
				
				System.Data.SqlClient.SqlParameter parmEmpGetDate=new System.Data.SqlClient.SqlParameter("@EmpGetDate",System.Data.SqlDbType.DateTime);
				myCmd.Parameters.Add(parmEmpGetDate);
				parmEmpGetDate.Value=EmpGetDate.Text.Trim();

				// The finally block closes the connection even if the insert throws. The redirect
				// is reached only after a successful insert.
				myCn.Open();
				try
				{
					myCmd.ExecuteNonQuery();
				}
				finally
				{
					myCn.Close();
				}
				Response.Redirect("AssetsMg.aspx");
			}



		}
	}
}
