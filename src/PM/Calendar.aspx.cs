/*
 * Pop-up date picker: the opening window passes the start date, a target field id, a form name and
 * a postBack flag in the query string. On the first load the calendar is set to that date, or to
 * today if it does not parse, and the month and year lists are filled and synced with it. Each
 * later change to the calendar or to either list updates the other controls and the hidden
 * datechosen field. OK calls the opener's SetDate with the form name, field id, chosen value and
 * postBack literal.
 */
namespace ralralix.Webs.PM
{
	using System;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

	/// <summary>
	/// Calendar
	/// </summary>
	public class Calendar : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.DropDownList MonthSelect;
		protected System.Web.UI.WebControls.DropDownList YearSelect;
		protected System.Web.UI.WebControls.Calendar Cal;
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.HtmlControls.HtmlInputHidden datechosen;
		protected System.Web.UI.WebControls.Button OKButton;
		protected System.Web.UI.WebControls.Button CancelButton;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
			if(!Page.IsPostBack)
			{
				string date = Request.QueryString["selected"];
				string dateID = Request.QueryString["id"];
				string formname = Request.QueryString["formname"];
				string postBack = Request.QueryString["postBack"];

				// Weeks shown in the calendar start on Monday.
				this.Cal.FirstDayOfWeek = FirstDayOfWeek.Monday; //一星期第一天为？
				// The bare catch covers both a missing parameter (null) and text that does not
				// parse, falling back to today.
				try
				{
					this.Cal.VisibleDate = this.Cal.SelectedDate = DateTime.Parse(date);
				}
				catch
				{
					this.Cal.VisibleDate = this.Cal.SelectedDate = DateTime.Today;
				}

				// The lists must be filled first, or SelectCorrectValues finds no items to select.
				this.FillCalendarChoices();
				this.SelectCorrectValues();

				// The form name and field id are escaped for single-quoted script strings, and
				// datechosen is read when the button is clicked, not when the page is built.
				OKButton.Attributes.Add("onClick","window.opener.SetDate('"+HttpUtility.JavaScriptStringEncode(formname)+"','"+HttpUtility.JavaScriptStringEncode(dateID)+"', document.Calendar.datechosen.value,"
					+ToScriptLiteral(postBack)+");");
				CancelButton.Attributes.Add("onClick","CloseWindow()");
			}
		}

		//将回发参数转换为脚本中的布尔或整数常量
		private static string ToScriptLiteral(string value)
		{
			bool flag;
			if (bool.TryParse(value, out flag))
				return flag ? "true" : "false";
			int number;
			if (int.TryParse(value, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out number))
				return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
			return "false";
		}

		//填写月和年
		private void FillCalendarChoices()
		{
			// Starts at January 1 of the current year; only its month names and final year are
			// used.
			DateTime dt = new DateTime(DateTime.Today.Year,1,1); //一年的第一天
			//月
			for (int i=0;i<12;i++)
			{
				// Each item shows the month name in the current culture and has the month number 1
				// to 12 as its value.
				ListItem li = new ListItem(dt.ToString("MMMM"),dt.Month.ToString());
				MonthSelect.Items.Add(li);
				// After twelve steps dt is January 1 of next year, so in 2024 the year list runs
				// from 1994 to 2025.
				dt = dt.AddMonths(1);
			}
			//年
			for (int i =1994;i<=dt.Year;i++)
			{
				YearSelect.Items.Add(i.ToString()); 
			}
		}

		//选择当前日期
		private void SelectCorrectValues()
		{
			this.lblDate.Text = this.Cal.SelectedDate.ToShortDateString();
			// The date handed to the opener is the short date string in the server's culture,
			// copied from the label.
			this.datechosen.Value = this.lblDate.Text;
			// A year outside the list makes FindByValue return null, and IndexOf then gives -1.
			this.MonthSelect.SelectedIndex = this.MonthSelect.Items.IndexOf(this.MonthSelect.Items.FindByValue(this.Cal.SelectedDate.Month.ToString()));
			this.YearSelect.SelectedIndex = this.YearSelect.Items.IndexOf(this.YearSelect.Items.FindByValue(this.Cal.SelectedDate.Year.ToString()));
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.ID = "Calendar";
		}

		protected void Cal_SelectionChanged(object sender, System.EventArgs e)
		{
			// Moves the visible month along with the selection so that both stay on the same
			// month.
			Cal.VisibleDate = Cal.SelectedDate;
			SelectCorrectValues();
		}

		protected void MonthSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Picking a month selects its first day in the listed year; for example March with
			// 2020 gives 1 March 2020.
			Cal.SelectedDate = Cal.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
			SelectCorrectValues();
		}

		protected void YearSelect_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Same rule as the month list: the first day of the chosen month and year.
			Cal.SelectedDate = Cal.VisibleDate = new DateTime(Convert.ToInt32(YearSelect.SelectedItem.Value), Convert.ToInt32(MonthSelect.SelectedItem.Value), 1);
			SelectCorrectValues();
		}
		#endregion
	}
}
