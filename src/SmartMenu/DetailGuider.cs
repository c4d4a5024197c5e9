namespace ralralix.Webs.SmartMenu
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Business = IThn.WebModules.OuterNet.Business;

	/// <summary>
	///		DetailGuider 的摘要说明。
	/// </summary>
	public class DetailGuider : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label click;
		protected System.Web.UI.HtmlControls.HtmlTable Table2;
		protected System.Web.UI.WebControls.Label Origin;
		protected System.Web.UI.WebControls.Label pubDate;
		protected System.Web.UI.WebControls.Label netAddress;
		protected System.Web.UI.WebControls.Label subTitle;
		protected System.Web.UI.WebControls.Label title;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!this.Page.IsPostBack)
			{
				int outID = int.Parse(Request.Params[0].ToString());
				Business.Info info = new Business.Info(outID);
				// Uses the current culture's default date and time format.
				pubDate.Text = info.Out_Date.ToString();
				netAddress.Text = HttpUtility.HtmlEncode(info.Out_NetAddress);
				Origin.Text  = HttpUtility.HtmlEncode(info.Out_Origin);
				title.Text	= HttpUtility.HtmlEncode(info.Out_Title);
				if(info.Out_SubTitle!="")
				{
					subTitle.Text = "---------" + HttpUtility.HtmlEncode(info.Out_SubTitle);
				}
				else
				{
					subTitle.Visible = false;
				}
				click.Text = info.Out_Click.ToString();

				// The content is set as InnerHtml rather than encoded, so its markup renders as
				// HTML and editor attributes such as colspan take effect.
				string content = info.Out_Content;
				//解决添加编辑器 中colspan='2'属性不能用的问题
				Table2.Rows[0].Cells[0].InnerHtml =content;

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
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
