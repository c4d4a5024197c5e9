/*
 * Shows one employee's records from GetEmpVisaTB in a grid, with links to the employee's other
 * pages. Users with right code 3 or higher can delete records. EmpID is parsed from the
 * PARAM_EMPID query value at the start of every request, so VisaTB sees it both during first-load
 * binding and after a delete. As the grid rows bind they get hover colours and a delete
 * confirmation.
 */
namespace ralralix.Webs.MR
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Data.SqlClient;
	
	using ralralix.Common;
	using ralralix.BLL;
	/// <summary>
	///		EmpMr34 的摘要说明。
	/// </summary>
	public class EmpMr34 : PageBase
	{
		/// <summary>
		/// Set in Page_Load on every request, before any event handler reads it through VisaTB.
		/// </summary>
		protected int EmpID;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.WebControls.DataGrid dgdData;
		protected System.Web.UI.WebControls.ImageButton cmdMr3;
		protected System.Web.UI.WebControls.ImageButton cmdMR31;
		protected System.Web.UI.WebControls.ImageButton cmdMr32;
		protected System.Web.UI.WebControls.ImageButton cmdMr33;
		protected System.Web.UI.WebControls.ImageButton cmdMr34;
		protected System.Web.UI.WebControls.ImageButton cmdMr35;
		protected System.Web.UI.WebControls.ImageButton cmdMr36;
		protected System.Web.UI.WebControls.ImageButton cmdExit;
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label lblEmpID;
		protected System.Web.UI.WebControls.Label lblNext;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("人员管理", true);
			// A missing PARAM_EMPID parses to 0; values over 32767 overflow the 16-bit conversion.
			EmpID=System.Convert.ToInt16(Request.QueryString["PARAM_EMPID"]);
			// The label holds the parsed id for cmdMr3.
			lblEmpID.Text=EmpID.ToString();
			if(!Page.IsPostBack) 
			{
				DataBind();	 
			}
		}
		#region 数据绑定
		public DataTable VisaTB
		{
			get
			{
				DataTable visaTB=new EmpSystem().GetEmpVisaTB(EmpID);
				return visaTB;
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
			this.dgdData.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgdData_EditCommand);
			this.dgdData.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgdData_DeleteCommand);
			this.dgdData.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgdData_ItemDataBound);
		}
		#endregion

		protected void cmdExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpInf.aspx", false);
		}
		private void dgdData_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}
	
		protected void cmdMr3_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// EmpBase reads its id under the key EmpID, so this link uses that key with the parsed
			// label value.
			Response.Redirect("EmpBase.aspx?EmpID="+lblEmpID.Text, false);
		}

		protected void cmdMR31_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// These links pass on the raw query value under PARAM_EMPID rather than the parsed
			// one.
			Response.Redirect("EmpPers.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(), false);
		}

		protected void cmdMr32_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpWelinf.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(), false);
		}

		protected void cmdMr33_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpEdu.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(), false);
		}

		private void dgdData_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		
			if(EmpRightCode>=3)
			{
				int ItemIndex=e.Item.ItemIndex;
				// DataKeys holds the record id of the clicked row; it is turned into text and
				// parsed as a decimal integer.
				int VitaID=System.Convert.ToInt32(this.dgdData.DataKeys[ItemIndex].ToString(),10);
				EmpSystem empSystem=new EmpSystem();
				// The grid is rebound only after a successful delete, so a failure leaves the rows
				// as shown.
				if(empSystem.DeleteMrVita(VitaID))
				{
					WriteOptLog("删除履历"+VitaID.ToString()+"信息");
					JScript.Alert("删除操作成功！");
					this.dgdData.DataBind();
				}
				else
					JScript.Alert("删除操作失败！");
			}
			else
				JScript.Alert("您没有权限进行此操作！");
		}

		private void dgdData_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			int PageIndex=e.NewPageIndex;
			dgdData.CurrentPageIndex=PageIndex;
			dgdData.DataBind();
		}

		protected void cmdMr35_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpArcInf.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(), false);
		}

		protected void cmdMr36_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			Response.Redirect("EmpContInf.aspx?PARAM_EMPID="+Request.QueryString["PARAM_EMPID"].ToString(), false);
		}

		private void dgdData_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType   lit=e.Item.ItemType;
			// Hover highlight, with mouseout restoring the normal or alternating row colour.
			e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';"; 
			if(lit==ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#dedfde';"; 
			}
			else if(lit== ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#ffffff';"; 
			}
			// 如果是绑定列表项，为删除按钮添加客户端确认脚本
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Each data row's template must contain an ImageButton named Imagebutton2; the
				// confirm returning false cancels the delete postback.
				ImageButton btnDel = (ImageButton)e.Item.FindControl("Imagebutton2");
				btnDel.Attributes.Add("onclick", "return confirm (\"确定要删除此项吗?\");");
			}
		}

		private void dgdData_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
		}
	}
}
