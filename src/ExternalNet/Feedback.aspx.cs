/*
 * Shows a feedback form and two side grids of headlines, and stores each submission as a new
 * feedback record. The side grids are bound once, on the first request. Appeal_Click copies the
 * form fields into the feedback object, stamps it with the server time and calls Create, then
 * alerts success or failure.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Xgcnet.WebModules;

namespace ralralix.Webs.ExternalNet
{
	/// <summary>
	/// Feedback 的摘要说明。
	/// </summary>
	public class Feedback : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Button Appeal;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RegularExpressionValidator RegularExpressionValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox Zip;
		protected System.Web.UI.WebControls.TextBox Address;
		protected System.Web.UI.WebControls.TextBox Phone;
		protected System.Web.UI.WebControls.TextBox Email;
		protected System.Web.UI.WebControls.TextBox Content;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.DataGrid infoPut;
		protected System.Web.UI.WebControls.DataGrid infoKnow;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)
			{
				// Each call passes a category with 7 and 10 to GetHeadlines through DGBind; on
				// postbacks the grids keep what their view state holds.
				DGBind(infoKnow,"信息知识",7,10);
				DGBind(infoPut,"信息化推进",7,10);
			}
		}
		/// <summary>
		/// 获取首页头条相关信息；
		/// </summary>
		/// <param name="dg"></param>
		/// <param name="Inf_Category"></param>
		/// <param name="NumbFont"></param>
		private void DGBind(DataGrid dg,string Inf_Category,int NumbFont,int rsCount)
		{	
			// The type is fully qualified because only Xgcnet.WebModules is imported; the grid
			// binds whatever GetHeadlines returns.
			IThn.WebModules.OuterNet.Business.Info M_Info=new IThn.WebModules.OuterNet.Business.Info();
			dg.DataSource=M_Info.GetHeadlines(Inf_Category,NumbFont,rsCount);
			dg.DataBind();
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
			this.Appeal.Click += new System.EventHandler(this.Appeal_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		#region 其他方法
		private void Appeal_Click(object sender, System.EventArgs e)
		{
			IThn.WebModules.OuterNet.Business.SugstFeedback M_s=new IThn.WebModules.OuterNet.Business.SugstFeedback();
			M_s.Fee_Title=Title.Text.Trim();
			// Content is kept as typed, while the other fields are trimmed.
			M_s.Fee_Content=Content.Text;
			M_s.Fee_Name=Name.Text.Trim();
			M_s.Fee_Phone=Phone.Text.Trim();
			M_s.Fee_Email=Email.Text.Trim();
			M_s.Fee_Address=Address.Text.Trim();
			M_s.Fee_Zip=Zip.Text.Trim();
			// The submission time comes from the server clock, not from the form.
			M_s.Fee_DateTime=System.DateTime.Now;
			// Create returns -1 on failure; any other value counts as success, and the alert is
			// then given the index page path.
			int rs=M_s.Create();
			if(rs!=-1)
			{
				JScript.Alert("反馈成功！","../Index.aspx");
			}
			else
			{
				JScript.Alert("反馈Ss失败！",-1);
			}
		}
		#endregion

	}
}
