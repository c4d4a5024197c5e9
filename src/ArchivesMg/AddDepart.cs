/*
 * Adds either a department name or a category term, chosen by the "id" query value: "droplst2"
 * selects the category term, and any other value selects the department. Page_Load sets the
 * caption on the first request only. Button1_Click saves the trimmed text through the matching
 * business object and redirects to ShowDepart.aspx. CancelButton_Click makes the same redirect
 * without saving. Both handlers pass the selected, id, formname and postBack query values back
 * unchanged. Empty input shows a message in Label1 and saves nothing.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace ralralix.Webs.ArchivesMg
{
	/// <summary>
	/// AddDepart 的摘要说明。
	/// </summary>
	public class AddDepart : System.Web.UI.Page
	{
		/// <summary>
		/// Its trimmed text is what gets saved.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox departName;
		/// <summary>
		/// Caption whose wording depends on the mode.
		/// </summary>
		protected System.Web.UI.WebControls.Label lblname;
		/// <summary>
		/// Shows the empty-input message.
		/// </summary>
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Button CancelButton;
		protected System.Web.UI.WebControls.Button Button1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
               
                // Button1_Click reads this same value again, so the caption and the save target
                // always match.
                string id = Request.QueryString["id"];
                // Runs only on the first request; on postbacks the label keeps its text through
                // view state.
                if (id == "droplst2")
                {
                    lblname.Text = "类属词：";
                }
                else
                {
                    lblname.Text = "机关名称：";
              
                }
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// These values only pass through to the redirect; a missing one is concatenated as an
			// empty string.
			string sel=Request.QueryString["selected"];
		  string checkid=Request.QueryString["id"];
		  string fname=Request.QueryString["formname"];
		  string postBack=Request.QueryString["postBack"];
		    if (departName.Text != "") 
		    {
                if(checkid!="droplst2")
                {
                    IThn.WebModules.Archives.Business.Department depart = new IThn.WebModules.Archives.Business.Department();
                    depart.Depname = departName.Text.Trim();
                    depart.Create();
                }
                else
                {
                    // Category terms are stored as maintenance records under a fixed category
                    // value.
                    IThn.WebModules.DataMaintenance.Business.DataMaintenance bl = new IThn.WebModules.DataMaintenance.Business.DataMaintenance();
                    bl.Mai_Category = "类属词";
                    bl.Mai_Content = departName.Text.Trim();
                    bl.Create();
                }
			    //返回父窗口
			    Response.Redirect("ShowDepart.aspx?selected="+sel+"&id="+checkid+"&formname="+fname+"&postBack="+postBack);
                
            }
		    else
		    {
                // The mode test picks the message, just as it picks the save target.
                if (checkid =="droplst2")
                {
                Label1.Text = "类属词不能空！";
                }
                else
                {
                    Label1.Text = "机关名称不能空！";
                }
               
		    }
		}

		/// <summary>
		/// Returns to the same ShowDepart.aspx address as a successful save, without writing
		/// anything.
		/// </summary>
		private void CancelButton_Click(object sender, System.EventArgs e)
		{
            string sel = Request.QueryString["selected"];
            string checkid = Request.QueryString["id"];
            string fname = Request.QueryString["formname"];
            string postBack = Request.QueryString["postBack"];
            //返回父窗口
            Response.Redirect("ShowDepart.aspx?selected=" + sel + "&id=" + checkid + "&formname=" + fname + "&postBack=" + postBack);
		}
	}
}
