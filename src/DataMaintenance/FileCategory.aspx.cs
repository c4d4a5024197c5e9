/*
 * Manages one of two fixed lookup lists in a paged, editable grid, chosen by the first request
 * parameter. The value "file" selects the download-center file types, and anything else selects
 * the meeting levels. The same switch appears in Page_Load, Create_Click and mainIndexdgDataBind,
 * so the three must stay in step, or new rows land in a list the grid does not show. Actions are
 * gated by EmpRightCode, and each handler adjusts grid state and then rebinds.
 */
namespace ralralix.Webs.DataMaintenance
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Xgcnet.WebModules;
	using IThn.WebModules.DataMaintenance.Business;

	/// <summary>
	///		FileCategory 的摘要说明。
	/// </summary>
	public class FileCategory : PageBase
	{

		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.Button Create;

		protected System.Web.UI.WebControls.Label category;
		protected System.Web.UI.WebControls.Label Title;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.DataGrid mainIndexdg;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("数据维护", true);
			// Request.Params lists query-string values first, so this is the first query-string
			// value when one is present. It is read on every request, postbacks included.
			string post=Request.Params[0].ToString();
			if(!Page.IsPostBack)
			{
				// The heading labels are set only on the first request and keep their text across
				// postbacks.
				switch(post)
				{
					case("file"):
						Title.Text="下载中心文件类型";
						category.Text="文件类型";
						break;
					default:
						Title.Text="会议管理会议级别";
						category.Text="会议级别";
						break;
				}
				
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
			this.Create.Click+=new System.EventHandler(this.Create_Click);
			this.mainIndexdg.PageIndexChanged+=new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.mainIndexdg_PageIndexChanged);
			this.mainIndexdg.CancelCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.mainIndexdg_CancelCommand);
			this.mainIndexdg.EditCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.mainIndexdg_EditCommand);
			this.mainIndexdg.UpdateCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.mainIndexdg_UpdateCommand);
			this.mainIndexdg.DeleteCommand+=new System.Web.UI.WebControls.DataGridCommandEventHandler(this.mainIndexdg_DeleteCommand);
			this.mainIndexdg.ItemDataBound+=new System.Web.UI.WebControls.DataGridItemEventHandler(this.mainIndexdg_ItemDataBound);
			this.btnGo.Click+=new System.EventHandler(this.btnGo_Click);
			this.btnLast.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click+=new System.EventHandler(this.PagerButtonClick);
			this.btnFirst.Click+=new System.EventHandler(this.PagerButtonClick);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 其余事件
		private void Create_Click(object sender, System.EventArgs e)
		{
			// Adding needs level 2 or more, editing needs 3 or more and deleting needs exactly 4.
			if(EmpRightCode>=2)
			{
				if(Content.Text.Trim()!="")
				{
					DataMaintenance M_main=new DataMaintenance();
					// The category is taken from the request again rather than from the labels,
					// which matches the filter used by mainIndexdgDataBind.
					string post=Request.Params[0].ToString();
					switch(post)
					{
						case("file"):
							M_main.Mai_Category="文件类型";
							break;
						default:
							M_main.Mai_Category="会议级别";
							break;
					}
					M_main.Mai_Content=Content.Text.Trim();
					// A result of -1 means the insert failed; otherwise the grid is rebound to
					// show the new entry.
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
		
		private void mainIndexdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			mainIndexdg.CurrentPageIndex = e.NewPageIndex;
			mainIndexdgDataBind();
		}

		private void mainIndexdg_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode==4)
			{
				int Id=Convert.ToInt32(e.Item.Cells[0].Text);
				DataMaintenance M_main=new DataMaintenance(Id);
				M_main.Delete();
				// When the deleted row was alone on a page after the first, the index steps back
				// one page. For example, with 4 pages on index 3, the rebind leaves 3 pages and
				// index 2.
				if(mainIndexdg.Items.Count==1 && mainIndexdg.CurrentPageIndex>0)
					mainIndexdg.CurrentPageIndex--;
				mainIndexdgDataBind();
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void mainIndexdg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType == ListItemType.Item ||
				e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// Header, footer and pager rows are skipped because only data rows carry
				// LinkButton1; cancelling the confirm returns false and stops the postback.
				LinkButton lk = (LinkButton)e.Item.FindControl("LinkButton1");
				//注册删除方法
				lk.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
			}
		}

		private void mainIndexdg_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode>=3)
			{
				int nEditIndex = e.Item.ItemIndex;
				// Putting the clicked row into edit mode renders its editable cells as text boxes
				// on the rebind.
				mainIndexdg.EditItemIndex = nEditIndex;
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

		private void mainIndexdg_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode>=3)
			{
				// Cell 0 holds the id as text, and the first control in cell 2 is the edit text
				// box.
				int mainId=int.Parse(e.Item.Cells[0].Text);
				string mainContent=((TextBox)e.Item.Cells[2].Controls[0]).Text.Trim();
				if(mainContent!="")
				{
					DataMaintenance M_main=new DataMaintenance(mainId);
					M_main.Mai_Content=mainContent;
					M_main.Update();
					
					// Leaving edit mode before rebinding shows the saved value in display form.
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
			// Rebinding derives the category from the request each time, so paging and edits stay
			// within the same list.
			string post=Request.Params[0].ToString();
			DataMaintenance M_Main=new DataMaintenance();
			switch(post)
			{
				case("file"):
					M_Main.Mai_Category="文件类型";
					break;
				default:
					M_Main.Mai_Category="会议级别";
					break;
			}
			mainIndexdg.DataSource=M_Main.SelectCategoryMainIndexs().Tables[0].DefaultView;
			mainIndexdg.DataBind();

			// Must follow DataBind, which recalculates PageCount.
			ShowStatsPage();
		}
		
		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			// Next and prev clamp at the ends, and last uses PageCount - 1. Any other argument
			// must be a numeric zero-based index for Convert.ToInt32.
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
			// Shows the zero-based index plus one, so index 2 reads as page 3.
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (mainIndexdg.CurrentPageIndex + 1) + "页</font>]";   
			lblPageCount.Text = "[<font color='blue'>共：" + mainIndexdg.PageCount + "页</font>]";   
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if(txtGoPage.Text.Trim()!="")
			{
				// Input is one-based: "1" becomes index 0. Out-of-range numbers or no number leave
				// the current page unchanged.
				int _goPageIndex=int.TryParse(txtGoPage.Text.Trim(),out _goPageIndex)?_goPageIndex-1:-1;
				if((_goPageIndex>=0)&&(_goPageIndex<mainIndexdg.PageCount))
					mainIndexdg.CurrentPageIndex=_goPageIndex;
			}
			mainIndexdgDataBind();

		}
		#endregion
	}
}
