/*
 * Lets a user post a suggestion and lists the stored suggestions in a paged DataGrid with custom
 * pager links, a go-to-page box and a delete link on each row. Suggestions are FormInfo records
 * with For_Category "建议". Create_Click writes one, and SuggestsdgDataBind reads back every record
 * of that category and then refreshes the page labels. Each handler adjusts CurrentPageIndex first
 * and then calls SuggestsdgDataBind, so the grid and the labels show the same page.
 */
namespace ralralix.Webs.SmartMenu
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Xgcnet.WebModules;
	using Business = IThn.WebModules.SmartMenu.Business;

	/// <summary>
	///		CreateSuggest 的摘要说明。
	/// </summary>
	public class CreateSuggest:PageBase
	{
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.DataGrid Suggestsdg;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.Button Create;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("合理化建议",false);
			if(!this.Page.IsPostBack)
			{
				SuggestsdgDataBind();	
			}
		}

		void PagerButtonClick(object sender, System.EventArgs e)
		{
			// next and prev stay within 0..PageCount-1. Any argument that matches no case is
			// converted to an int and used as the zero-based page index.
			string strArg= ((LinkButton)sender).CommandArgument;
			switch( strArg )
			{
				case"next":
					if(Suggestsdg.CurrentPageIndex < (Suggestsdg.PageCount - 1) )
						Suggestsdg.CurrentPageIndex += 1;
					break;

				case"prev":
					if(Suggestsdg.CurrentPageIndex > 0)
						Suggestsdg.CurrentPageIndex -= 1;
					break;

				case"fist":
					Suggestsdg.CurrentPageIndex = 0;
					break;

				case"last":
					Suggestsdg.CurrentPageIndex = Suggestsdg.PageCount - 1;
					break;
				default:
					Suggestsdg.CurrentPageIndex = Convert.ToInt32(strArg);
					break;
			}
			SuggestsdgDataBind();
		}
		public void ShowStatsPage()
		{
			// The index is zero-based, so index 0 is shown as page 1.
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (Suggestsdg.CurrentPageIndex + 1) +"页</font>]";
			lblPageCount.Text= "[<font color='blue'>共：" + Suggestsdg.PageCount +"页</font>]";
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if(this.txtGoPage.Text.Trim() !="")
			{
				// Input is one-based, so "1" becomes index 0. Text that does not parse becomes -1
				// and fails the range check, which leaves the page as it was.
				int page = int.TryParse(this.txtGoPage.Text.Trim(), out page) ? page-1 : -1;
				if(page>=0 && page<this.Suggestsdg.PageCount)
				{
					this.Suggestsdg.CurrentPageIndex = page ;
				}
				
			}
			SuggestsdgDataBind();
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
			this.Create.Click += new System.EventHandler(this.Create_Click);
			this.Suggestsdg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Suggestsdg_PageIndexChanged);
			this.Suggestsdg.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Suggestsdg_DeleteCommand);
			this.Suggestsdg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Suggestsdg_ItemDataBound);
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion


		private void Create_Click(object sender, System.EventArgs e)
		{
			// The title is checked before the content, so when both are empty only the title alert
			// appears.
			if(Title.Text.Trim() !="")
			{
				if(Content.Text.Trim() !="")
				{
					Business.FormInfo form = new Business.FormInfo();
					form.For_Title = Title.Text.Trim();
					form.For_Content = Content.Text.Trim();
					form.For_Category = "建议";
					// The author id is obtained by parsing the base page's Empid string.
					form.For_UserID = int.Parse(Empid);
					form.For_Date =System.DateTime.Now; 
					int result = form.Create();
					// A result of -1 counts as failure. Any other value counts as success, and the
					// list is rebound to include the new entry.
					if(result!= -1)
					{
						
						SuggestsdgDataBind();
					}
					else
					{
						JScript.Alert("添加失败！", -1);
					}
				}
				else
				{
					JScript.Alert("建议内容不能空！", -1);
				}
			}
			else
			{
				JScript.Alert("建议主题不能空！", -1);
			}
		}
		/// <summary>
		/// 代码编辑器修改
		/// </summary>
		public void SuggestsdgDataBind()
		{
			//根据建议要求查询意见表对应的记录
			Business.FormInfo forum = new Business.FormInfo();
			
			// This filter matches the category that Create_Click writes, so new suggestions appear
			// in this list.
			forum.For_Category = "建议";
			Suggestsdg.DataSource = forum.SelectForumInfos().Tables[0].DefaultView;
			Suggestsdg.DataBind();
			ShowStatsPage();
		}

		private void Suggestsdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Suggestsdg.CurrentPageIndex = e.NewPageIndex;
			SuggestsdgDataBind();
		}

		private void Suggestsdg_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Deletion runs only when EmpRightCode is 4. Otherwise an alert is shown.
			if(EmpRightCode == 4)
			{
				//建议信息记录
				int id = Convert.ToInt32(e.Item.Cells[0].Text);
				Business.FormInfo forum = new Business.FormInfo(id);
				forum.Delete();//系统信息和建议用户信息都不能再显示
				//写操作日志……
				WriteOptLog("删除意见"+forum.For_Title+"信息");
				// If the deleted row was the only one on a page after the first, step back one
				// page. For example, page index 2 becomes index 1.
				if(Suggestsdg.Items.Count == 1 && Suggestsdg.CurrentPageIndex > 0)
					Suggestsdg.CurrentPageIndex--;
				SuggestsdgDataBind();
				
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！", -1);
			}
		}

		private void Suggestsdg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//需要触发的脚本
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// The item template must contain a LinkButton with ID "LinkButton1". Its click
				// asks for confirmation, and answering no stops the postback.
				LinkButton btn =((LinkButton)e.Item.FindControl("LinkButton1"));
				btn.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
			}
		}
	}
}
