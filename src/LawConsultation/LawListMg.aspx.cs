/*
 * Lists laws in a paged grid filtered by the category chosen in a drop-down, and lets users with
 * right code 4 delete them. The drop-down is filled once on the first request. Every rebind reads
 * its selected value as the filter, so the grid always follows the current category. Paging
 * through the grid pager, the links or a typed number sets CurrentPageIndex and then calls
 * dgDataBind, which requeries and refreshes the page labels.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IThn.WebModules.Law.Business;
using Xgcnet.WebModules;

namespace ralralix.Webs.LawConsultation
{
	/// <summary>
	/// LawListMg 的摘要说明。
	/// </summary>
	public class LawListMg : ralralix.PageBase
	{
		protected System.Web.UI.WebControls.DataGrid Lawdg;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.DropDownList Law_Category;
		protected System.Web.UI.WebControls.Button btnGo;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("法律顾问",true);//检查用户合法性
			if(!Page.IsPostBack)
			{
				IThn.WebModules.Law.Business.LawConsultation law = new IThn.WebModules.Law.Business.LawConsultation();
				//需要按条件检索
				Law_Category.DataSource = law.SelectCategories();
				Law_Category.DataTextField = "Cat_Name";
				Law_Category.DataValueField = "Cat_Name";

				Law_Category.DataBind();

				// The categories are bound first, so SelectedValue already holds the first
				// category when the grid is filtered.
				dgDataBind();
			}
		}

		public void dgDataBind()
		{
			IThn.WebModules.Law.Business.LawConsultation law = new IThn.WebModules.Law.Business.LawConsultation();
			

			// The filter must be set on the business object before SelectCategLaws runs.
			law.Law_Category = Law_Category.SelectedValue;//需要按条件检索


			Lawdg.DataSource = law.SelectCategLaws().Tables[0].DefaultView;
			Lawdg.DataBind();

			this.ShowStatsPage();
		}

		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			string arg = ((LinkButton) sender).CommandArgument;
			// The CommandArgument picks the move; "fist" goes to index 0, and any unmatched text
			// is read as a zero-based index.
			switch (arg)
			{
				case "next" : 
					if (Lawdg.CurrentPageIndex < (Lawdg.PageCount - 1)) 
						Lawdg.CurrentPageIndex++; 
					break;
				case "prev" : 
					if (Lawdg.CurrentPageIndex > 0) 
						Lawdg.CurrentPageIndex--; 
					break;
				case "fist" : Lawdg.CurrentPageIndex = 0; break;
				case "last" : Lawdg.CurrentPageIndex = Lawdg.PageCount - 1; break;
				default : Lawdg.CurrentPageIndex = Convert.ToInt32(arg); break;
			}
			dgDataBind();
		}

		public void ShowStatsPage()
		{
			// Index 0 is shown as page 1.
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (Lawdg.CurrentPageIndex + 1) + "页</font>]";
			lblPageCount.Text = "[<font color='blue'>共：" + Lawdg.PageCount + "页</font>]";
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if (txtGoPage.Text.Trim() != "") 
			{
				// Typed pages are one-based, so 3 selects index 2; an entry outside 1 to
				// PageCount, or one with no number, is ignored.
				int goPage = int.TryParse(txtGoPage.Text.Trim(), out goPage) ? goPage - 1 : -1;
				if (goPage >= 0 && goPage < Lawdg.PageCount) 
					Lawdg.CurrentPageIndex = goPage;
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
			this.Law_Category.SelectedIndexChanged += new System.EventHandler(this.Law_Category_SelectedIndexChanged);
			this.Lawdg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Lawdg_PageIndexChanged);
			this.Lawdg.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Lawdg_DeleteCommand);
			this.Lawdg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Lawdg_ItemDataBound);
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Law_Category_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// A new filter starts again at the first page.
			this.Lawdg.CurrentPageIndex = 0;
			this.dgDataBind();
		}

		private void Lawdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// Only the index is stored here, and dgDataBind shows the new page.
			this.Lawdg.CurrentPageIndex = e.NewPageIndex;
			this.dgDataBind();
		}

		private void Lawdg_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode == 4)
			{
				// Cell 0 holds the law ID, so that column must stay first.
				int law_ID = Convert.ToInt32(e.Item.Cells[0].Text);

				IThn.WebModules.Law.Business.LawConsultation law = new IThn.WebModules.Law.Business.LawConsultation(law_ID);
				law.Delete();

				// The title logged comes from the record loaded before deletion.
				this.WriteOptLog("删除法律法规" + law.Law_Title + "信息");

				// Removing the last row of a later page steps back one page: index 3 becomes 2.
				if (Lawdg.Items.Count == 1 && Lawdg.CurrentPageIndex > 0)
					Lawdg.CurrentPageIndex--;
				this.dgDataBind();
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void Lawdg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows have the delete link that gets the confirm prompt.
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				LinkButton lkbtn = (LinkButton) e.Item.FindControl("LinkButton1");
				// A false return from confirm cancels the postback, so no delete happens.
				lkbtn.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
			}
		}
	}
}
