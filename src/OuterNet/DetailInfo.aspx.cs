/*
 * Shows one outer-site article read-only. On the first request it loads an Info by the integer in
 * the request's first parameter and fills labels with its date, address, origin, title and click
 * count. An empty subtitle hides the subtitle label; otherwise it is shown after a dashed prefix.
 * The content goes into the first cell of Table2 as HTML, exactly as stored.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Xgcnet.WebModules;
using ralralix.BLL;
using ralralix.DA;
using AspWebControl;
using FreeTextBoxControls;
using IThn.WebModules.OuterNet.Business;

namespace ralralix.Webs.OuterNet
{
	/// <summary>
	/// DetailInfo 的摘要说明。
	/// </summary>
	public class DetailInfo : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlTable Table2;
		protected System.Web.UI.WebControls.Label pubDate;
		protected System.Web.UI.WebControls.Label netAddress;
		protected System.Web.UI.WebControls.Label Origin;
		protected System.Web.UI.WebControls.Label title;
		protected System.Web.UI.WebControls.Label subTitle;
		protected System.Web.UI.WebControls.Label click;
		protected System.Web.UI.HtmlControls.HtmlTable Table1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("外网管理",true);

			if(!this.Page.IsPostBack)
			{
				string outID=Request.Params[0].ToString();

				Info info=new Info(int.Parse(outID));

				pubDate.Text=info.Out_Date.ToString();
				
				netAddress.Text=info.Out_NetAddress;
				
				Origin.Text=info.Out_Origin;

				title.Text=info.Out_Title;

				if(info.Out_SubTitle!="")
				{
				    subTitle.Text="---------"+info.Out_SubTitle;
				}
				else
				{
				    subTitle.Visible=false;
				}

				click.Text=info.Out_Click.ToString();

				string strTemp=info.Out_Content;
				
				// Content saved from the FreeTextBox editor on the create and update pages is
				// already markup, so it is assigned as InnerHtml without encoding.
				Table2.Rows[0].Cells[0].InnerHtml=strTemp;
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
