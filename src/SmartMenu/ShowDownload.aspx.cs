/*
 * Lists download entries for the category chosen in a drop-down, with custom paging and row
 * deletion. Category changes, the pager links, the Go button and a successful delete all end in
 * downlistDataBind. It requeries with the current category, rebinds the grid and refreshes the
 * page labels. Only users whose EmpRightCode is 4 can delete, and each row's delete link asks for
 * confirmation first.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IThn.WebModules.DataMaintenance.Business;
using IThn.WebModules.SmartMenu.Business;
using Xgcnet.WebModules;

namespace ralralix.Webs.SmartMenu
{
	/// <summary>
	/// ShowDownload 的摘要说明。
	/// </summary>
	public class ShowDownload : PageBase
	{
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnLast;		
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.DataGrid downdg;
		protected System.Web.UI.WebControls.DropDownList Category;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("下载中心",false);
			if(!( Page.IsPostBack ))
			{
				// Categories must be bound before the list, because downlistDataBind filters by
				// Category.SelectedValue, which is the first entry right after binding.
				CategoryDataBind();
				downlistDataBind();
			}
		}


		#region 数据绑定

		public void CategoryDataBind()
		{
			IThn.WebModules.DataMaintenance.Business.DataMaintenance dataMaintenance = new IThn.WebModules.DataMaintenance.Business.DataMaintenance();
			dataMaintenance.Mai_Category="文件类型";
			Category.DataSource = dataMaintenance.SelectCategoryMainIndexs().Tables[0].DefaultView;
			Category.DataTextField="Mai_Content";
			Category.DataValueField="Mai_Content";
			Category.DataBind();
		}
		
		/// <summary>
		/// 电子下载列表绑定
		/// </summary>
		public void downlistDataBind()
		{
            IThn.WebModules.SmartMenu.Business.Download download = new IThn.WebModules.SmartMenu.Business.Download();
			 
			download.Dow_Category = Category.SelectedValue;

			downdg.DataSource = download.SelectDownloads().Tables[0].DefaultView;
			downdg.DataBind();
			ShowStatsPage();
		}


		public string GetEmpName(object empID)
		{
			AddressList addressList = new AddressList();
			DataRow dr = addressList.SelectName(int.Parse(empID.ToString()));
			return dr["EmpName"].ToString();
		}

		#endregion

		#region 数据分页

		private void PagerButtonClick(object sender, System.EventArgs e) 
		{
			// The CommandArgument of the clicked pager LinkButton picks the case.
			string arg = ((LinkButton)sender).CommandArgument;
			switch(arg) 
			{
				case "next":
					// Next and prev stay within 0 to PageCount-1, last jumps to PageCount-1, and
					// an argument matching no case is parsed as a zero-based page index.
					if(downdg.CurrentPageIndex < (downdg.PageCount - 1))
						downdg.CurrentPageIndex ++;
					break;
				case "prev":
					if(downdg.CurrentPageIndex > 0)
						downdg.CurrentPageIndex --;
					break;
				case "fist":

					downdg.CurrentPageIndex = 0;
					break;
				case "last":

					downdg.CurrentPageIndex = (downdg.PageCount - 1);
					break;
				default:
					downdg.CurrentPageIndex = Convert.ToInt32(arg);
					break;

			}

			// The page index is set before rebinding so the grid renders the chosen page.
			downlistDataBind();
		
		}
		
		public void ShowStatsPage() 
		{
			// CurrentPageIndex is zero-based, so one is added for display; index 0 of 3 pages
			// shows 第1页 and 共3页.
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (downdg.CurrentPageIndex + 1) + "页</font>]";
			lblPageCount.Text = "[<font color='blue'>共：" + downdg.PageCount + "页</font>]";

		}

		
		private void btnGo_Click(object sender, System.EventArgs e) 
		{
			
			if(txtGoPage.Text.Trim() != "") 
			{	
				// The typed number is one-based: 3 becomes index 2 and is applied only when 0 <=
				// index < PageCount, otherwise the page stays the same; non-numeric text makes
				// int.Parse throw.
				int PageIndex = int.Parse(txtGoPage.Text.Trim()) - 1;
				if(PageIndex >= 0 && PageIndex < downdg.PageCount) 
				{
					downdg.CurrentPageIndex = PageIndex; 
				}

			}

			downlistDataBind();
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
			this.Category.SelectedIndexChanged += new System.EventHandler(this.Category_SelectedIndexChanged);
			this.downdg.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.downdg_DeleteCommand);
			this.downdg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.downdg_ItemDataBound);
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Category_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// CurrentPageIndex is not reset here, so the newly chosen category's list is bound at
			// the same page index.
			downlistDataBind();
		}

		private void downdg_DeleteCommand(object source, DataGridCommandEventArgs e)
		{
			// Only EmpRightCode 4 may delete. The record id is read from the text of the row's
			// first cell, so that column must show the plain id.
			if(EmpRightCode == 4)
			{
				int dowId = Convert.ToInt32(e.Item.Cells[0].Text);		
				IThn.WebModules.SmartMenu.Business.Download download = new IThn.WebModules.SmartMenu.Business.Download(dowId);
  
				if( download.Delete())
				{
					// The log text uses Dow_Name, which the id constructor loaded before Delete
					// ran.
					WriteOptLog("删除"+download.Dow_Name+"信息");
					downlistDataBind();
				}
				else
				{
					JScript.Alert("删除失败！", -1);     
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！", -1);  
			} 
		}

		private void downdg_ItemDataBound(object sender, DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				// Each data row must contain a LinkButton with ID LinkButton1; choosing Cancel in
				// the confirm returns false and stops the delete postback.
				LinkButton lnkbtn = (LinkButton) e.Item.FindControl("LinkButton1"); 
				lnkbtn.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
			}
		}
	}
}
