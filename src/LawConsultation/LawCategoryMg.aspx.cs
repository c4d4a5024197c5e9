/*
 * Lists law categories in a paged grid and lets the user add, edit inline and delete them. Each
 * change ends in dgDataBind, which reloads the data, rebinds the grid and refreshes the page
 * labels. For that reason CurrentPageIndex and EditItemIndex must be set before that call. Right
 * levels gate each action: 2 or more to add, 3 or more to edit or save, and exactly 4 to delete.
 * Paging can come from the grid's own pager, from the first, prev, next and last links, or from a
 * typed page number.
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
	/// LawCategoryMg 的摘要说明。
	/// </summary>
	public class LawCategoryMg : ralralix.PageBase
	{
		protected System.Web.UI.WebControls.Button Create;
		protected AspWebControl.Calendar Law_PubDate;
		protected System.Web.UI.WebControls.TextBox Number;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.RadioButtonList Avalible;
		protected System.Web.UI.WebControls.DataGrid LawCategorydg;
		protected System.Web.UI.WebControls.Button btnGo;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("法律顾问",true);//检查用户合法性
			if(!Page.IsPostBack)
			{
				// The grid is bound only on the first request, and later requests rebind in
				// whichever handler changed its state.
				dgDataBind();
			}
		}

		public void dgDataBind()
		{
			LawCategory lawcateg = new LawCategory();
			LawCategorydg.DataSource = lawcateg.SelectLawCategAvalible();
			LawCategorydg.DataBind();

			this.ShowStatsPage();
		}

		public string CheckAvalible(object objDataBase)
		{
			// bool.Parse accepts only "True" or "False" in any case, so other text throws
			// FormatException; the result picks between the two display words "有效" and "无效".
			bool flag = bool.Parse(objDataBase.ToString());
			if(flag)
			{
				return "有效";
			}
			else
			{
				return "无效";
			}
		}

		public bool SelectAvalible(object objDataBase)
		{
			// It parses the flag the same way as CheckAvalible but returns it as a bool rather
			// than as display text.
			bool flag = bool.Parse(objDataBase.ToString());
			return flag;
		}

		private void PagerButtonClick(object sender, System.EventArgs e)
		{
			// All four pager links share this handler, and each link's CommandArgument picks the
			// move.
			string arg = ((LinkButton) sender).CommandArgument;
			switch (arg)
			{
				case "next" : 
					// Next stops at the last page: with PageCount 5, index 4 stays at 4.
					if (LawCategorydg.CurrentPageIndex < (LawCategorydg.PageCount - 1)) 
						LawCategorydg.CurrentPageIndex++; 
					break;
				case "prev" : 
					if (LawCategorydg.CurrentPageIndex > 0) 
						LawCategorydg.CurrentPageIndex--; 
					break;
				// The argument must be exactly "fist" to reach the first page, because any
				// unmatched text falls to the default case.
				case "fist" : LawCategorydg.CurrentPageIndex = 0; break;
				case "last" : LawCategorydg.CurrentPageIndex = LawCategorydg.PageCount - 1; break;
				// Any other argument is read as a zero-based index, so "2" shows the third page.
				default : LawCategorydg.CurrentPageIndex = Convert.ToInt32(arg); break;
			}
			dgDataBind();
		}

		public void ShowStatsPage()
		{
			// The label shows a one-based page number, so index 0 is shown as page 1.
			lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (LawCategorydg.CurrentPageIndex + 1) + "页</font>]";
			lblPageCount.Text = "[<font color='blue'>共：" + LawCategorydg.PageCount + "页</font>]";
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if (txtGoPage.Text.Trim() != "") 
			{
				// The typed page is one-based: typing 3 selects index 2. A page outside 1 to
				// PageCount, or no number, is ignored and the grid just rebinds.
				int goPage = int.TryParse(txtGoPage.Text.Trim(), out goPage) ? goPage - 1 : -1;
				if (goPage >= 0 && goPage < LawCategorydg.PageCount) 
					LawCategorydg.CurrentPageIndex = goPage;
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
			this.Create.Click += new System.EventHandler(this.Create_Click);
			this.LawCategorydg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.LawCategorydg_PageIndexChanged);
			this.LawCategorydg.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LawCategorydg_CancelCommand);
			this.LawCategorydg.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LawCategorydg_EditCommand);
			this.LawCategorydg.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LawCategorydg_UpdateCommand);
			this.LawCategorydg.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.LawCategorydg_DeleteCommand);
			this.LawCategorydg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.LawCategorydg_ItemDataBound);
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
			//添加信息
			if(this.EmpRightCode >= 2)
			{
				// Number is checked before Name, so when both are empty only the number message
				// appears.
				if(Number.Text.Trim() != "")
				{
					if(Name.Text.Trim() != "")
					{
						LawCategory lawcateg = new LawCategory();

						lawcateg.Cat_Name = Name.Text.Trim();
						lawcateg.Cat_Number = Number.Text.Trim();

						bool valid = false;

						// Only the choice valued "无效类型" marks the new category unavailable; any
						// other selection, including none, marks it available.
						if(Avalible.SelectedValue == "无效类型")
						{
							valid = false;
						}
						else
						{
							valid = true;
						}

						lawcateg.Cat_Avalible = valid;

						// Success needs no alert, because the rebind shows the new row straight
						// away.
						int affectRows = lawcateg.Create();
			
						if(affectRows != -1)
						{
							this.WriteOptLog("添加法律类型" + Name.Text + "信息");

							this.dgDataBind();
						}
						else
						{
							JScript.Alert("添加失败！",-1);
						}
					}
					else
					{
						JScript.Alert("法律类型名称不能为空！",-1);
					}
				}
				else
				{
					JScript.Alert("法律类型编号不能为空！",-1);
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void LawCategorydg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			this.LawCategorydg.CurrentPageIndex = e.NewPageIndex;
			this.dgDataBind();
		}

		private void LawCategorydg_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(EmpRightCode == 4)
			{
				// Cell 0 holds the category ID as text, so that column must stay first.
				int cat_ID = Convert.ToInt32(e.Item.Cells[0].Text);

				LawCategory lawcateg = new LawCategory(cat_ID);
				lawcateg.Delete();

				// The name logged comes from the record loaded by the constructor before deletion.
				this.WriteOptLog("删除法律类型" + lawcateg.Cat_Name + "信息");

				// If the deleted row was the only one on a page past the first, the grid steps
				// back a page: index 2 with one row becomes index 1, because the old page no
				// longer exists after the rebind.
				if (LawCategorydg.Items.Count == 1 && LawCategorydg.CurrentPageIndex > 0)
					LawCategorydg.CurrentPageIndex--;
				this.dgDataBind();
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void LawCategorydg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			// Only data rows carry the delete link, and header, footer and pager rows are skipped.
			if(e.Item.ItemType == ListItemType.AlternatingItem || e.Item.ItemType == ListItemType.Item)
			{
				LinkButton lkbtn = (LinkButton) e.Item.FindControl("LinkButton1");
				// The browser's confirm dialog returns false on cancel, which stops the postback
				// so DeleteCommand never runs.
				lkbtn.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
			}
		}

		private void LawCategorydg_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(this.EmpRightCode >= 3)
			{
				int curindex = e.Item.ItemIndex;  

				// EditItemIndex is the row's position within the current page, and the rebind
				// renders that row with its edit template.
				LawCategorydg.EditItemIndex = curindex;

				this.dgDataBind();
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void LawCategorydg_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			// Setting the index to -1 leaves edit mode without saving anything.
			LawCategorydg.EditItemIndex = -1;
			this.dgDataBind();
		}

		private void LawCategorydg_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(this.EmpRightCode >= 3)
			{
				int cat_ID = int.Parse(e.Item.Cells[0].Text);
				// In edit mode, cells 1 and 2 hold a TextBox at Controls[0], while the
				// RadioButtonList in cell 3 sits at Controls[1]. The edit layout must keep these
				// positions.
				string number = ((TextBox)e.Item.Cells[1].Controls[0]).Text.Trim();
				string name = ((TextBox)e.Item.Cells[2].Controls[0]).Text.Trim();
				// The selected value must be "True" or "False" text for Convert.ToBoolean to read
				// it.
				bool valid = Convert.ToBoolean(((RadioButtonList)e.Item.Cells[3].Controls[1]).SelectedValue.Trim());

				if(number != "")
				{
					if(name != "")
					{
						LawCategory lawcateg = new LawCategory(cat_ID);
						lawcateg.Cat_Avalible = valid;
						lawcateg.Cat_Name  = name;
						lawcateg.Cat_Number = number;
						lawcateg.Update();

						this.WriteOptLog("更新法律类型" + lawcateg.Cat_Name + "信息");

						// Edit mode ends only on this path, so after an empty-field alert the row
						// stays editable.
						LawCategorydg.EditItemIndex = -1;
						this.dgDataBind();
					}
					else
					{
						JScript.Alert("法律类型名称不能为空！",-1);
					}
				}
				else
				{
					JScript.Alert("法律类型编号不能为空！",-1);
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}
	}
}
