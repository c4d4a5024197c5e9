/*
 * Runs a small popup that adds a new index term and hands it back to the page that opened it.
 * Page_Load picks the term type from the "id" query value (droplst1 or droplst3) and labels the
 * box. It makes the OK button call a matching function on window.opener, passing the form name,
 * the id and the hidden cateValue field. Query values go through ScriptString or ScriptLiteral
 * before being spliced into that script. Create_Click saves the term and, on success, copies it
 * into cateValue, so OK passes the newly saved term back.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IThn.WebModules.DataMaintenance.Business;

namespace ralralix.Webs.ArchivesMg
{
	/// <summary>
	/// MaintenanceCategory 的摘要说明。
	/// </summary>
    public class MaintenanceCategory : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Button CancelButton;
        protected System.Web.UI.WebControls.Button Create;
        protected System.Web.UI.WebControls.TextBox content;
        protected System.Web.UI.WebControls.Label lblMsg;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden cateValue;
        protected System.Web.UI.WebControls.Button OKButton;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            if (!Page.IsPostBack)
            {
                string selectValue = Request.QueryString["selected"];
                string selectedId = Request.QueryString["id"];
                string formName = ScriptString(Request.QueryString["formname"]);
                string postBack = ScriptLiteral(Request.QueryString["postBack"]);
                // Any other id leaves the label and the OK button untouched, so OK calls no opener
                // function.
                if (selectedId == "droplst1")
                {
                    Label1.Text = "类别词";
                    // formName is escaped for a single-quoted string and postBack is reduced to a
                    // literal. selectedId can only be "droplst1" inside this branch, so it is
                    // spliced in as is.
                    OKButton.Attributes.Add("onClick","window.opener.SetIndexCategory('" + formName + "','" + selectedId + "', document.Category.cateValue.value," + postBack + ");");
                }
                else if (selectedId == "droplst3")
                {
                    Label1.Text = "形式词";
                    OKButton.Attributes.Add("onClick","window.opener.SetIndexCategory3('" + formName + "','" + selectedId + "', document.Category.cateValue.value," + postBack + ");");
                }
                CancelButton.Attributes.Add("onClick","CloseWindow()");
            }
        }

        /// <summary>
        /// 将值转为脚本字符串内容
        /// </summary>
        private static string ScriptString(string value)
        {
            // Null becomes an empty string, so the script still receives a quoted ''.
            if(value==null)
            {
                return "";
            }
            System.Text.StringBuilder sb=new System.Text.StringBuilder();
            foreach(char c in value)
            {
                // char.IsLetterOrDigit also accepts non-ASCII letters such as Chinese characters,
                // which pass through unchanged.
                if(char.IsLetterOrDigit(c) || c=='_' || c=='.' || c=='-')
                {
                    sb.Append(c);
                }
                else
                {
                    sb.Append("\\u"+((int)c).ToString("x4"));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 将值转为脚本布尔或数字字面量
        /// </summary>
        private static string ScriptLiteral(string value)
        {
            // This is an exact, case-sensitive match, so "True" falls through and, because it
            // contains non-digits, becomes false.
            if(value=="true" || value=="false")
            {
                return value;
            }
            if(value!=null && value.Length>0)
            {
                foreach(char c in value)
                {
                    // Only ASCII digits count: "12" is returned as 12, while "1a" and "-1" give
                    // false.
                    if(c<'0' || c>'9')
                    {
                        return "false";
                    }
                }
                return value;
            }
            // Null and empty input give false, so the generated call always has an argument in
            // that position.
            return "false";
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
            string selectedId = Request.QueryString["id"];
            if(content.Text.Trim() != "")
            {
                int result;
                IThn.WebModules.DataMaintenance.Business.DataMaintenance dm=new IThn.WebModules.DataMaintenance.Business.DataMaintenance();
                // Unlike Page_Load, any id other than droplst1 is saved as 形式词.
                if(selectedId == "droplst1")
                {
                    dm.Mai_Category="类别词";
                }
                else
                {
                    dm.Mai_Category="形式词";
                }
                dm.Mai_Content=content.Text.Trim();
                result=dm.Create();
                // The business call signals failure with -1; any other return counts as success.
                if(result != -1)
                {
                    // The trimmed term stored here is what the OK button's script reads as
                    // document.Category.cateValue.value.
                    cateValue.Value = content.Text.Trim();
                    lblMsg.Text = "添加成功";
                }
                else
                {
                    Xgcnet.WebModules.JScript.Alert("添加失败！",-1);
                }
                
            }
            else
            {
                if(selectedId == "droplst1")
                {
                    lblMsg.Text = "类别词不能为空！";
                }
                else
                {
                    lblMsg.Text = "形式词不能为空！";
                }
            }
        }
	}
}
