/*
 * Article detail page reached from the HeadLine links of the party pages. It parses the first
 * request parameter as an id, loads the Info record and fills the labels, hiding the subtitle when
 * it is empty. It then writes the content as raw HTML into Table4's first cell. This runs on every
 * request.
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using IThn.WebModules.OuterNet.Business;

	/// <summary>
	/// Summary description for WebForm7.
	/// </summary>
	public class PartyDetails : System.Web.UI.Page
	{
		#region 页面控件声明

		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.Label click;
		protected System.Web.UI.WebControls.Label Origin;
		protected System.Web.UI.WebControls.Label pubDate;
		protected System.Web.UI.WebControls.Label netAddress;
		protected System.Web.UI.WebControls.Label subTitle;
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.HtmlControls.HtmlTable Table4;
		protected System.Web.UI.WebControls.HyperLink Hyperlink9;
		protected System.Web.UI.WebControls.HyperLink HyperLink8;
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The id must be the first query-string value, as in PartyDetails.aspx?id=12, because
			// the query string comes first in Request.Params; non-numeric text makes Int32.Parse
			// throw.
			string key=Request.Params[0].ToString();
			Info info=new Info(Int32.Parse(key));
			pubDate.Text=info.Out_Date.ToString();
			netAddress.Text=info.Out_NetAddress;
			Origin.Text=info.Out_Origin;
			title.Text=info.Out_Title;
			if(info.Out_SubTitle!="")
			{
				// A non-empty subtitle is shown after a dashed prefix.
				subTitle.Text="---------"+info.Out_SubTitle;
			}
			else
			{
				subTitle.Visible=false;
			}
			click.Text=info.Out_Click.ToString();
			string Content=info.Out_Content;//获取内容
			HtmlTableCell cell=Table4.Rows[0].Cells[0];
			// InnerHtml renders the stored content as markup rather than encoded text.
			cell.InnerHtml=Content;

		}
	}
}
