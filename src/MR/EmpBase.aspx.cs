/*
 * Creates or edits one employee's base information. The EmpID query value is copied into lblEmpID
 * on first load, and view state keeps that label across postbacks. From then on the label decides
 * everything: empty means a new employee, otherwise FillPage loads the record and SaveEmpInf
 * updates it. The branch and department lists are chained, because DepTB reads the current branch
 * selection, so a branch must be selected before dropDep is bound. The buttons leading to other
 * employee pages pass the id on under the literal query key PARAM_EMPID, and some of them save
 * first.
 */
namespace ralralix.Webs.MR
{
	using System;
	using System.Collections;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	
	using ralralix.Common;
	using ralralix.Common.Data;
	using ralralix.BLL;
	/// <summary>
	///		EmpBase 的摘要说明。
	/// </summary>
	public class EmpBase : PageBase
	{
		/// <summary>
		/// Key for the incoming id only; outgoing links use the literal text PARAM_EMPID instead.
		/// </summary>
		private const string PARAM_EMPID="EmpID";
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.WebControls.TextBox txtLoginid;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.RegularExpressionValidator Re1;
		protected System.Web.UI.WebControls.TextBox txtEmail;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtOfficetel;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox txtOfficefax;
		protected System.Web.UI.WebControls.TextBox txtMobile;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtEmpcode;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.RequiredFieldValidator valBranch;
		protected System.Web.UI.WebControls.Label Label14;
		protected System.Web.UI.WebControls.RadioButtonList EmpSex;
		protected System.Web.UI.HtmlControls.HtmlImage lnkEmpPic;
		protected System.Web.UI.WebControls.LinkButton cmdAddPic;

		protected System.Web.UI.WebControls.DropDownList dropBranch;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.DropDownList dropDep;
		protected System.Web.UI.WebControls.DropDownList dropPosition;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.ImageButton cmdSaveCon;
		protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
		protected System.Web.UI.WebControls.ImageButton cmdMr3;
		protected System.Web.UI.WebControls.ImageButton cmdMR31;
		protected System.Web.UI.WebControls.ImageButton cmdMr32;
		protected System.Web.UI.WebControls.ImageButton cmdMr33;
		protected System.Web.UI.WebControls.ImageButton cmdMr34;
		protected System.Web.UI.WebControls.ImageButton cmdMr35;
		protected System.Web.UI.WebControls.ImageButton cmdMr36;
		protected System.Web.UI.WebControls.ImageButton cmdExit;
		protected System.Web.UI.WebControls.ValidationSummary valSum;
		protected System.Web.UI.WebControls.Label lblEmpID;
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.Label lblFileID;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("人员管理", true);
			if(!Page.IsPostBack)
			{
				lblEmpID.Text=Request.QueryString[PARAM_EMPID];
				// The page-wide DataBind must come before FillPage, which selects list items by
				// text or value and needs the lists already filled.
				this.DataBind();
				FillPage();
			}
		}
		#region 数据填充
		private void FillPage()
		{
			if(lblEmpID.Text!=string.Empty)
			{
				// The id must fit in 16 bits (at most 32767) or Convert throws an
				// OverflowException.
				int EmpID=System.Convert.ToInt16(lblEmpID.Text,10);
				EmpSystem empSystem=new EmpSystem();			
				DataTable empTB=empSystem.GetEmpTB_By_EmpID(EmpID);
				// Uses the first row only; the id is expected to match one employee.
				DataRow dr1=empTB.Rows[0];
				if(dr1["PhotoCont"]!=System.DBNull.Value)
					lnkEmpPic.Src = "./EmpPicDown.aspx?empID=" + lblEmpID.Text;
				else
					lnkEmpPic.Src = "../img/logo2.jpg";
				txtLoginid.Text=dr1["LoginID"].ToString();
				txtName.Text=dr1["EmpName"].ToString();
				txtEmail.Text=dr1["Email"].ToString();
				txtOfficetel.Text=dr1["OfficeTel"].ToString();
				txtOfficefax.Text=dr1["OfficeFax"].ToString();
				txtMobile.Text=dr1["Mobile"].ToString();
				txtEmpcode.Text=dr1["EmpCode"].ToString();
				// The Sex column converts to 0 or 1 and picks that radio item by index, so true
				// selects the second item; SaveEmpInf maps the index back the same way.
				EmpSex.Items[System.Convert.ToInt16(dr1["Sex"])].Selected=true;

				//先选择职务，再选分公司，最后是部门
				string PosStr=dr1["Position"].ToString();
				// Clearing first stops an earlier selection from staying set beside the match;
				// positions are matched by text because they are saved as text.
				dropPosition.SelectedIndex=-1;
				foreach(ListItem item in dropPosition.Items)
				{
					if(item.Text==PosStr)
						item.Selected=true;
				}

				// The employee row holds only the department, so the branch is found through the
				// department's own row.
				int depId=(int)dr1["Depid"];
				DepSystem depSys=new DepSystem();
				DataTable depTB=depSys.GetDepTB_By_DepID(depId);
				dr1=depTB.Rows[0];
				int braId=(int)dr1["Branchid"];
				dropBranch.SelectedIndex=-1;
				foreach(ListItem item in dropBranch.Items)
				{
					if(item.Value==braId.ToString())
						item.Selected=true;
				}
				// Departments are rebound only after the branch is selected, since DepTB reads
				// dropBranch.SelectedItem; the department is then matched by value.
				dropDep.DataBind();

				foreach(ListItem item in dropDep.Items)
				{
					if(item.Value==depId.ToString())
						item.Selected=true;
				}				
			}
			
		}
		#endregion
		#region 数据绑定
		public DataTable BraTB
		{
			get
			{
				DepSystem depSystem=new DepSystem();
				DataTable braTB=depSystem.GetBraTB();
				return braTB;
			}
		}
		public DataTable DepTB
		{
			get
			{
				// Decimal parse of the selected branch value; with nothing selected, SelectedItem
				// is null and this throws.
				int braId=System.Convert.ToInt32(dropBranch.SelectedItem.Value,10);
				return new DepSystem().GetDepTB_By_BranchID(braId);
			}
		}
		
		public ArrayList PositionLst
		{
			get
			{
				ArrayList list=new ArrayList();
				// The empty first entry stands for no position; the texts themselves are what get
				// saved.
				list.Add("");
				list.Add("系统工程师");
				list.Add("董事长");
				list.Add("总经理");
				list.Add("副总经理");
				list.Add("部门经理");
				list.Add("项目经理");
				list.Add("程序员");
				list.Add("高级程序员");
				list.Add("系统分析员");
				list.Add("网络工程师");
				list.Add("销售助理");
				list.Add("销售代表");
				list.Add("其它");
				return list;
			}
		}
		#endregion
		#region 保存数据
		private void SaveEmpInf()
		{			
			if(lblEmpID.Text==string.Empty)						//新建
			{
				// Creating needs right code 2 or higher, while editing below needs 3 or higher.
				if(EmpRightCode>=2)				
				{
					EmpBaseData empBase=new EmpBaseData();											
					DataTable tb=empBase.Tables["mrBaseInf"];
					DataRow Newrow=tb.NewRow();
					Newrow["LoginID"]=txtLoginid.Text.Trim();
					Newrow["EmpName"]=txtName.Text.Trim();
					// The initial password is the first 8 of the 32 hex digits that format N gives
					// a new Guid, and it is shown once in the success alert.
					string password=Guid.NewGuid().ToString("N").Substring(0,8);
					Newrow["Password"]=password;
					Newrow["Email"]=txtEmail.Text.Trim();
					Newrow["OfficeTel"]=txtOfficetel.Text.Trim();
					Newrow["OfficeFax"]=txtOfficefax.Text.Trim();
					Newrow["Mobile"]=txtMobile.Text.Trim();
					Newrow["EmpCode"]=txtEmpcode.Text.Trim();
					// ToBoolean maps index 0 to false and any other index to true, so 1 is true
					// and -1, when nothing is chosen, is also true.
					Newrow["Sex"]=System.Convert.ToBoolean(EmpSex.SelectedIndex);
					Newrow["Depid"]=System.Convert.ToInt16(dropDep.SelectedItem.Value,10);
					Newrow["Position"]=dropPosition.SelectedItem.Text;
					tb.Rows.Add(Newrow);
					// CreateEmp returns 0 on failure. On success the new id goes into lblEmpID, so
					// the next save takes the edit path and the navigation links carry the id.
					long  newEmpID=new EmpSystem().CreateEmp(empBase);
					if(newEmpID==0)
						JScript.Alert("新建人员操作失败！");
					else
					{
						lblEmpID.Text=newEmpID.ToString();
						JScript.Alert("新建人员操作成功！初始密码："+password);
					}
				}
				else
					JScript.Alert("您没有权限进行此操作！");
			}
			else												//编辑
			{
							
				if(EmpRightCode>=3)
				{
					EmpBaseData empBase=new EmpBaseData();											
					DataTable tb=empBase.Tables["mrBaseInf"];
					DataRow Newrow=tb.NewRow();
					// The row is added and accepted before its fields are set, so the assignments
					// below mark it Modified rather than Added, and UpdateEmp receives it as a
					// changed row.
					tb.Rows.Add(Newrow);
					tb.AcceptChanges();
					Newrow[PARAM_EMPID]=System.Convert.ToInt16(this.lblEmpID.Text,10);
					Newrow["LoginID"]=txtLoginid.Text.Trim();
					Newrow["EmpName"]=txtName.Text.Trim();
					Newrow["Email"]=txtEmail.Text.Trim();
					Newrow["OfficeTel"]=txtOfficetel.Text.Trim();
					Newrow["OfficeFax"]=txtOfficefax.Text.Trim();
					Newrow["Mobile"]=txtMobile.Text.Trim();
					Newrow["EmpCode"]=txtEmpcode.Text.Trim();
					Newrow["Sex"]=System.Convert.ToBoolean(EmpSex.SelectedIndex);
					Newrow["Position"]=dropPosition.SelectedItem.Text;
					Newrow["Depid"]=System.Convert.ToInt16(dropDep.SelectedItem.Value,10);
					EmpSystem empSystem=new EmpSystem();
					if(empSystem.UpdateEmp(empBase))
						JScript.Alert("修改人员操作成功！");
					else
						JScript.Alert("修改人员操作失败！");
				}
				else
					JScript.Alert("您没有权限进行此操作！");
	 
			}


		}
		#endregion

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

		}
		#endregion

		protected void cmdSaveCon_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			SaveEmpInf();
		}

		protected void cmdAddPic_Click(object sender, System.EventArgs e)
		{
			SaveEmpInf();
			// If saving a new employee failed or was refused, lblEmpID is still empty and the link
			// carries an empty id.
			Response.Redirect("./EmpPic.aspx?PARAM_EMPID="+lblEmpID.Text.Trim(), false);		
		}

		protected void cmdSaveExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			SaveEmpInf();
			Response.Redirect("EmpInf.aspx", false);		
		}

		protected void cmdExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpInf.aspx", false);
		}

		protected void cmdMR31_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			SaveEmpInf();
			Response.Redirect("./EmpPers.aspx?PARAM_EMPID="+lblEmpID.Text.Trim(), false);
		}

		protected void cmdMr32_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			SaveEmpInf();
			Response.Redirect("./EmpWelInf.aspx?PARAM_EMPID="+lblEmpID.Text.Trim(), false);
		}

		protected void cmdMr33_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// cmdMr33 through cmdMr36 redirect without saving, so unsaved edits on this form are
			// dropped.
			Response.Redirect("EmpEdu.aspx?PARAM_EMPID="+lblEmpID.Text.Trim(), false);		
		}

		protected void cmdMr34_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpVisaInf.aspx?PARAM_EMPID="+lblEmpID.Text.Trim(), false);
		}

		protected void dropBranch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Rebinds departments for the newly chosen branch through DepTB.
			dropDep.DataBind();
		}
		protected void cmdMr35_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpArcInf.aspx?PARAM_EMPID="+lblEmpID.Text.Trim(), false);
		}

		protected void cmdMr36_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpContInf.aspx?PARAM_EMPID="+lblEmpID.Text.Trim(), false);		
		}



	}
}
