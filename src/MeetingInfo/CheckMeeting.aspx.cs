/*
 * Shows the signed-in employee a paged grid of records selected by that employee's ID together
 * with the kind "会议". Navigation uses first, prev, next and last links plus a typed page number.
 * Each paging action sets CurrentPageIndex and then calls dgDataBind, which requeries the data,
 * rebinds the grid and updates the page labels.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IThn.WebModules.Archives.Business;

namespace ralralix.Webs.MeetingInfo
{
	/// <summary>
	/// CheckMeeting 的摘要说明。
	/// </summary>
	public class CheckMeeting : ralralix.PageBase
	{
		protected System.Web.UI.WebControls.DataGrid meetingsInfodg;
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
			PageBegin("会议管理",true);//检查用户合法性

			// The grid is filled only on the first request, and paging handlers rebind on
			// postbacks.
			if(!Page.IsPostBack)
			{
				dgDataBind();
			}
		}

		public void dgDataBind()
		{
            SendArchivsMs sam = new SendArchivsMs();
			// Empid must be integer text for int.Parse to succeed, and the records come from the
			// first table of the result.
			meetingsInfodg.DataSource = sam.SelectSendArchives(int.Parse(this.Empid),"会议").Tables[0].DefaultView;
			meetingsInfodg.DataBind();

			this.ShowStatsPage();
		}

		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			// The CommandArgument of the clicked link picks the move, and all four links share
			// this handler.
			string arg = ((LinkButton) sender).CommandArgument;
			switch (arg)
			{
				case "next" : 
					// Next stops at the last page: with PageCount 3, index 2 stays.
					if (meetingsInfodg.CurrentPageIndex < (meetingsInfodg.PageCount - 1)) 
						meetingsInfodg.CurrentPageIndex++; 
					break;
				case "prev" : 
					if (meetingsInfodg.CurrentPageIndex > 0) 
						meetingsInfodg.CurrentPageIndex--; 
					break;
				// Only the exact argument "fist" reaches the first page; any other text falls
				// through to the default case.
				case "fist" : meetingsInfodg.CurrentPageIndex = 0; break;
				case "last" : meetingsInfodg.CurrentPageIndex = meetingsInfodg.PageCount - 1; break;
				// The default case reads the argument as a zero-based index, so "0" is the first
				// page.
				default : meetingsInfodg.CurrentPageIndex = Convert.ToInt32(arg); break;
			}
			dgDataBind();
		}

		public void ShowStatsPage()
		{
			// Index 0 is shown as page 1.
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (meetingsInfodg.CurrentPageIndex + 1) + "页</font>]";
			lblPageCount.Text = "[<font color='blue'>共：" + meetingsInfodg.PageCount + "页</font>]";
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if (txtGoPage.Text.Trim() != "") 
			{
				// Typed pages are one-based: an entry of 1 goes to index 0, and out-of-range
				// entries or no number leave the page as it is.
				int goPage = int.TryParse(txtGoPage.Text.Trim(), out goPage) ? goPage - 1 : -1;
				if (goPage >= 0 && goPage < meetingsInfodg.PageCount) 
					meetingsInfodg.CurrentPageIndex = goPage;
			}
			dgDataBind();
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
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
