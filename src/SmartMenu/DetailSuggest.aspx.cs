/*
 * Shows one suggestion with its replies and lets the user post a reply. Page_Load and Create_Click
 * both read the item id from the first request parameter, so the page must be requested with that
 * id first. On first load the title, date, author and body come from FormInfo and the reply list
 * is bound. Create_Click saves a ForumReturn for the current employee and rebinds the list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Xgcnet.WebModules;
using IThn.WebModules.SmartMenu.Business;

namespace ralralix.Webs.SmartMenu
{
	/// <summary>
	/// DetailSuggest 的摘要说明。
	/// </summary>
	public class DetailSuggest : PageBase
	{
		protected System.Web.UI.WebControls.Table ShowContent;
		protected System.Web.UI.WebControls.Label fmName;
		protected System.Web.UI.WebControls.Label frDate;
		protected System.Web.UI.WebControls.Label fmTitle;
		protected System.Web.UI.WebControls.DataList returndg;
		protected System.Web.UI.WebControls.TextBox content;
		protected System.Web.UI.WebControls.Button Create;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// PageBegin from the base class runs on every request, postbacks included, before any
			// binding.
			PageBegin("合理化建议",false);
			if(!( Page.IsPostBack ))
			{
				// Request.Params[0] must hold an integer, or Convert.ToInt32 throws.
				int id = Convert.ToInt32(Request.Params[0].ToString().Trim());
				FormInfo fmInfo = new FormInfo(id);
				frDate.Text = fmInfo.For_Date.ToShortDateString();
				fmTitle.Text = Server.HtmlEncode(fmInfo.For_Title);
				string fcontent = fmInfo.For_Content;
				// Encoding comes first so the &nbsp; and <br> added afterwards stay as markup; for
				// example, "a  b\r\nc" becomes a&nbsp;&nbsp;b<br>c.
				fcontent = Server.HtmlEncode(fcontent);
				fcontent = fcontent.Replace(" ","&nbsp;"); 
				fcontent = fcontent.Replace("\r\n","<br>");
				ShowContent.Rows[0].Cells[0].Text = fcontent;

				returndgDataBind(id);
				fmName.Text = GetEmpName(fmInfo.For_UserID);

			}
		}

		/// <summary>
		/// 回复信息列表
		/// </summary>
		public void returndgDataBind(int forID)
		{
			ForumReturn foreturn = new ForumReturn();
			foreturn.For_ID = forID;
			
			returndg.DataSource = foreturn.SelectForumReturns().Tables[0].DefaultView;
			returndg.DataBind();
		}

		/// <summary>
		/// This overload accepts any value whose ToString parses as an int, such as a bound field;
		/// both overloads read the EmpName column of the row SelectName returns.
		/// </summary>
		public string GetEmpName(object empID)
		{
			AddressList addressList = new AddressList();
			DataRow dr = addressList.SelectName(int.Parse(empID.ToString()));
			return dr["EmpName"].ToString();
		}
		public string GetEmpName(int empID)
		{
			AddressList addressList = new AddressList();
			DataRow dr = addressList.SelectName(empID);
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
			this.Create.Click += new System.EventHandler(this.Create_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Create_Click(object sender, System.EventArgs e)
		{
		 
			if( content.Text.Trim() != "" )
			{
				int id = Convert.ToInt32(Request.Params[0].ToString().Trim());

				ForumReturn foreturn = new ForumReturn();
  
				foreturn.For_ID = id;
				// Empid comes from PageBase as a string and must parse as an integer.
				foreturn.Ret_UserID = int.Parse(Empid);
				foreturn.Ret_Content = content.Text.Trim();
				foreturn.Ret_Date = DateTime.Now;
				int result = foreturn.Create();
 
				// Only -1 from Create counts as failure; any other value rebinds the replies so
				// the new one appears.
				if ( result != -1)
				{
					returndgDataBind(id);
				}
				else
				{					
					JScript.Alert("添加失败！", -1);
				}				
			}
			else
			{
				JScript.Alert("回复内容不能为空！", -1);
			}
		}
	}
}
