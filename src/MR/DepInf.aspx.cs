/*
 * Lists departments in a paged grid and lets users with enough rights add or delete them.
 * PageBegin runs first on every request and supplies EmpRightCode, which gates the add link (2 or
 * more) and deletion (exactly 4). The grid is bound once on first load and rebound after a delete
 * or page change, and each read of DepTB runs a fresh query.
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
	///		DepInf 的摘要说明。
	/// </summary>
	public class DepInf : PageBase
	{

		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.HyperLink AddDepLink;
		protected System.Web.UI.WebControls.DataGrid dgdDep;
		protected System.Web.UI.WebControls.Label lblError;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("部门管理", true);
			if(EmpRightCode>=2)
				this.AddDepLink.NavigateUrl="./DepNew.aspx";
			if(!IsPostBack) this.DataBind();
		}
		#region 数据绑定
		public DataTable DepTB
		{
			get
			{
				DepSystem depSystem=new DepSystem();
				DataTable depTB=depSystem.GetDepTB();
				return depTB;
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
			this.dgdDep.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgdDep_PageIndexChanged);
			this.dgdDep.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgdDep_DeleteCommand);
			this.dgdDep.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgdDep_ItemDataBound);
		}
		#endregion

		/// <summary>
		/// DataKeys holds the department id of each row and is read with the clicked row's
		/// ItemIndex. Any exception from DeleteDep is reported as the department still having
		/// linked records, and in that case the grid is not rebound.
		/// </summary>
		private void dgdDep_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode==4)
			{
				int ItemIndex=e.Item.ItemIndex;
				int DepId=(int)this.dgdDep.DataKeys[ItemIndex];
				try
				{
					if(new DepSystem().DeleteDep(DepId))
					{
						WriteOptLog("删除部门"+DepId.ToString()+"信息");
						JScript.Alert("删除部门操作成功！");
					}
					else
					{
						JScript.Alert("删除部门操作失败！");
						return;
					}
				}
				catch
				{
					JScript.Alert("存在于此部门相关联的信息，不能删除！");
					return;
				}
				// Deleting the only row on a later page steps back one page, so page 3 holding one
				// row shows page 2 after the rebind.
				if(dgdDep.Items.Count==1 && dgdDep.CurrentPageIndex>0)
					dgdDep.CurrentPageIndex--;
				dgdDep.DataBind();
			}
			else
				JScript.Alert("您没有权限进行此操作！");
		}
		
		private void dgdDep_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			dgdDep.CurrentPageIndex=e.NewPageIndex;
			dgdDep.DataBind();
		}

		private void dgdDep_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType   lit=e.Item.ItemType;
			// Hover highlight; mouseout restores the normal or alternating row colour.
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
				// The confirm dialog returns false when dismissed, which cancels the delete
				// postback.
				ImageButton btnDel = (ImageButton)e.Item.FindControl("Imagebutton2");
				btnDel.Attributes.Add("onclick", "return confirm (\"确定要删除此项记录吗?\");");
			}

		}


	}
}
