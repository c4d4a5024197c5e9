/*
 * Edits one employee's personal details: address, phones, birthday, ID card number and notes. The
 * employee id comes from the PARAM_EMPID query string on the first load and is kept in lblEmpID
 * for later postbacks. Saving builds a new single-row dataset and hands it to the update call,
 * provided the rights code is 3 or higher. The other image buttons redirect to sibling pages for
 * the same employee, most of them passing PARAM_EMPID from the current query string.
 */
namespace ralralix.Webs.MR
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	using ralralix.Common;
	using ralralix.Common.Data;
	using ralralix.BLL;

	/// <summary>
	/// EmpMr31 的摘要说明。
	/// </summary>
	public class EmpMr31 : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.ImageButton cmdMr3;
		protected System.Web.UI.WebControls.ImageButton cmdMR31;
		protected System.Web.UI.WebControls.ImageButton cmdMr32;
		protected System.Web.UI.WebControls.ImageButton cmdMr33;
		protected System.Web.UI.WebControls.ImageButton cmdMr34;
		protected System.Web.UI.WebControls.ImageButton cmdMr35;
		protected System.Web.UI.WebControls.ImageButton cmdMr36;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtProvince;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.TextBox txtCity;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtDistrict;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtStreet;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.TextBox txtPostCode;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.TextBox txtBirthDay;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.TextBox txtIDCardNo;
		protected System.Web.UI.WebControls.Label Label8;
		protected System.Web.UI.WebControls.TextBox txtNation;
		protected System.Web.UI.WebControls.Label Label9;
		protected System.Web.UI.WebControls.TextBox txtNaPlace;
		protected System.Web.UI.WebControls.Label Label10;
		protected System.Web.UI.WebControls.TextBox txtTel1;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.TextBox txtTel2;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.TextBox txtParty;
		protected System.Web.UI.WebControls.Label Label13;
		protected System.Web.UI.WebControls.TextBox txtPersNote;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator1;
		protected System.Web.UI.WebControls.ImageButton cmdSaveCon;
		protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
		protected System.Web.UI.WebControls.ImageButton cmdExit;
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label lblEmpID;
		protected System.Web.UI.WebControls.Label lblLast;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("人员管理",true); //权限控制
			
			// Fields are filled only on the first load, so on postbacks the text boxes keep what
			// the user typed.
			if(this.Page.IsPostBack==false)
			{
				this.DataBind();

				FillPage();
			}

		}

		/// <summary>
		/// lblEmpID holds the id between requests: it is read from the query string only while the
		/// label is still empty.
		/// </summary>
		private void FillPage()
		{
			int EmpID;
			//取得查询字符串并保存到隐藏单元
			if(lblEmpID.Text==String.Empty) //如果是刷新？
			{
				// A missing parameter converts to 0; a non-numeric value throws FormatException,
				// and one outside the Int16 range, such as 40000, throws OverflowException.
				EmpID = Convert.ToInt16(Request.QueryString["PARAM_EMPID"]);
				lblEmpID.Text=EmpID.ToString();
			}
			else
				EmpID = Convert.ToInt16(this.lblEmpID.Text,10);

			//一人一字段数据
			EmpSystem AEmpMr = new EmpSystem();
			DataTable dtl = AEmpMr.GetEmpTB_By_EmpID(EmpID);
			DataRow EmpRow;
			// An id with no matching row makes this index throw.
			EmpRow = dtl.Rows[0];

			this.txtProvince.Text = EmpRow["Province"].ToString();
			this.txtCity.Text = EmpRow["City"].ToString();
			this.txtDistrict.Text = EmpRow["District"].ToString();
			this.txtStreet.Text = EmpRow["Street"].ToString();
			this.txtPostCode.Text = EmpRow["PostCode"].ToString();
			this.txtNaPlace.Text = EmpRow["NaPlace"].ToString();
			this.txtTel1.Text = EmpRow["Tel1"].ToString(); 
			this.txtTel2.Text = EmpRow["Tel2"].ToString();
			this.txtParty.Text = EmpRow["Party"].ToString();
			// Checked because casting DBNull to DateTime throws; the other columns use ToString,
			// which gives an empty string for DBNull.
			if(EmpRow["BirthDay"]!=System.DBNull.Value) //出生日期
			{
				// The d format writes the short date of the server's current culture.
				this.txtBirthDay.Text = ((DateTime)EmpRow["BirthDay"]).ToString("d");
			}
			this.txtIDCardNo.Text = EmpRow["IDCardNo"].ToString();
			this.txtPersNote.Text = EmpRow["PersNote"].ToString();

		}

		private bool SaveEmpInf()
		{
			// Codes 3 and above may save; on a refusal the alert is shown here and the caller then
			// shows its own failure alert as well.
			if(EmpRightCode>=3 ) //编辑允许
			{

				EmpBaseData EmpDs = new EmpBaseData();
				DataTable Dtable = EmpDs.Tables["mrBaseInf"];

				// The new row is added and accepted before any field is set, so the assignments
				// below leave its RowState Modified rather than Added.
				DataRow UpdateRow = Dtable.NewRow(); //新增一行

				Dtable.Rows.Add(UpdateRow);
				Dtable.AcceptChanges();

				// The id comes from the hidden label, not the query string, so it is the one
				// FillPage stored.
				UpdateRow["EmpID"] = Convert.ToInt16(this.lblEmpID.Text,10);
				UpdateRow["Province"] = this.txtProvince.Text;
				UpdateRow["City"] = this.txtCity.Text;
				UpdateRow["District"] = this.txtDistrict.Text;
				UpdateRow["Street"] = this.txtStreet.Text;
				UpdateRow["PostCode"] = this.txtPostCode.Text;
				UpdateRow["NaPlace"] = this.txtNaPlace.Text;
				UpdateRow["Tel1"] = this.txtTel1.Text;
				UpdateRow["Tel2"] = this.txtTel2.Text;
				UpdateRow["Party"] = this.txtParty.Text;
				UpdateRow["IDCardNo"] = this.txtIDCardNo.Text;
				UpdateRow["PersNote"] = this.txtPersNote.Text;
				// An empty birthday box leaves the column at the value the row was created with
				// instead of writing an empty string.
				if(this.txtBirthDay.Text!=String.Empty)
					UpdateRow["BirthDay"] = this.txtBirthDay.Text;
				

				EmpSystem AEmpMr = new EmpSystem();
				return AEmpMr.UpdateEmpPersInf(EmpDs);
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！");
				return false;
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

		/// <summary>
		/// Stays on the page and reports the result either way.
		/// </summary>
		protected void cmdSaveCon_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(!SaveEmpInf())
				JScript.Alert("操作失败！");
			else
				JScript.Alert("操作成功！");

		}

		private void cmdMR31_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{

		}

		/// <summary>
		/// Unlike the buttons below, this one reads the id from lblEmpID and passes it under the
		/// name EmpID.
		/// </summary>
		protected void cmdMr3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpBase.aspx?EmpID="+this.lblEmpID.Text,false);
		}

		/// <summary>
		/// Reads PARAM_EMPID from the current query string, so it depends on the postback URL still
		/// carrying it; without it, ToString on null throws.
		/// </summary>
		protected void cmdMr32_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpWelInf.aspx?PARAM_EMPID="+
				Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		/// <summary>
		/// Leaves without saving.
		/// </summary>
		protected void cmdExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpInf.aspx",false);
		}

		/// <summary>
		/// Redirects only when the save succeeds; on failure the user stays on the page with the
		/// typed values.
		/// </summary>
		protected void cmdSaveExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(!SaveEmpInf())
				JScript.Alert("操作失败！");
			else
				Response.Redirect("EmpInf.aspx",false);
		}

		protected void cmdMr33_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpEdu.aspx?PARAM_EMPID="+
				Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		protected void cmdMr34_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpVisaInf.aspx?PARAM_EMPID="+
				Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		protected void cmdMr35_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpArcInf.aspx?PARAM_EMPID="+
				Request.QueryString["PARAM_EMPID"].ToString(),false);
		}

		protected void cmdMr36_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpContInf.aspx?PARAM_EMPID="+
				Request.QueryString["PARAM_EMPID"].ToString(),false);		
		}
	}
}
