/*
 * Shows a department's schedule for the week that contains the browsed date, which is kept in view
 * state. dgdDatabind rebuilds a table with one row per employee and one column per weekday, w0 for
 * Sunday through w6 for Saturday, querying each employee's items day by day through sdate.
 * WeekBind writes the header and sets the year, month and day controls from the same date. The
 * week buttons move the date by seven days, and cmdQuery sets it from the controls. The branch and
 * department lists filter the employees. Users whose EmpRightCode is below 1 cannot change the
 * filters or query.
 */
namespace ralralix.Webs.Schedule
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.DA;
	using ralralix.DA.Schedule;
	using ralralix.Common.Functions;

	/// <summary>
	///	DepSch 的摘要说明。
	/// </summary>
	public class DepSch : PageBase
	{
		protected System.Web.UI.WebControls.HyperLink lnkByWeek;
		protected System.Web.UI.WebControls.HyperLink lnkByDay;

		protected System.Web.UI.HtmlControls.HtmlForm Form1;

		protected System.Web.UI.WebControls.Label lblUName;
		protected System.Web.UI.WebControls.DropDownList dropBranch;
		protected System.Web.UI.WebControls.DropDownList dropDep;
		protected System.Web.UI.WebControls.TextBox txtName;
		protected System.Web.UI.WebControls.ImageButton cmdQuery;
		protected System.Web.UI.WebControls.TextBox txtYear;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredValidator_Year;
		protected System.Web.UI.WebControls.RangeValidator RangeValidator_Year;
		protected System.Web.UI.WebControls.DropDownList dropMonth;
		protected System.Web.UI.WebControls.DropDownList dropDay;
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.Label lblEmpNum;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.LinkButton cmdToday;
		protected System.Web.UI.WebControls.LinkButton cmdLastDay;
		protected System.Web.UI.WebControls.Label lblHeader;

		protected System.Web.UI.WebControls.LinkButton cmdNextDay;
		protected System.Web.UI.WebControls.DataGrid dgdData;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;

		/// <summary>
		/// The browsed date, kept in this page's view state, so each user browses his own week.
		/// </summary>
		DateTime date
		{
			// Falls back to the current time until a value has been stored.
			get { return ViewState["date"]==null?DateTime.Now:(DateTime)ViewState["date"]; }
			set { ViewState["date"]=value; }
		}

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			PageBegin("部门日程",true);

			// These users still see the default all-branch, all-department view and can page by
			// week.
			if(EmpRightCode<1)//非部门经理禁止编辑
			{
				cmdQuery.Visible=false;
				dropBranch.Enabled=false;
				dropDep.Enabled=false;
				txtName.Enabled=false;
				txtYear.Enabled=false;
				dropMonth.Enabled=false;
				dropDay.Enabled=false;
			}

			if (!IsPostBack)
			{	
			date=DateTime.Now;
			AdminDB admin=new AdminDB();
			dropBranch.DataSource=admin.GetAllBranch();
			dropBranch.DataBind();
			// An "all" item with value 0 is appended and selected, so the department list below is
			// loaded for branch 0.
			dropBranch.Items.Add(new ListItem("--选择全部--","0"));
			dropBranch.SelectedIndex= dropBranch.Items.Count -1;

			dropDep.DataSource=admin.GetDepByBranch(int.Parse(dropBranch.SelectedItem.Value));
			dropDep.DataBind();

		
			dropDep.Items.Add(new ListItem("--选择全部--","0"));
			dropDep.SelectedIndex= dropDep.Items.Count -1;

			// The header and controls are set from the date first, and then the grid is built for
			// that week.
			WeekBind();
			dgdDatabind();
			}
		}
		
		/// <summary>
		/// The table of this request, rebuilt on each bind.
		/// </summary>
		DataTable DepSchTB=new DataTable();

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
			this.dgdData.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgdData_PageIndexChanged);
			this.dgdData.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgdData_ItemDataBound);

		}
		#endregion


		/// <summary>
		/// Returns the date i days after the Sunday of the browsed week. Example: if the date is a
		/// Wednesday, num gives 3, so d2 moves back 3 days to Sunday, and sdate(2) is then the
		/// Tuesday. The time of day is kept, and callers remove it.
		/// </summary>
		public DateTime sdate(int i)//给出星期X的数据
		{
			int d1=num(date);//d1表示所给日期的星期序列，#d1为今天是星期几#
			DateTime d2=date;
			TimeSpan d1span=new TimeSpan(d1,0,0,0);//以d1为变量得到一个d1天的序列
			d2=d2.Subtract(d1span);//d2已被转化为上个星期天日期

			TimeSpan d3=new TimeSpan(i,0,0,0);
			d2=d2.Add(d3);
			//#又联系到（2.date+d3）我们小i是在遍历每日，得到一个小i天序列d3，							#
			//#在从星期天数据向后计，直到得到小i天日期，所以我们要小i天时间的序列d3。由小			#
			//#可见出以编程，书写有时其理解非一眼就看明，要先只个所以然来。							#

			return d2;
		}

		/// <summary>
		/// Maps the weekday to 0 to 6, with Sunday as 0.
		/// </summary>
		public int num(DateTime date)//给类日期用一系列星期序列
		{
			int d=0;
			switch(date.DayOfWeek.ToString())
			{
				case "Sunday":d=0;
					break;
				case "Monday":d=1;
					break;	
				case "Tuesday":d=2;
					break;	
				case "Wednesday":d=3;
					break;	
				case "Thursday":d=4;
					break;	
				case "Friday":d=5;
					break;	
				case "Saturday":d=6;
					break;	
				default:;
					break;	
			}
			return d;
		}

		protected void dropMonth_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			//			#得到当前所选月的天数
			int days= DateTime.DaysInMonth(int.Parse(this.txtYear.Text),this.dropMonth.SelectedIndex+1);
			//			#所传的参数说明月份不计零为1，所以+1#

			//检查日期是否为当月的最后一天
			if((this.dropDay.SelectedIndex+1)>days)
			{
				
				this.lblErr.Visible=true;
				lblErr.Text="日期错误";
				
				//将日转到月最后一天
				this.dropDay.SelectedIndex=days-1;
			}



		}
		
		/// <summary>
		/// The employees are filtered by the displayed text of the branch and department items, not
		/// by their values, and by the name typed in txtName.
		/// </summary>
		private void dgdDatabind()
		{

		DepSchTB.Clear();
		DepSchTB.Columns.Clear();
		
		DepSchTB.Columns.Add("name");
		DepSchTB.Columns.Add("w0");
		DepSchTB.Columns.Add("w1");
		DepSchTB.Columns.Add("w2");
		DepSchTB.Columns.Add("w3");
		DepSchTB.Columns.Add("w4");
		DepSchTB.Columns.Add("w5");
		DepSchTB.Columns.Add("w6");

		string t0,t1,t2,t3,t4,t5,t6;
		ScheduleDA da=new ScheduleDA();
		
		
		DataTable dep=da.cpdepempread(dropBranch.SelectedItem.Text,dropDep.SelectedItem.Text,txtName.Text);
		
		

		// Each employee row triggers seven schedule queries, one for each day from sdate(0) to
		// sdate(6).
		for(int i=0;i<dep.Rows.Count;i++)//对每部门的每个成员如下
		{
			DataRow drtemp=DepSchTB.NewRow();
			DepSchTB.Rows.Add(drtemp);
			// Column 0 of the employee row is the name shown in the first grid column.
			DepSchTB.Rows[i]["name"]=dep.Rows[i][0].ToString();
			// Column 1 of the employee row is parsed as the employee id.
			// ToShortDateString followed by Parse drops the time part of the day.
			DataTable d0=da.cpdepschread(DateTime.Parse(sdate(0).ToShortDateString()),Int32.Parse(dep.Rows[i][1].ToString()));
			int j=0;


			// j is declared outside this loop and reset by each of the following day loops.
			for( ;j<d0.Rows.Count;j++)
			{
				// Subjects longer than four characters are cut to four followed by "..", and only
				// this text is HTML-encoded.
				if (d0.Rows[j][0].ToString().Length>4)
				{					
					t0=d0.Rows[j][0].ToString().Substring(0,4);
					t0=t0+"..";					
				}
				else
				{t0=d0.Rows[j][0].ToString();}
				// The cell starts as DBNull, which concatenates as an empty string, so several
				// items of one day are stacked one per line. The ID goes through Int32.Parse, so a
				// non-numeric value throws here.
				DepSchTB.Rows[i]["w0"]=DepSchTB.Rows[i]["w0"]+ "☉<A href=SchAddUp.aspx?reurl=depsch.aspx&ID="+Int32.Parse(d0.Rows[j][1].ToString())+">"+HttpUtility.HtmlEncode(t0)+"</A><br>";
			}
			DataTable d1=da.cpdepschread(DateTime.Parse(sdate(1).ToShortDateString()),Int32.Parse(dep.Rows[i][1].ToString()));
			for(j=0 ;j<d1.Rows.Count;j++)
			{
				if (d1.Rows[j][0].ToString().Length>4)
				{					
					t1=d1.Rows[j][0].ToString().Substring(0,4);
					t1=t1+"..";					
				}
				else
				{t1=d1.Rows[j][0].ToString();}
				DepSchTB.Rows[i]["w1"]=DepSchTB.Rows[i]["w1"] + "☉<A href=SchAddUp.aspx?reurl=depsch.aspx&ID="+Int32.Parse(d1.Rows[j][1].ToString())+">"+HttpUtility.HtmlEncode(t1)+"</A><br>";
			}
			DataTable d2=da.cpdepschread(DateTime.Parse(sdate(2).ToShortDateString()),Int32.Parse(dep.Rows[i][1].ToString()));
			for(j=0 ;j<d2.Rows.Count;j++)
			{
				if (d2.Rows[j][0].ToString().Length>4)
				{					
					t2=d2.Rows[j][0].ToString().Substring(0,4);
					t2=t2+"..";					
				}
				else
				{t2=d2.Rows[j][0].ToString();}
				DepSchTB.Rows[i]["w2"]=DepSchTB.Rows[i]["w2"]+ "☉<A href=SchAddUp.aspx?reurl=depsch.aspx&ID="+Int32.Parse(d2.Rows[j][1].ToString())+">"+HttpUtility.HtmlEncode(t2)+"</A><br>";
			}
			DataTable d3=da.cpdepschread(DateTime.Parse(sdate(3).ToShortDateString()),Int32.Parse(dep.Rows[i][1].ToString()));
			for(j=0 ;j<d3.Rows.Count;j++)
			{
				if (d3.Rows[j][0].ToString().Length>4)
				{					
					t3=d3.Rows[j][0].ToString().Substring(0,4);
					t3=t3+"..";					
				}
				else
				{t3=d3.Rows[j][0].ToString();}
				DepSchTB.Rows[i]["w3"]=DepSchTB.Rows[i]["w3"] + "☉<A href=SchAddUp.aspx?reurl=depsch.aspx&ID="+Int32.Parse(d3.Rows[j][1].ToString())+">"+HttpUtility.HtmlEncode(t3)+"</A><br>";
			}
			DataTable d4=da.cpdepschread(DateTime.Parse(sdate(4).ToShortDateString()),Int32.Parse(dep.Rows[i][1].ToString()));
			for(j=0 ;j<d4.Rows.Count;j++)
			{
				if (d4.Rows[j][0].ToString().Length>4)
				{					
					t4=d4.Rows[j][0].ToString().Substring(0,4);
					t4=t4+"..";					
				}
				else
				{t4=d4.Rows[j][0].ToString();}
				DepSchTB.Rows[i]["w4"]=DepSchTB.Rows[i]["w4"]+ "☉<A href=SchAddUp.aspx?reurl=depsch.aspx&ID="+Int32.Parse(d4.Rows[j][1].ToString())+">"+HttpUtility.HtmlEncode(t4)+"</A><br>";
			}
			DataTable d5=da.cpdepschread(DateTime.Parse(sdate(5).ToShortDateString()),Int32.Parse(dep.Rows[i][1].ToString()));
			for(j=0 ;j<d5.Rows.Count;j++)
			{
				if (d5.Rows[j][0].ToString().Length>4)
				{					
					t5=d5.Rows[j][0].ToString().Substring(0,4);
					t5=t5+"..";					
				}
				else
				{t5=d5.Rows[j][0].ToString();}
				DepSchTB.Rows[i]["w5"]=DepSchTB.Rows[i]["w5"]+ "☉<A href=SchAddUp.aspx?reurl=depsch.aspx&ID="+Int32.Parse(d5.Rows[j][1].ToString())+">"+HttpUtility.HtmlEncode(t5)+"</A><br>";
			}
			DataTable d6=da.cpdepschread(DateTime.Parse(sdate(6).ToShortDateString()),Int32.Parse(dep.Rows[i][1].ToString()));
			for(j=0 ;j<d6.Rows.Count;j++)
			{
				if (d6.Rows[j][0].ToString().Length>4)
				{					
					t6=d6.Rows[j][0].ToString().Substring(0,4);
					t6=t6+"..";					
				}
				else
				{t6=d6.Rows[j][0].ToString();}
				DepSchTB.Rows[i]["w6"]=DepSchTB.Rows[i]["w6"] + "☉<A href=SchAddUp.aspx?reurl=depsch.aspx&ID="+Int32.Parse(d6.Rows[j][1].ToString())+">"+HttpUtility.HtmlEncode(t6)+"</A><br>";
			}

		}

		
		this.dgdData.DataSource=DepSchTB.DefaultView;
		dgdData.DataBind();

	}

	private void dgdData_PageIndexChanged(object sender, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
	{
		// The table is built again for the new page.
		dgdData.CurrentPageIndex=e.NewPageIndex;
		dgdDatabind();
	}

	/// <summary>
	/// Returns the number of employee rows from the last bind of this request's table.
	/// </summary>
	public int count()
	{
		// Returns 0 on any postback where dgdDatabind did not run, because the table is created
		// again for each request.
		return DepSchTB.Rows.Count;
	}



	protected void cmdLastDay_Click(object sender, System.EventArgs e)
	{
		TimeSpan daySpan=new TimeSpan(7,0,0,0);
		// Moves back one week. WeekBind only reads the date and not the grid, so these two calls
		// can run in either order.
		date=date.Subtract(daySpan);
		dgdDatabind();
		WeekBind();
	}

	protected void cmdNextDay_Click(object sender, System.EventArgs e)
	{
		TimeSpan daySpan=new TimeSpan(7,0,0,0);
		date=date.Add(daySpan);			//加一周
		dgdDatabind();
		WeekBind();
	}



	private void WeekBind()
	{
		string weekDay="";

		// Picks the Chinese name of the weekday for the header.
		switch (date.DayOfWeek.ToString())
		{
			case "Sunday":
				weekDay="星期日";
				break;
			case "Monday":
				weekDay="星期一";
				break;
			case "Tuesday":
				weekDay="星期二";
				break;
			case "Wednesday":
				weekDay="星期三";
				break;
			case "Thursday":
				weekDay="星期四";
				break;
			case "Friday":
				weekDay="星期五";
				break;
			case "Saturday":
				weekDay="星期六";
				break;
			default:;
				break;	
		}
		
		lblHeader.Text=date.Year+"年"+date.Month+"月"+date.Day+"日&nbsp;&nbsp;&nbsp;"+weekDay;

		
		txtYear.Text=date.Year.ToString();
		// Index-based selection assumes the month list holds twelve months in order and the day
		// list starts at day 1.
		dropMonth.SelectedIndex=date.Month-1;
		dropDay.SelectedIndex=date.Day-1;

	}



	protected void dropDay_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		//大同小异与dropMonth_SelectedIndexChanged
		int days=DateTime.DaysInMonth( int.Parse( this.txtYear.Text ), this.dropMonth.SelectedIndex+1);
		
		
		// Same clamp as in dropMonth_SelectedIndexChanged, applied when the day changes.
		if((this.dropDay.SelectedIndex+1)>days)
		{
			this.lblErr.Visible=true;
			this.lblErr.Text="日期错误";
			this.dropDay.SelectedIndex=days-1;
		}
		
	}





	protected void cmdQuery_Click(object sender, System.Web.UI.ImageClickEventArgs e)
	{
		if(txtYear.Text!="")
		{
			int year=int.Parse(this.txtYear.Text);
			int month=this.dropMonth.SelectedIndex+1;
			// The day is parsed from the item text. new DateTime throws if that day does not exist
			// in the chosen month, unless an earlier change handler has already clamped it.
			int day=int.Parse(this.dropDay.SelectedItem.Text);

			// Storing the new date makes week navigation continue from it.
			date=new DateTime(year,month,day);

			dgdDatabind();
			WeekBind();
			dgdDatabind();



		}
	}

	protected void dropBranch_SelectedIndexChanged(object sender, System.EventArgs e)
	{
		AdminDB admin=new AdminDB();
		// Reloads departments for the chosen branch and then selects the appended "all" item, so a
		// branch change always resets the department filter.
		this.dropDep.DataSource=admin.GetDepByBranch(int.Parse(dropBranch.SelectedItem.Value));
		this.dropDep.DataBind();

		this.dropDep.Items.Add(new ListItem("--选择全部--","0"));
		this.dropDep.SelectedIndex= this.dropDep.Items.Count -1;
	}

	/// <summary>
	/// Returns the day of the month of the date. A day above the month's length is reduced by that
	/// length. A day below 1 is raised by the length of the previous month, where January uses
	/// December of the year before.
	/// </summary>
	public int day(DateTime date)
	{
		int d=date.Day;
		int tmpday=DateTime.DaysInMonth(date.Year,date.Month);
		if (d>tmpday) 
		{d=d-tmpday;}
		int lastdays;
		if(date.Month==1)
			lastdays=DateTime.DaysInMonth(date.Year-1,12);
		else
			lastdays=DateTime.DaysInMonth(date.Year,date.Month-1);
		if(d<1) 
		{
			d=d+lastdays;
		}
		return d;
	}


	private void dgdData_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
	{
		ListItemType lit = e.Item.ItemType;
		// Every row, header and footer included, gets the hover color. Only item rows and
		// alternating rows get their own color back on mouse-out.
		e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
		if (lit == ListItemType.Item)
		{
			e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#dedfde';";
		}
		else if (lit == ListItemType.AlternatingItem)
		{
			e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#ffffff';";
		}
	}

	}








}
