/*
 * Records a reimbursement (purpose, amount and date) against an employee chosen through the
 * branch, department and employee lists, stores it through ReimbSp_Insert, then returns to
 * ReimbMg.aspx. Page.DataBind fills the lists once on the first request from BraTB, DepTB and
 * EmpTB. Each property reads the selection of the list above it. Branch and department changes
 * rebind only the dependent lists. The insert runs after validation and stores names rather than
 * IDs for branch, department and employee.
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
		public class AddReimb : System.Web.UI.Page
		{
			protected System.Web.UI.WebControls.Button btnUpdate;
			protected System.Web.UI.WebControls.Button btnOK;
			protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
			protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
			protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
			protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
			protected System.Web.UI.WebControls.Label Label6;
			protected System.Web.UI.WebControls.Label Label5;
			protected System.Web.UI.WebControls.Label Label1;
			protected System.Web.UI.WebControls.Label Label4;
			protected System.Web.UI.WebControls.Label Label3;
			protected System.Web.UI.WebControls.DropDownList dropEmp;
			protected System.Web.UI.WebControls.Label Label2;
			protected System.Web.UI.WebControls.DropDownList dropDep;
			protected System.Web.UI.WebControls.DropDownList dropBranch;
			protected System.Web.UI.WebControls.Label lblCatg;
			protected System.Web.UI.WebControls.Panel Panel1;
			protected System.Web.UI.WebControls.TextBox ReimbAffect;
			protected System.Web.UI.WebControls.TextBox ReimbMoney;
			protected System.Web.UI.WebControls.TextBox ReimbDate;
		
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
					// Fills the three lists once; later requests keep them from view state.
					Page.DataBind();
				}
			}
		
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
					// Reads the selected branch as a base-10 integer, so the branch list must
					// already be bound and selected.
					int branchID=Convert.ToInt32(dropBranch.SelectedItem.Value,10);
					DepSystem mgSystem=new DepSystem();
					DataTable dt=mgSystem.GetDepTB_By_BranchID(branchID);
					return dt;
				}
		
			}
		
		
			public DataTable EmpTB
			{
				get
				{
					return Query();
				}
			}
			private DataTable Query()
			{
				// Slot 0 holds the branch value and slot 1 the department value. Slot 1 is empty
				// when the branch has no departments, and slot 2 is left empty.
				string[] str=new String[3];
				str[0]=dropBranch.SelectedItem.Value;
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
			/// Rebinding the departments first gives EmpTB the new branch's department selection.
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
				// Nothing is written unless every validator on the page passes.
				if(!Page.IsValid)
					return;
				System.Data.SqlClient.SqlConnection myCn=new System.Data.SqlClient.SqlConnection(strconn);
				System.Data.SqlClient.SqlCommand myCmd=new System.Data.SqlClient.SqlCommand("ReimbSp_Insert",myCn);
				myCmd.CommandType=System.Data.CommandType.StoredProcedure;
			
				System.Data.SqlClient.SqlParameter parmEmpName=new System.Data.SqlClient.SqlParameter("@EmpName",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmEmpName);
				parmEmpName.Value=dropEmp.SelectedItem==null?String.Empty:dropEmp.SelectedItem.Text;

				System.Data.SqlClient.SqlParameter parmReimbAffect=new System.Data.SqlClient.SqlParameter("@ReimbAffect",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmReimbAffect);
				parmReimbAffect.Value=ReimbAffect.Text.Trim();
				
				// The amount is sent as trimmed text on an NVarChar parameter, not as a number.
				System.Data.SqlClient.SqlParameter parmReimbMoney=new System.Data.SqlClient.SqlParameter("@ReimbMoney",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmReimbMoney);
				parmReimbMoney.Value=ReimbMoney.Text.Trim();

				// The date string is converted to DateTime when the command executes.
				System.Data.SqlClient.SqlParameter parmReimbDate=new System.Data.SqlClient.SqlParameter("@ReimbDate",System.Data.SqlDbType.DateTime,50);
				myCmd.Parameters.Add(parmReimbDate);
				parmReimbDate.Value=ReimbDate.Text.Trim();

				System.Data.SqlClient.SqlParameter parmBranchName=new System.Data.SqlClient.SqlParameter("@BranchName",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmBranchName);
				// The branch is recorded by its displayed name.
				parmBranchName.Value=dropBranch.SelectedItem.Text;

				System.Data.SqlClient.SqlParameter parmDepName=new System.Data.SqlClient.SqlParameter("@Department",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmDepName);
				// A branch without departments stores an empty department and, having no
				// employees either, an empty employee.
				parmDepName.Value=dropDep.SelectedItem==null?String.Empty:dropDep.SelectedItem.Text;

				// The connection is closed in finally. The redirect runs only if the insert did
				// not throw.
				myCn.Open();
				try
				{
					myCmd.ExecuteNonQuery();
				}
				finally
				{
					myCn.Close();
				}
				Response.Redirect("ReimbMg.aspx");
			}
		}
	}
}
