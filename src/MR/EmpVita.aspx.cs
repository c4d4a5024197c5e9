/*
 * Edits or adds one work-history entry for an employee, stored through the "mrVisa" table and the
 * MrVita business methods. First load either loads the entry named by the visaID parameter and
 * remembers its id in lblVisaID, or takes the employee id for a new entry. Whether lblVisaID is
 * empty later decides between update and insert in SaveVisaInf. Both buttons go back to
 * EmpVisaInf.aspx for the employee in lblEmpID.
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
	/// EmpVita 的摘要说明。
	/// </summary>
	public class EmpVita : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtFDate;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtTDate;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtCompany;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtDepName;
		protected System.Web.UI.WebControls.TextBox txtNote;
		protected System.Web.UI.WebControls.LinkButton cmdPosition;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtPosition;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
		protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
		protected System.Web.UI.WebControls.ImageButton cmdExit;
		protected System.Web.UI.WebControls.Label lblEmpID;
		protected System.Web.UI.WebControls.Label lblVisaID;
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request; only the form fill is limited to the first load.
			PageBegin("人员管理",true);
			// 在此处放置用户代码以初始化页面
			if(!this.Page.IsPostBack)
			{
				FillPage();
			}
		}

		/// <summary>
		/// Request parameter name only; on save the row's id column is named "VisaID".
		/// </summary>
		private const string PARAM_VISAID="visaID";

		private void FillPage() 
		{
			// Request.Params also searches form fields, cookies and server variables.
			string visaID=Request.Params[PARAM_VISAID];
			if(visaID!=null)
			{
				int id=System.Convert.ToInt32(visaID,10);
				this.lblVisaID.Text=id.ToString();
				EmpSystem sys=new EmpSystem();
				DataTable dt=sys.GetEmpVisaTB_By_VisaID(id);
				// The lookup must return at least one row; only the first is used.
				DataRow dr=dt.Rows[0];
				// Dates are shown with the current culture's short pattern and parsed back with
				// Convert.ToDateTime, so both directions rely on the same culture.
				this.txtFDate.Text=((DateTime)dr["FDate"]).ToString("d");
				this.txtTDate.Text=((DateTime)dr["TDate"]).ToString("d");
				this.txtCompany.Text=dr["Company"].ToString();
				this.txtDepName.Text=dr["DepName"].ToString();
				this.txtPosition.Text=dr["Position"].ToString();
				this.txtNote.Text=dr["VisaNote"].ToString();
				this.lblEmpID.Text=dr["EmpID"].ToString();
			}
			else
			{
				// The employee id for a new entry is HTML-encoded into the label, and SaveVisaInf
				// later parses this text with Convert.ToInt16.
				this.lblEmpID.Text=HttpUtility.HtmlEncode(Request.Params["empid"]);
			}
		}	
		
	

		/// <summary>
		/// 保存简历信息
		/// </summary>
		private bool SaveVisaInf()
		{
			// Below 3 the method returns false after this alert, and the caller adds its own
			// failure alert.
			if(EmpRightCode<3)
			{
				JScript.Alert("您没有权限进行此操作！");
				return false;
			}
			if(lblVisaID.Text!=string.Empty)
			{
				EmpVisaData ds=new EmpVisaData();
				DataTable tb=ds.Tables["mrVisa"];
				DataRow dr=tb.NewRow();
				tb.Rows.Add(dr);
				// Accepting changes before filling the row leaves it Modified, so UpdateMrVita
				// sees an edit of the entry with this VisaID; EmpID is not set on this path.
				tb.AcceptChanges();
				dr["VisaID"]=Convert.ToInt32(this.lblVisaID.Text,10);
				dr["FDate"]=Convert.ToDateTime(this.txtFDate.Text);
				dr["TDate"]=Convert.ToDateTime(this.txtTDate.Text);
				dr["Company"]=this.txtCompany.Text;
				dr["DepName"]=this.txtDepName.Text;
				dr["Position"]=this.txtPosition.Text;
				dr["VisaNote"]=this.txtNote.Text;
				EmpSystem emp=new EmpSystem();
				bool ft=emp.UpdateMrVita(ds);
				return ft;
			}
			else
			{
				EmpVisaData ds=new EmpVisaData();
				DataTable tb=ds.Tables["mrVisa"];
				// No AcceptChanges on this path, so the row stays Added and InsertMrVita treats it
				// as a new entry.
				DataRow dr=tb.NewRow();
				// Throws when the label is empty or outside the Int16 range.
				dr["EmpID"]=Convert.ToInt16(this.lblEmpID.Text);
				
				dr["FDate"]=Convert.ToDateTime(this.txtFDate.Text);
				dr["TDate"]=Convert.ToDateTime(this.txtTDate.Text);
				dr["Company"]=this.txtCompany.Text;
				dr["DepName"]=this.txtDepName.Text;
				dr["Position"]=this.txtPosition.Text;
				dr["VisaNote"]=this.txtNote.Text;
				tb.Rows.Add(dr);

				EmpSystem emp=new EmpSystem();
				bool ft=emp.InsertMrVita(ds);
				return ft;
			}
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

		protected void cmdSaveExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(!this.SaveVisaInf())
			{

				JScript.Alert("操作失败！");
			}
			else
			{
				JScript.Alert("操作成功！");
				// Passing false lets the request complete instead of ending it with an exception.
				Response.Redirect("EmpVisaInf.aspx?PARAM_EMPID="+this.lblEmpID.Text,false);
			}
		}

		protected void cmdExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpVisaInf.aspx?PARAM_EMPID="+this.lblEmpID.Text,false);
		}
	}
}
