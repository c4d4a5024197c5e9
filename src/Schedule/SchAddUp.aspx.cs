/*
 * Edits one schedule entry for the logged-in person. On first load the date defaults to today, is
 * replaced by the day value if given, and an existing entry's subject, content, date and time
 * replace both. The save button adds or updates through ScheduleDA and then returns to reurl.
 * QueryString lookups ignore case, so ID and id both select an existing entry.
 */
namespace ralralix.Webs.Schedule
{
	using System;
	using System.Data;
	using System.Web.UI.WebControls;
	using ralralix.DA.Schedule;

	/// <summary>
	///	显示、新建、修改一个日程（?ID= 或 ?id= 为已有日程，day 为新日程的日期），保存后回到 reurl。
	/// </summary>
	public class SchAddUp : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.TextBox txtSubject;
		protected System.Web.UI.WebControls.RequiredFieldValidator valSubject;
		protected System.Web.UI.WebControls.TextBox txtDate;
		protected System.Web.UI.WebControls.TextBox txtTime;
		protected System.Web.UI.WebControls.CustomValidator valDate;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.WebControls.Button btnSave;

		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("我的日程", false);
			if (!IsPostBack)
			{
				string id = Request.QueryString["ID"];
				txtDate.Text = Request.QueryString["day"] ?? DateTime.Today.ToString("yyyy-MM-dd");
				if (id != null)
				{
					DataRow dr = new ScheduleDA().cpschread(Convert.ToInt32(id)).Rows[0];
					txtSubject.Text = dr["subject"].ToString();
					txtContent.Text = dr["content"].ToString();
					txtDate.Text = ((DateTime)dr["fdate"]).ToString("yyyy-MM-dd");
					txtTime.Text = ((DateTime)dr["fdate"]).ToString("HH:mm");
				}
			}
		}

		private void valDate_ServerValidate(object source, ServerValidateEventArgs args)
		{
			DateTime d;
			// The date text and the time text, such as "09:30", are joined with a space and parsed
			// as one value. Text that does not parse makes the page invalid.
			args.IsValid = DateTime.TryParse(txtDate.Text + " " + txtTime.Text, out d);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// IsValid covers all validators, including valDate, so the conversion below only sees
			// text that has already parsed.
			if (!IsValid) return;
			string id = Request.QueryString["ID"];
			DateTime fdate = Convert.ToDateTime(txtDate.Text + " " + txtTime.Text);
			if (id == null)
				new ScheduleDA().cpschadd(Convert.ToInt16(Empid), txtSubject.Text, txtContent.Text, fdate);
			else
				new ScheduleDA().cpschupdate(Convert.ToInt32(id), txtSubject.Text, txtContent.Text, fdate);
			Response.Redirect(Request.QueryString["reurl"]);
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			// The handlers are wired before base.OnInit, so Load and the control events are
			// attached before any of them can fire.
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
			this.valDate.ServerValidate += new ServerValidateEventHandler(this.valDate_ServerValidate);
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
		}
		#endregion
	}
}
