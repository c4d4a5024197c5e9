using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using ralralix.BLL;

using Microsoft.Web.UI.WebControls;

using IThn.WebModules.DataMaintenance.Business;
using IThn.WebModules.Archives.Business;
using Xgcnet.WebModules;

namespace ralralix.Webs.MeetingInfo
{
	/// <summary>
	/// QueryMeetingInfos 的摘要说明。
	/// </summary>
	public class QueryMeetingInfos : PageBase 
	{
		#region 页面定义
		///<summary>
		/// Name 控件。会议简称
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox Name;
				
		///<summary>
		/// Title 控件。会议名称
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox Title;
		
		///<summary>
		/// Grade 控件。会议级别
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.DropDownList Grade;
		
		///<summary>
		/// Address 控件。会议地点
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox Address;

		
		///<summary>
		/// Create 控件。查询按钮
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.Button Create;


		///<summary>
		/// NameCk 控件。会议简称复选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.CheckBox NameCk;
		
		///<summary>
		/// TitleCk 控件。会议名称复选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.CheckBox TitleCk;
		
		///<summary>
		/// CompereCk 控件。会议主持人复选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.CheckBox CompereCk;
		
		///<summary>
		/// GradeCk 控件。会议级别复选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.CheckBox GradeCk;
		
		///<summary>
		/// AddressCk 控件。会议地点复选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.CheckBox AddressCk;
		
		///<summary>
		/// PublicityCk 控件。会议公开复选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.CheckBox PublicityCk;
		
		///<summary>
		/// DateCk 控件。会议时间复选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.CheckBox DateCk;
		
		///<summary>
		/// InitiDate 控件。会议开始时间
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected AspWebControl.Calendar InitiDate;
		
		///<summary>
		/// EndDate 控件。会议结束时间
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected AspWebControl.Calendar EndDate;

		
		///<summary>
		/// meetingsInfodg 控件。会议基本信息
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.DataGrid meetingsInfodg;


		///<summary>
		/// Compere 控件。会议主持人
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.TextBox Compere;



		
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
		/// Publicity 控件。会议公开选项
		///</summary>
		///<remarks>
		/// 自动生成的字段定义。如果更改此处，请相应改动代码文件。
		///</remarks>
		protected System.Web.UI.WebControls.RadioButtonList Publicity;
		
		#endregion

		#region	页面载入调用函数
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("会议管理", true);
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				//会议级别初始化
				GradeDataBind();
				
				//会议基本信息初始化
				meetingsInfodgDataBind();
			}
		}
		#endregion
		#region	自定义函数定义
		//会议基本信息数据绑定函数
		public void meetingsInfodgDataBind()
		{
			 
		 
			// The condition Mee_ID<>-1 starts the WHERE clause, so every filter below can begin
			// with "and".
			string myCommand = "select * from MeetingBaseInfo where Mee_ID<>-1 "; 

			// A text filter applies only when its box is checked and its trimmed text is
			// non-empty. It matches substrings through LIKE.
			if (NameCk.Checked)
			{
				if (Name.Text.Trim() != "")
				{
					myCommand = myCommand + "  and  Mee_Name like '%" + SqlEncode(Name.Text.Trim()) + "%'";
				}
			}

			if (TitleCk.Checked)
			{
				if (Title.Text.Trim() != "")
				{
					myCommand = myCommand + "  and  Mee_Title like '%" + SqlEncode(Title.Text.Trim()) + "%'";
				}
			}

			if (CompereCk.Checked)
			{
				if (Compere.Text.Trim() != "")
				{
					myCommand = myCommand + "  and  Mee_Compere like '%" + SqlEncode(Compere.Text.Trim()) + "%'";
				}
			}

			// The grade and publicity filters use the selected value as soon as their box is
			// checked, even if that value is empty.
			if (GradeCk.Checked)
			{
				myCommand = myCommand + "  and  Mee_Grade='" + SqlEncode(Grade.SelectedValue) + "'";
			}

			if (AddressCk.Checked)
			{
				if (Address.Text.Trim() != "")
				{
					myCommand = myCommand + "  and  Mee_Address like '%" + SqlEncode(Address.Text.Trim()) + "%'";
				}
			}
			
			if (PublicityCk.Checked)
			{
				myCommand = myCommand + "  and  Mee_Publicity='" + SqlEncode(Publicity.SelectedValue) + "'";
			}
						
	
			// Both bounds are exclusive, so a meeting starting exactly at either value is left
			// out. The calendar strings are compared as the database interprets them.
			if(DateCk.Checked)
			{
				myCommand = myCommand + "  and  Mee_StartDate>'" + SqlEncode(InitiDate.Value) + 
					"'  and Mee_StartDate<'" + SqlEncode(EndDate.Value) + "'";
			}
			
			myCommand = myCommand + " order by Mee_ID desc";
			Archives archives = new Archives();
			meetingsInfodg.DataSource = archives.SelectSearchArchiveses(myCommand).Tables[0].DefaultView;
			meetingsInfodg.DataBind();
			ShowStatsPage();
		}

		//转义查询条件中的单引号
		private string SqlEncode(string strValue)
		{
			// Null becomes an empty string. Only single quotes are doubled, so a'b becomes a''b
			// and stays inside the literal, while % and _ keep their LIKE meaning.
			if (strValue == null)
			{
				return "";
			}
			return strValue.Replace("'", "''");
		}

		//绑定级别下拉框数据
		public void GradeDataBind()
		{
			IThn.WebModules.DataMaintenance.Business.DataMaintenance dataMaintenanceBLL = new IThn.WebModules.DataMaintenance.Business.DataMaintenance(); 

			dataMaintenanceBLL.Mai_Category = "会议级别";
		    
			Grade.DataSource = dataMaintenanceBLL.SelectCategoryMainIndexs().Tables[0].DefaultView;
			Grade.DataTextField = "Mai_Content";
			// Text and value are both Mai_Content, so Mee_Grade is compared with the displayed
			// grade wording.
			Grade.DataValueField = "Mai_Content";
			Grade.DataBind();
		}

		//pager的按钮点击事件
		private void PagerButtonClick(object sender,EventArgs e )
		{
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
				default:   
					meetingsInfodg.CurrentPageIndex   =   Convert.ToInt32(arg);   
					break;   
			}   
			// Paging rebuilds the query from the current form, so filters edited without pressing
			// the query button still take effect on the next page.
			meetingsInfodgDataBind();   
		}
		//统计函数
		public void ShowStatsPage()   
		{   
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
					int page=int.Parse(txtGoPage.Text.Trim())-1;   
					if(page>=0 && page<meetingsInfodg.PageCount)   
						meetingsInfodg.CurrentPageIndex=page;   
				}   
				catch(Exception)   
				{   
					//页数输入无效时保持当前页
				}   
			}   
			// This also rebuilds the query from the current form, as paging does.
			meetingsInfodgDataBind();   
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
			this.Create.Click += new System.EventHandler(this.Create_Click);
			this.meetingsInfodg.PageIndexChanged += new DataGridPageChangedEventHandler(this.meetingsInfodg_PageIndexChanged); 
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick); 
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick); 
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick); 
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick); 
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click); 
			this.Load += new System.EventHandler(this.Page_Load);


		}
		#endregion
		#region 页面控件调用函数
		//查询按钮点击事件
		private void Create_Click(object sender, System.EventArgs e)
		{
			// A new search may return fewer pages, so going back to the first page keeps the index
			// within PageCount.
			this.meetingsInfodg.CurrentPageIndex = 0;
			meetingsInfodgDataBind();
		}

		//用于实现datagrid中页数的跳转
		private void meetingsInfodg_PageIndexChanged(object source, DataGridPageChangedEventArgs e)
		{
			this.meetingsInfodg.CurrentPageIndex = e.NewPageIndex;
			meetingsInfodgDataBind();
		}
		#endregion
	}
}
