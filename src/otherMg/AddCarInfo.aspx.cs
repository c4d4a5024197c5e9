/*
 * Collects a new car record (manufacturer, number, purchase date and the employee it goes to) and
 * stores it through CarSp_Insert, then returns to CarMg.aspx. The branch, department and employee
 * lists are filled once by Page.DataBind through BraTB, DepTB and EmpTB. Each of these properties
 * reads the selection of the list above it, so binding order matters. A branch or department
 * change rebinds only the dependent lists. The insert passes the lists' display text and the
 * trimmed text box values, and it runs only when validation passes.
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
		public class AddCarInfo : System.Web.UI.Page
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
			/// Wires the button and list handlers before the base class raises Init.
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
				this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
				this.dropBranch.SelectedIndexChanged += new System.EventHandler(this.dropBranch_SelectedIndexChanged);
				this.dropDep.SelectedIndexChanged += new System.EventHandler(this.dropDep_SelectedIndexChanged);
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
					// A single page-wide bind on the first request fills all three lists in order.
					// Postbacks rely on view state instead.
					Page.DataBind();
				}
			}
		
			public DataTable BraTB
			{
				get
				{
					// A fresh DepSystem is created on each read, so every bind queries the branch
					// table again.
					DepSystem mgSystem=new DepSystem();
					DataTable dt=mgSystem.GetBraTB();
					return dt;
				}
			}
		
			public DataTable DepTB
			{
				get
				{
					// Base-10 parse of the selected branch value. It throws if no branch is
					// selected, which is why the branch list binds ahead of this one.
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
			/// <summary>
			/// Builds the employee filter from the selected branch value and the selected
			/// department value. The department value is empty when the branch has no departments.
			/// </summary>
			private DataTable Query()
			{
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
				// The last filter argument is always an empty string here.
				str[2]="";
				EmpSystem empSystem=new EmpSystem();
				DataTable dt= empSystem.GetEmpTB_By_QueryStr(str[0],str[1],str[2]);
				return dt;
			}


			private void btnOK_Click(object sender, System.EventArgs e)
			{
				// Invalid input stops the handler before any connection is opened.
				if(!Page.IsValid)
					return;
				System.Data.SqlClient.SqlConnection myCn=new System.Data.SqlClient.SqlConnection(strconn);
				System.Data.SqlClient.SqlCommand myCmd=new System.Data.SqlClient.SqlCommand("CarSp_Insert",myCn);
				myCmd.CommandType=System.Data.CommandType.StoredProcedure;
			
				System.Data.SqlClient.SqlParameter parmManufacturer=new System.Data.SqlClient.SqlParameter("@Manufacturer",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmManufacturer);
				parmManufacturer.Value=Manufacturer.Text.Trim();

				System.Data.SqlClient.SqlParameter parmCarNum=new System.Data.SqlClient.SqlParameter("@CarNum",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmCarNum);
				parmCarNum.Value=CarNum.Text.Trim();
				
				// The purchase date text goes onto a DateTime parameter and is converted when the
				// command executes.
				System.Data.SqlClient.SqlParameter parmBuyDate=new System.Data.SqlClient.SqlParameter("@BuyDate",System.Data.SqlDbType.DateTime);
				myCmd.Parameters.Add(parmBuyDate);
				parmBuyDate.Value=BuyDate.Text.Trim();

				System.Data.SqlClient.SqlParameter parmBranchName=new System.Data.SqlClient.SqlParameter("@BranchName",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmBranchName);
				// The branch goes in by name, taken from the selected item's Text and not its
				// Value.
				parmBranchName.Value=dropBranch.SelectedItem.Text;

				System.Data.SqlClient.SqlParameter parmDepName=new System.Data.SqlClient.SqlParameter("@Department",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmDepName);
				// A branch without departments stores an empty department and employee.
				parmDepName.Value=dropDep.SelectedItem==null?String.Empty:dropDep.SelectedItem.Text;

				System.Data.SqlClient.SqlParameter parmEmpName=new System.Data.SqlClient.SqlParameter("@EmpName",System.Data.SqlDbType.NVarChar,50);
				myCmd.Parameters.Add(parmEmpName);
				// With no employee selected, for example under a branch without departments, an
				// empty name is stored.
				parmEmpName.Value=dropEmp.SelectedItem==null?String.Empty:dropEmp.SelectedItem.Text;
				
				System.Data.SqlClient.SqlParameter parmEmpGetDate=new System.Data.SqlClient.SqlParameter("@EmpGetDate",System.Data.SqlDbType.DateTime);
				myCmd.Parameters.Add(parmEmpGetDate);
				parmEmpGetDate.Value=EmpGetDate.Text.Trim();

				// The connection is closed in finally so a failed insert does not leave it open.
				// Redirecting happens only on success.
				myCn.Open();
				try
				{
					myCmd.ExecuteNonQuery();
				}
				finally
				{
					myCn.Close();
				}
				Response.Redirect("CarMg.aspx");
			}

		
			/// <summary>
			/// The department list rebinds before the employee list, because EmpTB reads the
			/// department selection that this rebind produces.
			/// </summary>
			private void dropBranch_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				dropDep.DataBind();
				dropEmp.DataBind();
			}
		
			/// <summary>
			/// A department change leaves the branch unchanged, so only the employee list needs new
			/// data.
			/// </summary>
			private void dropDep_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				dropEmp.DataBind ();
			}


		}
	}
}
