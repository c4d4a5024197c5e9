/*
 * Shows the details of one download record, chosen by an integer id from the first request
 * parameter, and links to Download.aspx with the record's file name. The uploader's id is turned
 * into a name through GetEmpName, which reads the "EmpName" column of the row returned by
 * AddressList.SelectName. Text values are HTML-encoded before they go into the labels, so they
 * display as plain text.
 */
namespace ralralix.Webs.SmartMenu
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Business = IThn.WebModules.SmartMenu.Business;

	/// <summary>
	///		DetailDownload 的摘要说明。
	/// </summary>
	public class DetailDownload:PageBase
	{
		protected System.Web.UI.WebControls.Label Category;
		protected System.Web.UI.WebControls.Label Person;
		protected System.Web.UI.WebControls.Label Click;
		protected System.Web.UI.WebControls.Label downDate;
		protected System.Web.UI.WebControls.Label Introduction;
		protected System.Web.UI.WebControls.HyperLink down;
		protected System.Web.UI.WebControls.Label Name;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included. Request.Params combines the query string,
			// form, cookies and server variables in that order, so the id must be the first
			// query-string key.
			int id = int.Parse(Request.Params[0].ToString());
			Business.Download dow = new Business.Download(id);
			Category.Text = HttpUtility.HtmlEncode(dow.Dow_Category);
			Person.Text = HttpUtility.HtmlEncode(GetEmpName(dow.Dow_Person));
			Click.Text = dow.Dow_Click.ToString();
			downDate.Text = dow.Dow_Date.ToShortDateString();
			Name.Text = HttpUtility.HtmlEncode(dow.Dow_Name);
			Introduction.Text = HttpUtility.HtmlEncode(dow.Dow_Introduction);
			down.NavigateUrl = "Download.aspx?file="+dow.Dow_FileName;
		}

		public string GetEmpName(int empID)
		{
			Business.AddressList address = new Business.AddressList();			
			System.Data.DataRow dr = address.SelectName(empID);
			return dr["EmpName"].ToString();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


	}
}
