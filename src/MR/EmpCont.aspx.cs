/*
 * Edits or creates one employment contract record. On first load FillPage either loads the
 * contract named by the ConID parameter into the form, remembering its id in lblConID, or takes
 * the employee id for a new contract. Whether lblConID is empty later decides whether SaveConInf
 * updates or inserts. Saving needs EmpRightCode of at least 3, and both buttons return to
 * EmpContInf.aspx for the employee in lblEmpID.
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
	/// EmpCont 的摘要说明。
	/// </summary>
	public class EmpCont : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label Label1;
	
		protected System.Web.UI.WebControls.TextBox txtFDate;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtTDate;

		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtPosiLevl;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtSalaLevl;
		protected System.Web.UI.WebControls.TextBox txtNote;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.DropDownList dropCate;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.DropDownList dropStatus;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox txtAnnSala;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator2;
		protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
		protected System.Web.UI.WebControls.ImageButton cmdExit;
		protected System.Web.UI.WebControls.Label lblEmpID;
		
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.Label lblConID;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Unlike the form fill, PageBegin runs on postbacks too.
			PageBegin("人员管理",true);
			// 在此处放置用户代码以初始化页面
			if(this.Page.IsPostBack) 
			{
			}
			else
			{
				this.FillPage();
			}

		}
		/// <summary>
		/// Used both as the request parameter name and as the DataRow column that carries the
		/// contract id.
		/// </summary>
		private const string PARAM_CONID="ConID";
		private void FillPage() 
		{
			// Request.Params searches the query string, form fields, cookies and server variables,
			// not only the query string.
			string conID=Request.Params[PARAM_CONID];
			if(conID!=null)
			{
				int id=System.Convert.ToInt32(conID,10);
				lblConID.Text=id.ToString();
				EmpSystem sys=new EmpSystem();
				DataTable dt=sys.GetEmpConTB_By_ConID(id);
				// The lookup must return at least one row; only the first is used.
				DataRow dr=dt.Rows[0];
				// Clearing first leaves selected only the item whose text equals the stored value;
				// if none matches, a DropDownList falls back to its first item.
				this.dropCate.SelectedIndex=-1;
				foreach(ListItem li in dropCate.Items)
				{
					if(li.Text==dr["Catetory"].ToString()) li.Selected=true;
				}
				// Dates are written with the current culture's short pattern "d" and parsed back
				// by Convert.ToDateTime on save, so the round trip relies on the same culture.
				this.txtFDate.Text=((DateTime)dr["FDate"]).ToString("d");
				this.txtTDate.Text=((DateTime)dr["TDate"]).ToString("d");
				this.txtPosiLevl.Text=dr["PosiLevl"].ToString();
				this.txtSalaLevl.Text=dr["SalaLevl"].ToString();
				this.txtAnnSala.Text=dr["AnnSala"].ToString();
				this.txtNote.Text=dr["ConNote"].ToString();
				// In edit mode the employee id comes from the record, so the redirects after save
				// or exit go to that employee.
				this.lblEmpID.Text=dr["EmpID"].ToString();
				this.dropStatus.SelectedIndex=-1;
				foreach(ListItem li in dropStatus.Items)
				{
					if(li.Text==dr["Status"].ToString())li.Selected=true;
				}

			}
			else
			{
				this.lblEmpID.Text=Request.Params["empid"];
			}
		}
		/// <summary>
		/// 保存合同信息
		/// </summary>
		private bool SaveConInf()
		{
			// Rights below 3 stop the save before any data is touched, and the caller then also
			// shows its failure alert.
			if(EmpRightCode<3)
			{
				JScript.Alert("您没有权限进行此操作！");
				return false;
			}
			if(lblConID.Text!=string.Empty)
			{
				EmpConData ds=new EmpConData();
				DataTable tb=ds.Tables["MrContact"];
				DataRow dr=tb.NewRow();
				tb.Rows.Add(dr);
				// Adding the row and accepting changes before filling it leaves the row Modified
				// rather than Added. The business layer therefore sees an update of the record
				// keyed by ConID. EmpID is not set on this path.
				tb.AcceptChanges();
				dr[PARAM_CONID]=Convert.ToInt32(this.lblConID.Text,10);
				dr["FDate"]=Convert.ToDateTime(this.txtFDate.Text);
				dr["TDate"]=Convert.ToDateTime(this.txtTDate.Text);
				dr["Catetory"]=this.dropCate.SelectedItem.Text;
				dr["PosiLevl"]=this.txtPosiLevl.Text;
				dr["SalaLevl"]=txtSalaLevl.Text;
				dr["AnnSala"]=txtAnnSala.Text;
				dr["Status"]=dropStatus.SelectedItem.Text;
				dr["ConNote"]=this.txtNote.Text;
				EmpSystem emp=new EmpSystem();
				bool ft=emp.UpdateMrContact(ds);
				return ft;
			}
			else
			{
				EmpConData ds=new EmpConData();
				DataTable tb=ds.Tables["MrContact"];
				DataRow dr=tb.NewRow();
				// Throws when the label is empty or holds a value outside the Int16 range of
				// -32768 to 32767.
				dr["EmpID"]=Convert.ToInt16(this.lblEmpID.Text);
				dr["FDate"]=Convert.ToDateTime(this.txtFDate.Text);
				dr["TDate"]=Convert.ToDateTime(this.txtTDate.Text);
				dr["Catetory"]=this.dropCate.SelectedItem.Text;
				dr["PosiLevl"]=this.txtPosiLevl.Text;
				dr["SalaLevl"]=txtSalaLevl.Text;
				dr["AnnSala"]=txtAnnSala.Text;
				dr["Status"]=dropStatus.SelectedItem.Text;
				dr["ConNote"]=this.txtNote.Text;
				// No AcceptChanges here, so the row stays Added and InsertMrContact receives it as
				// a new contract.
				tb.Rows.Add(dr);

				EmpSystem emp=new EmpSystem();
				bool ft=emp.InsertMrContact(ds);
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
			if(!this.SaveConInf())
			{
				JScript.Alert("操作失败！");
			}
			else
			{
				// Passing false lets the request finish normally instead of ending it with an
				// exception.
				Response.Redirect("EmpContInf.aspx?PARAM_EMPID="+this.lblEmpID.Text,false);
			}
		}

		protected void cmdExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpContInf.aspx?PARAM_EMPID="+this.lblEmpID.Text,false);
		}
	}
}
