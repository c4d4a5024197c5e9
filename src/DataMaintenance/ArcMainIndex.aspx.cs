/*
 * Lists the entries of the category picked in a drop-down in a paged, editable grid, and lets
 * users add, edit and delete them, with each action gated by the EmpRightCode level from PageBase.
 * Every handler first changes grid state (page index or edit row) and then calls
 * mainIndexdgDataBind. That method reloads the rows for the current category and refreshes the
 * page labels. The grid keeps its state across postbacks, so Page_Load binds only on the first
 * request.
 */
namespace ralralix.Webs.DataMaintenance
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Xgcnet.WebModules;
	using IThn.WebModules.DataMaintenance.Business;

	/// <summary>
	///		ArcMainIndex 的摘要说明。
	/// </summary>
	public class ArcMainIndex : PageBase
	{
		protected System.Web.UI.WebControls.DropDownList Category;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.DataGrid mainIndexdg;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Button Create;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("数据维护", true);
			// Postbacks skip this because each event handler rebinds after it changes the grid
			// state.
			if(!Page.IsPostBack)
			{
				mainIndexdgDataBind();
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    

			this.Category.SelectedIndexChanged+=new System.EventHandler(this.Category_SelectedIndexChanged);
			this.Create.Click+=new System.EventHandler(this.Create_Click);
			this.mainIndexdg.PageIndexChanged+=new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.mainIndexdg_PageIndexChanged);
			this.mainIndexdg.CancelCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.mainIndexdg_CancelCommand);
			this.mainIndexdg.EditCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.mainIndexdg_EditCommand);
			this.mainIndexdg.UpdateCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.mainIndexdg_UpdateCommand);
			this.mainIndexdg.DeleteCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.mainIndexdg_DeleteCommand);
			this.mainIndexdg.ItemDataBound+=new System.Web.UI.WebControls.DataGridItemEventHandler(this.mainIndexdg_ItemDataBound);
			this.btnFirst.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click+=new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		#region 其他事件
		private void Create_Click(object sender, System.EventArgs e)
		{
			// Adding needs level 2 or more; editing needs 3 or more and deleting needs exactly 4.
			if(EmpRightCode>=2)
			{
				if(Content.Text.Trim()!="")
				{
					DataMaintenance M_main=new DataMaintenance();
					M_main.Mai_Category=Category.SelectedValue;
					M_main.Mai_Content=Content.Text.Trim();
					// Create signals failure with -1; on success the grid is rebound so the new
					// row shows.
					int rs=M_main.Create();
					if(rs!=-1)
					{
						mainIndexdgDataBind();
					}
					else
					{
						JScript.Alert("添加失败！",-1);
					}
				}
				else
				{
					JScript.Alert("相关内容不能为空！",-1);
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void Category_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The new category may have fewer pages than the old one, so paging restarts at the
			// first page.
			mainIndexdg.CurrentPageIndex=0;
			mainIndexdgDataBind();
		}



		private void mainIndexdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			mainIndexdg.CurrentPageIndex = e.NewPageIndex;
			mainIndexdgDataBind();
		}

		private void mainIndexdg_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode>=3)
			{
				int nEditIndex = e.Item.ItemIndex;
				mainIndexdg.EditItemIndex = nEditIndex;
				mainIndexdgDataBind();
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

	
		private void mainIndexdg_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode==4)
			{
				// Column 0 carries the record id as cell text.
				int Id=Convert.ToInt32(e.Item.Cells[0].Text);
				DataMaintenance M_main=new DataMaintenance(Id);
				M_main.Delete();
				// Removing the only row of a later page would leave the index past the last page.
				// For example, on index 2 of 3 pages with one row, the index moves to 1.
				if(mainIndexdg.Items.Count==1 && mainIndexdg.CurrentPageIndex>0)
					mainIndexdg.CurrentPageIndex--;
				mainIndexdgDataBind();
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void mainIndexdg_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			mainIndexdg.EditItemIndex = -1;
			mainIndexdgDataBind();
		}

		private void mainIndexdg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item ||
				e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Only data rows hold the LinkButton1 control; if the confirm is cancelled, the
				// returned false stops the postback.
				LinkButton lk = (LinkButton)e.Item.FindControl("LinkButton1");
				//注册删除方法
				lk.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
			}
		}

		private void mainIndexdg_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode>=3)
			{
				int mainId=int.Parse(e.Item.Cells[0].Text);
				// In edit mode, the first control in column 2 is the text box holding the edited
				// value.
				string mainContent=((TextBox)e.Item.Cells[2].Controls[0]).Text.Trim();
				if(mainContent!="")
				{
					DataMaintenance M_main=new DataMaintenance(mainId);
					M_main.Mai_Content=mainContent;
					M_main.Update();
					
					// Clearing the edit index returns the row to display mode before the rebind.
					mainIndexdg.EditItemIndex = -1;
					mainIndexdgDataBind();
				}
				else
				{
					JScript.Alert("相关内容不能为空！",-1);
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}
		#endregion
		#region 方法
		public void mainIndexdgDataBind()
		{
			DataMaintenance M_Main=new DataMaintenance();
			M_Main.Mai_Category=Category.SelectedValue;
			// Only the first table of the returned data set is shown.
			mainIndexdg.DataSource=M_Main.SelectCategoryMainIndexs().Tables[0].DefaultView;
			mainIndexdg.DataBind();

			// Runs after DataBind because PageCount is recalculated from the bound rows.
			ShowStatsPage();
		}

		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			// The CommandArgument picks the move, and next and prev stop at the ends: with 5 pages
			// and index 4, next leaves the index at 4. Any other argument is read as a zero-based
			// index.
			string arg = ((LinkButton)sender).CommandArgument;
			switch(arg) 
			{ 
				case ("next"): 
					if(mainIndexdg.CurrentPageIndex < (mainIndexdg.PageCount - 1))
						mainIndexdg.CurrentPageIndex += 1;
						break; 
				case ("prev"): 
					if(mainIndexdg.CurrentPageIndex > 0)
						mainIndexdg.CurrentPageIndex -= 1;
						break;
				case ("fist"): 
					mainIndexdg.CurrentPageIndex = 0;
					break;
				case ("last"): 
					mainIndexdg.CurrentPageIndex = (mainIndexdg.PageCount - 1);
					break;
				default: 
					mainIndexdg.CurrentPageIndex = Convert.ToInt32(arg);
						break;
			} 
			mainIndexdgDataBind();
		}
			
		public void ShowStatsPage()  
		{ 
			// CurrentPageIndex is zero-based, so index 0 shows as page 1.
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (mainIndexdg.CurrentPageIndex + 1) + "页</font>]";   
			lblPageCount.Text = "[<font color='blue'>共：" + mainIndexdg.PageCount + "页</font>]";   
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if(txtGoPage.Text.Trim()!="")
			{
				// The user types a one-based page number, so "3" becomes index 2. An index outside
				// 0 to PageCount-1, or no number, is ignored and the current page is shown again.
				int _goPageIndex=int.TryParse(txtGoPage.Text.Trim(),out _goPageIndex)?_goPageIndex-1:-1;
				if((_goPageIndex>=0)&&(_goPageIndex<mainIndexdg.PageCount))
					mainIndexdg.CurrentPageIndex=_goPageIndex;
			}
			mainIndexdgDataBind();

		}
		#endregion
	}
}
