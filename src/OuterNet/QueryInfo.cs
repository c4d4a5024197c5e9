/*
 * Lists outer-site info records of one sub-category in a paged DataGrid, with a two-level category
 * picker, custom pager links, a go-to-page box and a delete link on each row. The big-category
 * drop-down refills the sub-category list through droplistDataBind. Every path ends in
 * InfodgDataBind with the sub-category's selected value, which queries, binds and then refreshes
 * the page labels through ShowStatsPage. Handlers set CurrentPageIndex before rebinding so the
 * grid shows that page. On first load the sub-list is filled for "首页" and its first entry is
 * bound.
 */
namespace ralralix.Webs.OuterNet
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Xgcnet.WebModules;
	using Business = IThn.WebModules.OuterNet.Business;

	/// <summary>
	///		QueryInfo 的摘要说明。
	/// </summary>
	public class QueryInfo:PageBase
	{
		protected System.Web.UI.WebControls.DropDownList bigCategory;
		protected System.Web.UI.WebControls.DropDownList subCategory;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.DataGrid Infodg;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("外网管理",true);
			if(!this.Page.IsPostBack)
			{
				// "最新报道", which the next line binds, is the first item this case adds, so the grid
				// and the selected sub-category agree.
				droplistDataBind("首页");
				InfodgDataBind("最新报道");
		
			}
		}
		public void InfodgDataBind(string subCategory)
		{
			Business.Info info = new Business.Info();
			info.Out_Category = subCategory;//根据类别查询 下拉列表传过来
			// Only the first table of the returned DataSet is shown, through its default view.
			Infodg.DataSource=info.SelectCategoryOuterNetInfos().Tables[0].DefaultView;
			Infodg.DataBind();
			// The labels are set after DataBind so that PageCount reflects the newly bound data.
			ShowStatsPage();
		}
		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			string strArg= ((LinkButton)sender).CommandArgument;
			// next and prev stay within 0..PageCount-1, so on index 4 of 5 pages "next" leaves the
			// index at 4. Any argument that matches no case is converted to an int and used as the
			// zero-based page index.
			switch( strArg )
			{
				case"next":
					if(Infodg.CurrentPageIndex < (Infodg.PageCount - 1) )
						Infodg.CurrentPageIndex += 1;
					break;

				case"prev":
					if(Infodg.CurrentPageIndex > 0)
						Infodg.CurrentPageIndex -= 1;
					break;

				case"fist":
					Infodg.CurrentPageIndex = 0;
					break;

				case"last":
					Infodg.CurrentPageIndex = Infodg.PageCount - 1;
					break;
				default:
					Infodg.CurrentPageIndex = Convert.ToInt32(strArg);
					break;

			}
			InfodgDataBind(subCategory.SelectedValue);
		}
		public void ShowStatsPage()
		{
			// CurrentPageIndex is zero-based, so 1 is added: index 0 shows as page 1.
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (Infodg.CurrentPageIndex + 1) +"页</font>]";
			lblPageCount.Text= "[<font color='blue'>共：" + Infodg.PageCount +"页</font>]";
		}
		public void droplistDataBind(string category)//根据大类，得到对应的子类
		{
			// Each case clears the list before adding, so repeated calls do not pile up items. A
			// category that matches no case, including an empty one, gets the default set. Items
			// added as plain text have a value equal to their text, so SelectedValue is the
			// category text that InfodgDataBind queries.
			switch(category)
			{
				case "首页":
					subCategory.Items.Clear();
					subCategory.Items.Add("最新报道");
					subCategory.Items.Add("无线电管理");
					subCategory.Items.Add("信息化推进");
					subCategory.Items.Add("信息知识");
					break;
				case "信息简报":
					subCategory.Items.Clear();
					subCategory.Items.Add("信息简报");
					break;
				case "对外合作":
					subCategory.Items.Clear();
					subCategory.Items.Add("对外合作");
					break;
				case "行业管理":
					subCategory.Items.Clear();
					subCategory.Items.Add("行业管理");
					break;
				case "服务大厅":
					subCategory.Items.Clear();
					subCategory.Items.Add("服务大厅");
					break;
				case "政策法规":
					subCategory.Items.Clear();
					subCategory.Items.Add("政策法规");
					break;
				case "新闻中心":
					subCategory.Items.Clear();
					subCategory.Items.Add("综合新闻");
					break;
				case "机构设置":
					subCategory.Items.Clear();
					subCategory.Items.Add("机构设置");
					break;
				case "党教育活动":
					subCategory.Items.Clear();
					
					subCategory.Items.Add("教育活动");
					subCategory.Items.Add("教育文件");
					subCategory.Items.Add("学习篇目");
					subCategory.Items.Add("心得体会");
					subCategory.Items.Add("高层动态");
					subCategory.Items.Add("各地新闻");
					subCategory.Items.Add("反腐倡廉");
					break;
				case "资质认证":
					subCategory.Items.Clear();
					subCategory.Items.Add("申报程序");
					subCategory.Items.Add("认证法规");
					subCategory.Items.Add("项目经理");
					subCategory.Items.Add("项目监理");
					subCategory.Items.Add("获证企业");
					subCategory.Items.Add("表格下载");
					
					break;
				case "双软认证":
					subCategory.Items.Clear();
					subCategory.Items.Add("企业认定");
					subCategory.Items.Add("产品认定");
					subCategory.Items.Add("软件企业年审");
					break;
				case "办事指南":
					subCategory.Items.Clear();
					subCategory.Items.Add("办事指南");
					break;

				default:
					subCategory.Items.Clear();
					subCategory.Items.Add("领导组成");
					subCategory.Items.Add("直属机构");
					subCategory.Items.Add("各市机构");
					subCategory.Items.Add("网站地图");
					break;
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
			this.bigCategory.SelectedIndexChanged += new System.EventHandler(this.bigCategory_SelectedIndexChanged);
			this.subCategory.SelectedIndexChanged += new System.EventHandler(this.subCategory_SelectedIndexChanged);
			this.Infodg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.Infodg_PageIndexChanged);
			this.Infodg.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.Infodg_DeleteCommand);
			this.Infodg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Infodg_ItemDataBound);
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		/// <summary>
		/// 代码编辑器修改
		/// </summary>
		private void subCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			Infodg.CurrentPageIndex = 0;
			InfodgDataBind(subCategory.SelectedValue);
		}

		private void bigCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//根据大类来确定子类，再来显示datagrid
			string strCategory = bigCategory.SelectedValue;
			// The sub-list is rebuilt before the bind, so the value read below comes from the new
			// items, where the first item counts as selected.
			droplistDataBind(strCategory);
			Infodg.CurrentPageIndex = 0;
			InfodgDataBind(subCategory.SelectedValue);
		}

		private void Infodg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			Infodg.CurrentPageIndex = e.NewPageIndex;
			InfodgDataBind(subCategory.SelectedValue);
		}

		private void Infodg_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Deletion runs only when EmpRightCode is 4. Otherwise an alert is shown and the grid
			// is not rebound.
			if(EmpRightCode == 4)
			{
				// The record id is read from the text of the row's first cell, so that column must
				// hold the id.
				int id = Convert.ToInt32(e.Item.Cells[0].Text);
				Business.Info info = new Business.Info(id);
				if(info.DeleteOuterNetInfo())
				{
					WriteOptLog("删除"+info.Out_Title+"信息");
					// If the deleted row was the only one on a page after the first, step back one
					// page. For example, removing the last row on page index 3 leaves the grid on
					// index 2.
					if(Infodg.Items.Count == 1 && Infodg.CurrentPageIndex > 0)
						Infodg.CurrentPageIndex--;
					InfodgDataBind(subCategory.SelectedValue);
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

		private void Infodg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			//需要触发的脚本
			if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// The item template must contain a LinkButton with ID "LinkButton1". Clicking it
				// first asks for browser confirmation, and a false answer stops the postback.
				LinkButton btn =((LinkButton)e.Item.FindControl("LinkButton1"));
				btn.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
			}
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if(this.txtGoPage.Text.Trim() !="")
			{
				// The typed page is one-based, so "3" becomes index 2. Text that does not parse
				// gives -1, which the range check rejects.
				int page = int.TryParse(this.txtGoPage.Text.Trim(), out page) ? page-1 : -1;
				// An out-of-range page leaves the current index unchanged, but the grid is still
				// rebound below.
				if(page>=0 && page<this.Infodg.PageCount)
				{
					this.Infodg.CurrentPageIndex = page ;
				}
				
			}
			InfodgDataBind(subCategory.SelectedValue);
		}
		
	}
}
