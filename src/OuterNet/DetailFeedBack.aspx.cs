/*
 * Shows one stored feedback record read-only. On the first request it loads a SugstFeedback by the
 * integer in the request's first parameter and copies its fields into labels. Each text field is
 * HTML-encoded before display, and the content body is rendered into the first cell of the
 * Feedcontent table.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.BLL;
using ralralix.DA;
using AspWebControl;
using System.Data.SqlClient;
using System.Data.OleDb;
using IThn.WebModules.OuterNet.Business;

using Xgcnet.WebModules;


namespace ralralix.Webs.OuterNet
{
	/// <summary>
	/// DetailFeedBack 的摘要说明。
	/// </summary>
	public class DetailFeedBack : PageBase
	{
		protected System.Web.UI.WebControls.Label email;
		protected System.Web.UI.WebControls.Label name;
		protected System.Web.UI.WebControls.Label phone;
		protected System.Web.UI.WebControls.Label address;
		protected System.Web.UI.WebControls.Label pubdate;
		protected System.Web.UI.WebControls.Label zp;
		protected System.Web.UI.HtmlControls.HtmlTable Feedcontent;
		protected System.Web.UI.WebControls.Label title;
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("外网管理",true);

			if(!this.Page.IsPostBack)
			{
				string strTemp;

				// Takes the first entry of Request.Params by position, not by name; int.Parse
				// throws if that value is not a whole number.
				string feeID=Request.Params[0].ToString();

				SugstFeedback feedBack=new SugstFeedback(int.Parse(feeID));
				
				title.Text=Server.HtmlEncode(feedBack.Fee_Title);
				
				email.Text=Server.HtmlEncode(feedBack.Fee_Email);

				name.Text=Server.HtmlEncode(feedBack.Fee_Name);

				phone.Text=Server.HtmlEncode(feedBack.Fee_Phone);

				address.Text=Server.HtmlEncode(feedBack.Fee_Address);

				pubdate.Text=feedBack.Fee_DateTime.ToShortDateString();

				zp.Text=Server.HtmlEncode(feedBack.Fee_Zip);

				strTemp=feedBack.Fee_Content;
				// Encoding comes before the replacements, so only the inserted &nbsp; and <br> act
				// as markup. Angle brackets in the stored text arrive as entities, and each space
				// and CRLF stays visible in the HTML.
				strTemp=Server.HtmlEncode (strTemp);
				strTemp=strTemp.Replace(" ", "&nbsp;");//空格用HTML编码
				strTemp=strTemp.Replace("\r\n", "<br>");//换行用HTML编码。
							
				Feedcontent.Rows[0].Cells[0].InnerHtml=strTemp;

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
