/*
 * Shows one law record, loaded by the numeric id in the first request parameter, and fills in its
 * name, subtitle, issuing department, date and body on every request.
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Xgcnet.WebModules;
	using IThn.WebModules.Law.Business;

	/// <summary>
	///		DetailPL 的摘要说明。
	/// </summary>
	public class DetailPL : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.Label subTitle;
		protected System.Web.UI.WebControls.Label netAddress;
		protected System.Web.UI.WebControls.Label pubDate;
		protected System.Web.UI.HtmlControls.HtmlTable Table2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			string id=Request.Params[0].ToString();
			// int.Parse throws if the parameter is not an integer.
			LawConsultation L_law=new LawConsultation(int.Parse(id));
			title.Text=L_law.Law_Name;
			// An empty subtitle hides its label instead of showing the dashes alone.
			if(L_law.Law_Title!="")
			{
				subTitle.Text="---------"+L_law.Law_Title;
			}
			else
			{
				subTitle.Visible=false;
			}
			netAddress.Text=L_law.Law_PubDepartment;
			pubDate.Text=L_law.Law_PubDate.ToShortDateString();

			// The body is written as inner HTML, so its stored markup renders as markup rather
			// than as text.
			Table2.Rows[0].Cells[0].InnerHtml=L_law.Law_Content;
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
