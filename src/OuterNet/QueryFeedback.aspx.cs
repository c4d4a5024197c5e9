/*
 * Lists all feedback records in a paged DataGrid and lets users page through them or delete one.
 * Each bind calls SelectFeedbacks again and refreshes the page labels. The first, prev, next and
 * last buttons share PagerButtonClick, which chooses a page from the button's CommandArgument,
 * while btnGo jumps to a typed page number. Delete buttons get a browser confirm prompt when rows
 * are bound, and deletion requires an EmpRightCode of 4.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.BLL;
using ralralix.DA;
using AspWebControl;
using IThn.WebModules.OuterNet.Business;

using Xgcnet.WebModules;

namespace ralralix.Webs.OuterNet
{
	/// <summary>
	/// QueryFeedback 的摘要说明。
	/// </summary>
	public class QueryFeedback : PageBase
	{
		protected System.Web.UI.WebControls.DataGrid Infodg;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Button btnGo;

		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("外网管理",true);

			if(!this.Page.IsPostBack)
			{
				InfodgDataBind();
			}
		}

		public void InfodgDataBind()
		{
			SugstFeedback feedBack=new SugstFeedback();

			Infodg.DataSource=feedBack.SelectFeedbacks().Tables[0].DefaultView;

			Infodg.DataBind();

			// Runs after DataBind so that PageCount reflects the freshly bound data.
			ShowStatsPage();
		}

		private void PagerButtonClick(object sender, EventArgs e)
		{
			String arg=((LinkButton)sender).CommandArgument;

			switch(arg)
			{
				case "next": 
					// Next and prev stop at the ends instead of wrapping around.
					if(Infodg.CurrentPageIndex < (Infodg.PageCount - 1))
						Infodg.CurrentPageIndex++;
					break;

				case "prev": 
					if(Infodg.CurrentPageIndex > 0)
						Infodg.CurrentPageIndex--;
					break;

				case "fist": 
					Infodg.CurrentPageIndex=0;
					break;

				case "last": 
					Infodg.CurrentPageIndex=Infodg.PageCount - 1;
					break;

				// Any other argument is taken as a zero-based page index; Convert.ToInt32 throws
				// if it is not numeric.
				default: 
					Infodg.CurrentPageIndex = Convert.ToInt32(arg);
					break;				  
			}

			InfodgDataBind();
		}

		public void ShowStatsPage() 
		{
			// The displayed page number is one-based: CurrentPageIndex 0 shows page 1.
			lblCurrentIndex.Text="[<font color='blue'>当前为第："+(Infodg.CurrentPageIndex+1)+"页</font>]";
			
			lblPageCount.Text="[<font color='blue'>共："+Infodg.PageCount+"页</font>]";
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if(txtGoPage.Text.Trim()!="")
			{
				// The typed number is one-based, so "3" becomes index 2. Text that does not parse
				// gives -1, which the range check rejects, leaving the current page in place.
				int newPageIndex=int.TryParse(txtGoPage.Text.Trim(),out newPageIndex)?newPageIndex-1:-1;

				if(newPageIndex>=0 && newPageIndex<Infodg.PageCount)
				{
					Infodg.CurrentPageIndex=newPageIndex;
				}
			}		    
			InfodgDataBind();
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
			this.Infodg.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Infodg_DeleteCommand);
			this.Infodg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Infodg_ItemDataBound);
			this.btnFirst.Click+=new System.EventHandler(PagerButtonClick);
			this.btnPrev.Click+=new System.EventHandler(PagerButtonClick);
			this.btnNext.Click+=new System.EventHandler(PagerButtonClick);
			this.btnLast.Click+=new System.EventHandler(PagerButtonClick);
			this.btnGo.Click+=new System.EventHandler(btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Infodg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			if(e.Item.ItemType==ListItemType.Item || e.Item.ItemType==ListItemType.AlternatingItem)		
			{
				// Finds the row's delete button by the template ID LinkButton1 and attaches a
				// confirm, so choosing cancel stops the postback.
				LinkButton DelButton=(LinkButton)e.Item.FindControl("LinkButton1");

				DelButton.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
			}
		}

		private void Infodg_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(this.EmpRightCode==4)
			{
				// The record ID is read from the first cell of the clicked row, so that column
				// must hold the ID as plain text.
				int FeeID=Convert.ToInt32(e.Item.Cells[0].Text);

				// The record is loaded before deletion so that its title is still available for
				// the log entry.
				SugstFeedback feedBack=new SugstFeedback(FeeID);

				if(feedBack.Delete())
				{
					WriteOptLog("删除反馈"+feedBack.Fee_Title+"信息");

					// If the deleted row was the only one on a later page, the grid steps back one
					// page so it does not bind to a page that no longer exists. At 10 rows per
					// page with 21 rows, deleting the lone row on page 3 returns to page 2.
					if(Infodg.Items.Count==1 && Infodg.CurrentPageIndex>0)
						Infodg.CurrentPageIndex--;
					InfodgDataBind();
				}
				else
				{
					JScript.Alert("删除失败！",-1);
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}
	}
}
