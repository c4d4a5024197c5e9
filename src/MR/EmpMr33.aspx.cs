/*
 * Edits the education part of an employee's base record: two schools, each with specialty,
 * graduation date and education category, plus four qualification fields and a note. The first
 * load binds the page and fills the fields from GetEmpTB_By_EmpID. Every save goes through
 * SaveEmpInf, which checks EmpRightCode and sends an update-only row to UpdateEmpEduInf. The
 * section buttons save first and go to the other section's page only when the save succeeded,
 * passing PARAM_EMPID from the query string.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common.Data;
using ralralix.Common;
using ralralix.BLL;

namespace ralralix.Webs.MR
{
	/// <summary>
	/// EmpMr33 的摘要说明。
	/// </summary>
	public class EmpMr33 : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.ImageButton cmdMr3;	
		protected System.Web.UI.WebControls.ImageButton cmdMR31;
		protected System.Web.UI.WebControls.ImageButton cmdMr32;
		protected System.Web.UI.WebControls.ImageButton cmdMr33;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox txtEduNote;
		protected System.Web.UI.WebControls.TextBox txtSchool1;
		protected System.Web.UI.WebControls.TextBox txtSpecial1;
		protected System.Web.UI.WebControls.ImageButton cmdMr34;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtGerTime1;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.DropDownList dropEduCat1;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtSchool2;
		protected System.Web.UI.WebControls.TextBox txtSpecial2;
		protected System.Web.UI.WebControls.TextBox txtGerTime2;
		protected System.Web.UI.WebControls.DropDownList dropEduCat2;
		protected System.Web.UI.WebControls.TextBox txtQuli1;
		protected System.Web.UI.WebControls.TextBox txtQuli3;
		protected System.Web.UI.WebControls.TextBox txtQuli2;
		protected System.Web.UI.WebControls.TextBox txtQuli4;
		protected System.Web.UI.WebControls.LinkButton cmdUniver1;
		protected System.Web.UI.WebControls.LinkButton cmdUniver2;
		protected System.Web.UI.WebControls.LinkButton cmdSpecial1;
		protected System.Web.UI.WebControls.LinkButton cmdSpecial2;
		protected System.Web.UI.WebControls.LinkButton cmdQuli1;
		protected System.Web.UI.WebControls.LinkButton cmdQuli2;
		protected System.Web.UI.WebControls.LinkButton cmdQuli3;
		protected System.Web.UI.WebControls.LinkButton cmdQuli4;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
		protected System.Web.UI.WebControls.ImageButton cmdSaveCon;
		protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
		protected System.Web.UI.WebControls.ImageButton cmdExit;
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

		protected System.Web.UI.WebControls.ImageButton cmdMr35;
		protected System.Web.UI.WebControls.ImageButton cmdMr36;
		protected System.Web.UI.WebControls.Label lblEmpID;
		protected System.Web.UI.WebControls.Label lblLast;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included.
			PageBegin("人员管理",true);
			// 在此处放置用户代码以初始化页面
			if(this.Page.IsPostBack) 
			{
			}
			else
			{
				// The page-wide DataBind runs before FillPage, so the values FillPage sets are not
				// replaced by binding expressions evaluated afterwards.
				DataBind();
				FillPage();
			}
		
		}

		private void FillPage() 
		{
			int empID;
			// lblEmpID keeps the id across postbacks through view state; when it is empty the id
			// comes from the query string, where a missing parameter converts to 0 and values
			// outside the Int16 range throw.
			if(this.lblEmpID.Text==string.Empty)
			{
				empID=Convert.ToInt16(Request.QueryString["PARAM_EMPID"]);
				this.lblEmpID.Text=empID.ToString();
			}
			else
			{
				empID=Convert.ToInt16(this.lblEmpID.Text,10);
			}
			EmpSystem sys=new EmpSystem();
			DataTable tb=sys.GetEmpTB_By_EmpID(empID);
			// Only the first row is read, so the lookup must return one.
			DataRow dr=tb.Rows[0];
			this.txtSchool1.Text=dr["School1"].ToString();
			this.txtSpecial1.Text=dr["Special1"].ToString();
			// A null date leaves the text box as it was, which is empty on a first load.
			if(dr["GerTime1"]!=DBNull.Value)
			{
				this.txtGerTime1.Text=((DateTime)dr["GerTime1"]).ToString("d");
			}
			this.txtSchool2.Text=dr["School2"].ToString();
			this.txtSpecial2.Text=dr["Special2"].ToString();
			if(dr["GerTime2"]!=DBNull.Value)
			{
				this.txtGerTime2.Text=((DateTime)dr["GerTime2"]).ToString("d");
			}
			
			// Clearing first means only an item whose text equals the stored category ends up
			// selected; with no match the list shows its first item.
			this.dropEduCat1.SelectedIndex=-1;
			foreach(ListItem li in this.dropEduCat1.Items)
			{
				if(li.Text==dr["Educat1"].ToString()) li.Selected=true;	
			}
			
			this.dropEduCat2.SelectedIndex=-1;
			foreach(ListItem li in this.dropEduCat2.Items)
			{
				if(li.Text==dr["Educat2"].ToString()) li.Selected=true;	
			}
			
			this.txtQuli1.Text=dr["Quli1"].ToString();
			this.txtQuli2.Text=dr["Quli2"].ToString();
			this.txtQuli3.Text=dr["Quli3"].ToString();
			this.txtQuli4.Text=dr["Quli4"].ToString();
			this.txtEduNote.Text=dr["EduNote"].ToString();
		}
	
		/// <summary>
		/// Returns false after its own alert when EmpRightCode is below 3; callers then add their
		/// failure alert.
		/// </summary>
		private bool SaveEmpInf()
		{
			if(EmpRightCode<3)
			{
				JScript.Alert("您没有权限进行此操作！");
				return false;
			}
			EmpBaseData ds=new EmpBaseData();
			DataTable tb=ds.Tables["mrBaseInf"];
			DataRow dr=tb.NewRow();
			tb.Rows.Add(dr);
			// Accepting changes before writing the fields makes the row Modified, so the business
			// layer treats it as an update of the record keyed by EmpID; this page never inserts.
			tb.AcceptChanges();
			dr["EmpID"]=Convert.ToInt16(this.lblEmpID.Text,10);
			dr["School1"]=this.txtSchool1.Text;
			dr["Special1"]=this.txtSpecial1.Text;
			// An empty date box is skipped, so that column is not assigned at all.
			if(this.txtGerTime1.Text!=string.Empty)
			{
				dr["GerTime1"]=this.txtGerTime1.Text;
			}
			// A DropDownList with items always reports a selected item, which is the first one
			// when none was chosen.
			dr["Educat1"]=this.dropEduCat1.SelectedItem.Text;
			dr["School2"]=this.txtSchool2.Text;
			dr["Special2"]=this.txtSpecial2.Text;
			if(this.txtGerTime2.Text!=string.Empty)
			{
				dr["GerTime2"]=this.txtGerTime2.Text;
			}
			dr["Educat2"]=this.dropEduCat2.SelectedItem.Text;
			dr["Quli1"]=this.txtQuli1.Text;
			dr["Quli2"]=this.txtQuli2.Text;
			dr["Quli3"]=this.txtQuli3.Text;
			dr["Quli4"]=this.txtQuli4.Text;
			dr["EduNote"]=this.txtEduNote.Text;
			EmpSystem sys=new EmpSystem();
			return sys.UpdateEmpEduInf(ds);
		}
		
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

		/// <summary>
		/// Saves, then returns to EmpInf.aspx; this redirect does not carry the employee id.
		/// </summary>
		protected void cmdSaveExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( !SaveEmpInf() )JScript.Alert("操作失败！");
			else Response.Redirect("EmpInf.aspx",false);
		}

		/// <summary>
		/// Saves and stays on this page, only reporting the result.
		/// </summary>
		protected void cmdSaveCon_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( !SaveEmpInf() )JScript.Alert("操作失败！");
			else JScript.Alert("操作成功！");

		}
		protected void cmdMr3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( !SaveEmpInf() )JScript.Alert("操作失败！");
			else Response.Redirect("EmpInf.aspx",false);
		}

		protected void cmdMR31_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Like the other section buttons, this passes on the id from the query string rather
			// than from lblEmpID, so the page must have been opened with PARAM_EMPID.
			if( !SaveEmpInf() )JScript.Alert("操作失败！");
			else Response.Redirect("EmpPers.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		protected void cmdMr32_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( !SaveEmpInf() )JScript.Alert("操作失败！");
			else Response.Redirect("EmpWelInf.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		protected void cmdMr34_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( !SaveEmpInf() )JScript.Alert("操作失败！");
			else Response.Redirect("EmpVisaInf.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		protected void cmdMr33_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
		}

		/// <summary>
		/// Leaves without saving.
		/// </summary>
		protected void cmdExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpInf.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		protected void cmdMr35_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( !SaveEmpInf() )JScript.Alert("操作失败！");
			else Response.Redirect("EmpArcInf.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		protected void cmdMr36_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if( !SaveEmpInf() )JScript.Alert("操作失败！");
			else Response.Redirect("EmpContInf.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(),false);
		}
	}
}
