/*
 * Lists stopped employee accounts in a grid and lets a user with rights code 4 reactivate one from
 * its edit command. The grid is rebound on the first load and after each successful reactivation.
 * Row hover colours are added as each row is bound.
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
	using ralralix.DA;

	/// <summary>
	/// EmpDel 的摘要说明。
	/// </summary>
	public class EmpDel : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblEmpNum;
		protected System.Web.UI.WebControls.DataGrid dgdEmpStop;
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("人员管理",true); //权限控制
			
			if(this.Page.IsPostBack==false)
			{
				this.DataBind();
			}
		}


		/// <summary>
		/// Makes a new query on every read; nothing is cached between reads.
		/// </summary>
		public DataTable EmpTB
		{
			get
			{
				EmpSystem AEmpDel = new EmpSystem();
				return AEmpDel.GetEmpTBStoped();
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
			this.dgdEmpStop.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgdEmpStop_EditCommand);
			this.dgdEmpStop.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgdEmpStop_ItemDataBound);

		}

		#endregion

		private void dgdEmpStop_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Requires exactly 4; any other code, including a higher one, gets the refusal alert.
			if(EmpRightCode==4)  //删除允许 4
			{
				int iIndex = e.Item.ItemIndex;
				// The key is found by the row's position in the grid; Convert.ToInt16 throws
				// OverflowException for ids above 32767.
				int EmpID = Convert.ToInt16(dgdEmpStop.DataKeys[iIndex].ToString(),10);

				MrBaseInf BaseInf = new MrBaseInf();
				if(BaseInf.StopEmpLogin(EmpID,1))
				{
					// Rebinds first so the reactivated account leaves the list, then writes the
					// log entry and shows the alert.
					this.DataBind();
					WriteOptLog("复活帐号"+EmpID.ToString());
					JScript.Alert("复活用户帐号操作成功！");				
				}
				else
					JScript.Alert("复活用户帐号操作失败！");
			}
			else
				JScript.Alert("您没有权限进行此操作！");

		}

		private void dgdEmpStop_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType  iType = e.Item.ItemType;
			//加鼠标事件
			e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			// The mouseout colour matches the row's own normal background, so plain and
			// alternating rows each return to their own shade.
			if(iType == ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#dedfde';";
			}
			else if(iType == ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			}
		}
	}
}
