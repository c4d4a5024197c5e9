/*
 * Backs a meeting management page. A paged grid lists every meeting, newest first. A user ticks
 * one row, opens one of four hidden panels (postpone, cancel, attendance, minutes) and confirms it
 * to update that meeting through MeetingBaseInfo. Each confirm handler first calls
 * CheckSelectCount, which halts the response unless exactly one row is ticked, then checks the
 * meeting's start time and its own inputs, and updates only when no check failed. The attendance
 * panel fills a people list by cascading branch, department and employee lists, and every paging
 * path sets the grid's page index and then rebinds through dgDataBind.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using ralralix.BLL;

using Microsoft.Web.UI.WebControls;

using IThn.WebModules.Archives.Business;
using IThn.WebModules.SmartMenu.Business;
using IThn.WebModules.MeetingBaseInfo.Business;
using Xgcnet.WebModules;


namespace ralralix.Webs.MeetingInfo
{
	using JScript = Xgcnet.WebModules.JScript;
	/// <summary>
	/// Uses PageBegin, EmpRightCode and WriteOptLog, which this class does not declare, so they
	/// come from PageBase.
	/// </summary>
	public class OperateMeetingInfo :  PageBase 
	{
		#region 页面元素定义
		///<summary>
		/// putoffbt 控件。推迟会议按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button putoffbt;
		
		///<summary>
		/// cancelbt 控件。取消会议按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button cancelbt;
		
				///<summary>
		/// presentbt 控件。填写现场会议按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button presentbt;
		
		///<summary>
		/// summerybt 控件。会议纪要按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button summerybt;
		
		///<summary>
		/// deletebt 控件。删除按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button deletebt;


		///<summary>
		/// cancel 控件。会议取消
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.HtmlControls.HtmlTable cancel;
		
		///<summary>
		/// present 控件。出席考核
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.HtmlControls.HtmlTable present;

		///<summary>
		/// summery 控件。填写会议纪要
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.HtmlControls.HtmlTable summery;


		
		///<summary>
		/// okputoff 控件。推迟会议确定按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button okputoff;
		
		///<summary>
		/// okcancel 控件。取消会议确定按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此项，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button okcancel;
		
		///<summary>
		/// okpresent 控件。填写现场出席确定按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此项，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button okpresent;
		
		///<summary>
		/// oksummery 控件。会议纪要确定按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此项，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button oksummery;

		///<summary>
		/// sign 控件。标记
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Label sign;

		
		///<summary>
		/// putoffDate 控件。推迟时间
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected AspWebControl.Calendar  putoffDate;
		
		///<summary>
		/// hour 控件。具体时间小时数
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox hour;
				
		///<summary>
		/// muinit 控件。具体时间分钟数
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox muinit;
		
		///<summary>
		/// cause 控件。取消原因
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox cause;



		///<summary>
		/// branch 控件。行政分支机构选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.DropDownList branch;

				
		///<summary>
		/// department 控件。内设机构选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.DropDownList department;
		
		///<summary>
		/// heardRight 控件。右移按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button heardRight;
		
		///<summary>
		/// rhtcompare 控件。右列列表框
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.ListBox rhtcompare;
		
		///<summary>
		/// heardLeft 控件。左移按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button heardLeft;
		
		///<summary>
		/// lftcompare 控件。左列列表框
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.ListBox lftcompare;

		
		///<summary>
		/// summrybox 控件。会议纪要文本框
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox summrybox;



		///<summary>
		/// btnGo 控件。页数跳转按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button btnGo;
		
		///<summary>
		/// txtGoPage 控件。页数跳转文本框
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		
		///<summary>
		/// lblPageCount 控件。页数统计
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Label lblPageCount;
		
		///<summary>
		/// lblCurrentIndex 控件。行索引统计
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		
		///<summary>
		/// btnLast 控件。最后一页按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.LinkButton btnLast;
		
		///<summary>
		/// btnNext 控件。下一页按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.LinkButton btnNext;
		
		///<summary>
		/// btnPrev 控件。前一页按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		
		///<summary>
		/// btnFirst 控件。起始页按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.LinkButton btnFirst;


		
		///<summary>
		/// putoff 控件。会议推迟
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.HtmlControls.HtmlTable putoff;
		
				///<summary>
		/// Table4 控件。按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.HtmlControls.HtmlTable Table4;
		
		///<summary>
		/// meetingsInfodg 控件。会议基本信息
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.DataGrid meetingsInfodg;
		#endregion		
		#region　页面载入调用函数

		/// <summary>
		/// Runs on every request through the Load subscription in InitializeComponent. Only the
		/// first, non-postback request binds data and hides the panels, so later postbacks rely on
		/// the controls' saved state rather than rebinding.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{
			// PageBegin is called before the postback test, so it also runs on every postback.
			PageBegin("会议管理", true);

			if(!Page.IsPostBack)
			{
				//添加控件验证提示语句

				deletebt.Attributes.Add("onclick" , "return confirm (\"确定要删除此项记录吗?\");");
				
				//会议基本信息初始化
				dgDataBind();

				//绑定列表控件初始值
				BranchsDplistDataBind(branch);
				// The cascade stops at the first empty list. With no branches, no department query
				// runs, and with no departments the people list stays empty.
				if (branch.Items.Count != 0)
				{
					// On first load SelectedValue is the first branch, so the departments and
					// people shown belong to the first branch and its first department.
					string strBranchID = branch.SelectedValue;
					DepartmentDplist(department, strBranchID);
					
					if (department.Items.Count != 0)
					{
						string strDepmentID = department.SelectedValue;
						PersonlstBox(lftcompare, strDepmentID);
					}
				}
				
				// All four action panels start hidden. Each panel button shows its own panel and
				// hides the other three.
				putoff.Visible = false;
				cancel.Visible = false;
				present.Visible = false;
				summery.Visible = false;
			}
		}
		#endregion
		#region	自定义函数区
		//会议基本信息数据绑定函数
		public void dgDataBind()
		{	
			// Loads every meeting with no filter. Sorting by Mee_ID descending puts the highest ID
			// first.
			string myCommand = "select * from MeetingBaseInfo order by Mee_ID desc";
			Archives archives = new Archives();
			// The grid pages the full result itself, using whatever CurrentPageIndex the caller
			// set before this bind.
			meetingsInfodg.DataSource = archives.SelectSearchArchiveses(myCommand).Tables[0].DefaultView;
			meetingsInfodg.DataBind();
			// Called after DataBind because the bind recomputes PageCount.
			ShowStatsPage();
		}

		//检查选择的会议数目	
		public void CheckSelectCount(out int meeID, out DateTime startDate)
		{
			// Counts ticked rows. meeID and startDate end up holding the last ticked row, and stay
			// 0 and DateTime.MinValue when no row is ticked.
			int tempCount = 0;
			meeID = 0;
			startDate = new DateTime();
			for(int j=0;j<meetingsInfodg.Items.Count;j++)
			{
				// Column 1 holds the row checkbox at Controls[1], column 0 the meeting ID and
				// column 5 the start date text. Changing the grid's column layout breaks these
				// indexes, here and in deletebt_Click.
				if(((CheckBox) meetingsInfodg.Items[j].Cells[1].Controls[1]).Checked)
				{
					tempCount++;
					meeID = int.Parse(meetingsInfodg.Items[j].Cells[0].Text);
					startDate =	Convert.ToDateTime(meetingsInfodg.Items[j].Cells[5].Text);
				}
			}

			// Anything but exactly one ticked row alerts and ends the response. Response.End
			// throws ThreadAbortException, so the calling handler never reaches its update.
			if (tempCount > 1 || tempCount == 0)
			{
				JScript.Alert("请选择一项进行操作！", -1);
				Response.End();
			}
		}

		//绑定行政分支机构下拉列表框数据
		public void BranchsDplistDataBind(DropDownList dplist)
		{
			AddressList da = new AddressList();
			// Branch names are shown and BranchID becomes each item's value, which
			// DepartmentDplist later parses as an int.
			dplist.DataSource = da.SelectBranchs().Tables[0].DefaultView;
			dplist.DataTextField = "BranchName";
			dplist.DataValueField = "BranchID";
			dplist.DataBind();
		}

		//绑定内设机构下拉列表框数据
		public void DepartmentDplist(DropDownList dplist, string strBranchID)
		{
			// An empty branch value leaves the department list as it was rather than clearing it.
			if (strBranchID.Trim() != "")
			{
				AddressList da = new AddressList();
				// int.Parse throws on a non-numeric value, so list values must be integer IDs.
				da.Branch_ID = int.Parse(strBranchID);
			
				dplist.DataSource = da.SelectDepartments().Tables[0].DefaultView;
				dplist.DataTextField = "DepName";
				dplist.DataValueField = "DepID";
				dplist.DataBind();
			}
		}
		
		//绑定人员列表框数据
		public void PersonlstBox(ListBox lstBox, string strDeparment)
		{
			// An empty department value leaves the people list as it was.
			if (strDeparment.Trim() != "")
			{
				AddressList da = new AddressList();
				da.Dep_ID = int.Parse(strDeparment);

				lstBox.DataSource = da.SelectBaseInfs().Tables[0].DefaultView;
				lstBox.DataTextField = "EmpName";
				// EmpName is both the text and the value, so the attendance string built in
				// okpresent_Click holds names, not IDs.
				lstBox.DataValueField = "EmpName";
				lstBox.DataBind();
			}
		}
		
		//从左移到右的函数
		public void LeftToRight(ListBox left, ListBox right)
		{
			// Copies each selected item of left into right unless right already holds an equal
			// item. ListItem equality compares Text and Value, so picking the same person twice
			// adds one entry.
			int lstboxcount = left.Items.Count; 
			for (int j=0; j<lstboxcount; j++)
			{
				if (left.Items[j].Selected)
				{
					if (right.Items.Count != 0)
					{
						if (!right.Items.Contains(left.Items[j]))
						{
							right.Items.Add(left.Items[j]);						
						}
					}
					else 
					{
						right.Items.Add(left.Items[j]);	
					}
				}
			}
		}

		//从右移到左的函数
		public void RightToLeft(ListBox right, ListBox left)
		{
			// Walks from the end so that removing an item does not shift the indexes still to be
			// visited. For items 0 to 3 with 1 and 3 selected, it removes 3 and then 1. The left
			// list is not changed.
			int rlstboxcount = right.Items.Count; 
			for (int j=rlstboxcount-1; j>=0; j--)
			{
				if (right.Items[j].Selected && right.Items.Count != 0)
				{
					right.Items.Remove(right.Items[j]);						
				}
			}
		}

		//pager的按钮点击事件
		private void PagerButtonClick(object sender,EventArgs e )
		{
			// The clicked link's CommandArgument picks the move, and next and prev stay within the
			// existing pages. For example, index 2 with PageCount 3 stays at 2 on next.
			string arg   =   ((LinkButton)sender).CommandArgument;
			switch(arg)   
			{   
				case   "next":   
					if(meetingsInfodg.CurrentPageIndex < (meetingsInfodg.PageCount-1))   
						meetingsInfodg.CurrentPageIndex   ++;   
					break;   
				case   "prev":   
					if(meetingsInfodg.CurrentPageIndex >0)   
						meetingsInfodg.CurrentPageIndex   --;   
					break;   
				case   "fist":   
					meetingsInfodg.CurrentPageIndex   =   0;   
					break;   
				case   "last":   
					meetingsInfodg.CurrentPageIndex   =meetingsInfodg.PageCount-1;   
					break;   
				// Any other argument is read as a zero-based page index, and Convert.ToInt32
				// throws if it is not a number.
				default:   
					meetingsInfodg.CurrentPageIndex   =   Convert.ToInt32(arg);   
					break;   
			}   
			// Rebinding is needed after changing CurrentPageIndex, otherwise the grid keeps
			// showing the old page.
			dgDataBind();   
		}
		//统计函数
		public void ShowStatsPage()   
		{   
			// Shows the page number 1-based, so CurrentPageIndex 0 displays as page 1.
			lblCurrentIndex.Text   =   "[<font color='blue'>当前为第："   +(meetingsInfodg.CurrentPageIndex+1)+"页</font>]";   
			lblPageCount.Text   =   "[<font color='blue'>共："+meetingsInfodg.PageCount + "页</font>]";   
		}   

		//按钮页数跳转
		private void btnGo_Click(object sender, System.EventArgs e)   
		{   
			if(txtGoPage.Text.Trim() != "")   
			{   
				try   
				{   
					// Input is 1-based: typing 3 gives index 2, which is applied only when
					// PageCount is above 2. Out-of-range or non-numeric input keeps the current
					// page.
					int page=int.Parse(txtGoPage.Text.Trim())-1;   
					if(page>=0 && page<meetingsInfodg.PageCount)   
						meetingsInfodg.CurrentPageIndex=page;   
				}   
				catch(Exception)   
				{   
					//页数输入无效时保持当前页
				}   
			}   
			// Rebinds in every case, including empty or invalid input.
			dgDataBind();   
		}   
		#endregion

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit, so all handlers, Page_Load included,
			// are attached before the page raises its later events.
			base.OnInit(e);
		}

		///  <summary>
		///  设计器支持所需的方法 - 不要使用代码编辑器修改
		///  此方法的内容。
		///  </summary>		
		private void InitializeComponent()
		{

			this.meetingsInfodg.PageIndexChanged += new DataGridPageChangedEventHandler(this.meetingsInfodg_PageIndexChanged); 
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick); 
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick); 
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick); 
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick); 
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click); 
			this.putoffbt.Click += new System.EventHandler(this.putoffbt_Click);
			this.cancelbt.Click += new System.EventHandler(this.cancelbt_Click);
			this.presentbt.Click += new System.EventHandler(this.presentbt_Click);
			this.summerybt.Click += new System.EventHandler(this.summerybt_Click);
			this.deletebt.Click += new System.EventHandler(this.deletebt_Click);
			this.okputoff.Click += new System.EventHandler(this.okputoff_Click);
			this.okcancel.Click += new System.EventHandler(this.okcancel_Click);
			this.branch.SelectedIndexChanged += new System.EventHandler(this.branch_SelectedIndexChanged);
			this.department.SelectedIndexChanged += new System.EventHandler(this.department_SelectedIndexChanged);
			this.heardLeft.Click += new System.EventHandler(this.heardLeft_Click);
			this.heardRight.Click += new System.EventHandler(this.heardRight_Click);
			this.okpresent.Click += new System.EventHandler(this.okpresent_Click);
			this.oksummery.Click += new System.EventHandler(this.oksummery_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 页面控件调用函数

		//会议推迟
		private void putoffbt_Click(object sender, System.EventArgs e)
		{
			// Only opens the postpone panel, for rights of 3 or more. okputoff_Click does the
			// validation and the update.
			if (EmpRightCode >= 3)
			{
				putoff.Visible = true;
				cancel.Visible = false;
				present.Visible = false;
				summery.Visible = false;
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！", -1);
			}
		
		}
	
		//会议推迟确认
		private void okputoff_Click(object sender, System.EventArgs e)
		{
			//检查是否符合条件
			int meeID;
			DateTime startDate;
			// Ends the response unless exactly one row is ticked.
			CheckSelectCount(out meeID, out startDate);
			
			int signFinish = 0;
			// A meeting whose start time has already passed cannot be postponed.
			if (startDate < DateTime.Now)
			{
				signFinish = 1;
				JScript.Alert("会议召开时间已过！", -1);
			}

			int signTime = 0;
			int hourTime = 0;
			int muTime = 0;
			// A parse failure sets signTime and leaves the failed field at 0. If only the minute
			// fails, hourTime keeps its parsed value.
			try
			{
				hourTime = int.Parse(hour.Text.Trim());
				muTime = int.Parse(muinit.Text.Trim());
			}
			catch
			{ 
				signTime = 1;
				JScript.Alert("具体时间必须为数字！", -1);
			}

			// Hours outside 0 to 24 and minutes outside 0 to 60 set signTime. Each failing check
			// alerts on its own, so one submit can raise several alerts.
			if (hourTime > 24 || hourTime < 0)
			{ 
				signTime = 1;
				JScript.Alert("小时必须在0-24之间的数字！", -1);
			}

			if (muTime > 60 || muTime < 0)
			{ 
				signTime = 1;
				JScript.Alert("分钟必须在0-60之间的数字！", -1);
			}

			// Builds the new start text from the calendar value and the raw hour and minute texts.
			// For example, hour 9 and minute 30 put "9:30: 00" after the date, and
			// DateTime.TryParse must then read the whole string.
			string tempTime = putoffDate.Value + " " + hour.Text.Trim() + ":" + muinit.Text.Trim() + ": 00";
			DateTime fullTime;

			int signDate = 0;
			if (!DateTime.TryParse(tempTime, out fullTime))
			{
				signDate = 1;
				// The format alert is skipped when signTime is set, since the bad number has
				// already been reported.
				if (signTime != 1)
					JScript.Alert("时间格式不正确！", -1);
			}
			else if (fullTime < DateTime.Now)
			{
				signDate = 1;
				JScript.Alert("开会时间不能小于当前时间！", -1);
			}

			// The update runs only when all three flags are clear, so fullTime here always holds a
			// successfully parsed value.
			if (signFinish != 1 && signTime != 1 && signDate != 1)
			{
				MeetingBaseInfo meetingInfoBLL = new MeetingBaseInfo(meeID);
				meetingInfoBLL.Mee_StartDate = fullTime;
				
				// Sets the new start date on the record loaded by meeID and returns success as a
				// bool. On success the operation is logged with the meeting title and the new
				// time.
				bool updateSucceed = meetingInfoBLL.UpdatePutOffDateMeetingInfo();
				
				if(updateSucceed)
				{					
					WriteOptLog("推迟会议" + meetingInfoBLL.Mee_Title + "到" + fullTime );
					JScript.Alert("开会推迟成功！","OperateMeetingInfo.aspx");	
				}
				else
				{
					JScript.Alert("开会推迟失败！", -1);
				}
			}
		}
	
		//会议取消
		private void cancelbt_Click(object sender, System.EventArgs e)
		{
			//判断是否有操作该模块的权力
			if (EmpRightCode >= 3)
			{
				cancel.Visible = true;
				putoff.Visible = false;
				present.Visible = false;
				summery.Visible = false;
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！", -1);
			}
		}

		//会议取消确认
		private void okcancel_Click(object sender, System.EventArgs e)
		{
			//检查是否符合条件

			int meeID;
			DateTime startDate;
			// Cancelling is allowed only for a meeting that has not yet started.
			CheckSelectCount(out meeID, out startDate);
			
			int signFinish = 0;
			int signEmpty = 0;
			if (startDate < DateTime.Now)
			{
				signFinish = 1;
				JScript.Alert("会议召开时间已过！", -1);
			}

			// The reason is trimmed only for the empty test; the untrimmed text is what gets
			// stored.
			if (cause.Text.Trim() == "")
			{
				signEmpty = 1;
				JScript.Alert("取消原因不能为空！", -1);
			}

			if (signFinish != 1 && signEmpty != 1)
			{
				MeetingBaseInfo meetingInfoBLL = new MeetingBaseInfo(meeID);
				meetingInfoBLL.Mee_CancelRuslt = cause.Text;
				
				bool updateSucceed = meetingInfoBLL.UpdateCancelMeetingInfo();
				
				if(updateSucceed)
				{					
					WriteOptLog("取消会议" + meetingInfoBLL.Mee_Title + "信息");
					JScript.Alert("会议取消成功！","OperateMeetingInfo.aspx");	
				}
				else
				{
					JScript.Alert("会议取消失败！", -1);
				}

			}
		}
	
		//填写现场出席
		private void presentbt_Click(object sender, System.EventArgs e)
		{
			//判断是否有操作该模块的权力
			if (EmpRightCode >= 3)
			{
				present.Visible = true;
				putoff.Visible = false;
				cancel.Visible = false;
				summery.Visible = false;
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！", -1);
			}
		}
		
		//填写现场出席确认
		private void okpresent_Click(object sender, System.EventArgs e)
		{
					
			//检查是否符合条件

			int meeID;
			DateTime startDate;
			CheckSelectCount(out meeID, out startDate);
			
			int signFinish = 0;
			int signEmpty = 0;
			// Attendance is recorded only once the start time has passed, the reverse of the
			// postpone and cancel checks.
			if (startDate > DateTime.Now)
			{
				signFinish = 1;
				JScript.Alert("会议还没有召开，不能进行改操作！", -1);
			}

			// The picked list must hold at least one person, which also keeps the Substring below
			// from getting a negative length.
			if (rhtcompare.Items.Count == 0)
			{
				signEmpty = 1;
				JScript.Alert("请选择实际出席会议人员！", -1);
			}

			if (signFinish != 1 && signEmpty != 1)
			{
				string strFactPresent = "";
				
				MeetingBaseInfo meetingInfoBLL = new MeetingBaseInfo(meeID);

				for(int i=0;i<rhtcompare.Items.Count;i++)
				{
					// Joins the picked values with commas and then drops the trailing comma. For
					// example, names A and B become "A,B," and then "A,B".
					strFactPresent = strFactPresent + rhtcompare.Items[i].Value + ",";
				}
				strFactPresent = strFactPresent.Substring(0,strFactPresent.Length-1);
				
				meetingInfoBLL.Mee_FactPresenter = strFactPresent;
				
				bool updateSucceed = meetingInfoBLL.UpdateFactPresentMeetingInfo();
				
				if(updateSucceed)
				{					
					WriteOptLog("会议出席考核" + meetingInfoBLL.Mee_Title + "信息");
					JScript.Alert("会议出席考核完毕！","OperateMeetingInfo.aspx");	
				}
				else
				{
					JScript.Alert("会议出席考核失败！", -1);
				}

			}
		}
	
		//会议纪要记录
		private void summerybt_Click(object sender, System.EventArgs e)
		{
			//判断是否有操作该模块的权力
			if (EmpRightCode >= 3)
			{
				summery.Visible = true;
				putoff.Visible = false;
				cancel.Visible = false;
				present.Visible = false;

			}
			else
			{
				JScript.Alert("您没有权限进行此操作！", -1);
			}
		}

		//会议纪要记录确认
		private void oksummery_Click(object sender, System.EventArgs e)
		{
			//检查是否符合条件

			int meeID;
			DateTime startDate;
			CheckSelectCount(out meeID, out startDate);
			
			int signFinish = 0;
			int signEmpty = 0;
			// Minutes, like attendance, can be written only after the meeting's start time.
			if (startDate > DateTime.Now)
			{
				signFinish = 1;
				JScript.Alert("会议还没有召开，不能进行改操作！", -1);
			}

			if (summrybox.Text.Trim() == "")
			{
				signEmpty = 1;
				JScript.Alert("请填写会议纪要！", -1);
			}

			if (signFinish != 1 && signEmpty != 1)
			{
				
				MeetingBaseInfo meetingInfoBLL = new MeetingBaseInfo(meeID);
				// Stores the text as typed; trimming is used only for the empty test.
				meetingInfoBLL.Mee_Summery = summrybox.Text;
				
				bool updateSucceed = meetingInfoBLL.UpdateSummeryMeetingInfo();
				
				if(updateSucceed)
				{					
					WriteOptLog("会议纪要" + meetingInfoBLL.Mee_Title + "信息");
					JScript.Alert("会议纪要填写完毕！","OperateMeetingInfo.aspx");	
				}
				else
				{
					JScript.Alert("会议纪要填写失败！", -1);
				}

			}
		}
	
		//用于实现datagrid中页数的跳转
		private void meetingsInfodg_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			// Takes the page chosen by the grid's built-in pager and rebinds, as every paging path
			// does.
			this.meetingsInfodg.CurrentPageIndex = e.NewPageIndex;
			dgDataBind();
		}

		//遴选部分按钮事件处理
		private void heardRight_Click(object sender, System.EventArgs e)
		{
			// Copies the selected people from the source list into the attendee list.
			LeftToRight(lftcompare, rhtcompare);			
		}

		private void heardLeft_Click(object sender, System.EventArgs e)
		{
			// Removes the selected people from the attendee list.
			RightToLeft(rhtcompare, lftcompare);						
		}

		//专业分支机构列表框项目改动处理
		private void branch_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changing the branch reloads its departments and then the people of the newly
			// selected department, keeping the two lists consistent.
			string strBranchID = branch.SelectedValue;
			DepartmentDplist(department, strBranchID);
			
			//专门的人员列表框
			if (department.Items.Count != 0)
			{
				string strDepmentID = department.SelectedValue;
				PersonlstBox(lftcompare, strDepmentID);
			}		
		}

		//内设机构列表框项目改动处理
		private void department_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Reloads only the people list for the chosen department. The attendee list keeps its
			// earlier picks.
			string strDepmentID = department.SelectedValue;
			PersonlstBox(lftcompare, strDepmentID);
		}

		//删除按钮按下事件
		private void deletebt_Click(object sender, System.EventArgs e)
		{
			//判断是否有操作该模块的权力
			if (EmpRightCode == 4)
			{
				//获得要删除的会议信息ID
				int meeID = -1;
				// Deletes and logs every ticked row in turn, without calling CheckSelectCount. The
				// confirm attached in Page_Load runs in the browser before this postback.
				for(int j=0;j<meetingsInfodg.Items.Count;j++)
				{
					if(((CheckBox) meetingsInfodg.Items[j].Cells[1].Controls[1]).Checked)
					{
						meeID = int.Parse(meetingsInfodg.Items[j].Cells[0].Text);
						
						MeetingBaseInfo meetingInfoBLL = new MeetingBaseInfo(meeID);
						meetingInfoBLL.Delete();
						// Logs the title held by the object that was loaded before Delete was
						// called.
						WriteOptLog("删除会议" + meetingInfoBLL.Mee_Title + "信息");
					}
				}
			
				// Rebinds once after all deletions so the grid drops the removed rows.
				dgDataBind();
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！", -1);
			}
		}
		#endregion
	}
}
