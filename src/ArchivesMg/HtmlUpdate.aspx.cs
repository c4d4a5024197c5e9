/*
 * Lets a user edit a document's stored HTML in a rich-text editor and regenerate its static pages.
 * Page_Load fills the editor and the hidden fileName field from the Archives record whose ID is
 * the first value in Request.Params. Create_Click saves the edited HTML, writes print and preview
 * pages derived from Arc_HtmlPath, then passes HtmlUpdate.aspx?arcID=... to the success alert.
 * Button1_Click opens the preview page built from the same path.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IThn.WebModules.Archives.Business;

namespace ralralix.Webs.ArchivesMg
{
	/// <summary>
	/// HtmlUpdate 的摘要说明。
	/// </summary>
    public class HtmlUpdate : PageBase
    {
        protected FreeTextBoxControls.FreeTextBox FreeTextBox1;
        protected System.Web.UI.HtmlControls.HtmlInputHidden fileName;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Create;

        private void Page_Load(object sender, System.EventArgs e)
        {
            PageBegin("公文处理", true);     
            if(!Page.IsPostBack)
            {
                string strArcID="";
                try
                {
                    // Reads by position, not by name, so the ID must be the first parameter, as in
                    // the HtmlUpdate.aspx?arcID=... address used below. An empty value leaves the
                    // editor and fileName unset.
                    strArcID=Request.Params[0].ToString();                
                }
                catch(System.NullReferenceException)
                {
                    strArcID="";                    
                }                
                if(strArcID!="")
                {
                    Archives arc=new Archives(int.Parse(strArcID));
                    this.FreeTextBox1.Text=arc.Arc_Html;                    
                    this.fileName.Value=arc.Arc_HtmlPath;
                }
            }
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
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            this.Create.Click += new System.EventHandler(this.Create_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Create_Click(object sender, System.EventArgs e)
        {
            //执行操作
            if(EmpRightCode>=2)
            {
                string strArcID="";
                try
                {
                    strArcID=Request.Params[0].ToString();                
                }
                catch(System.NullReferenceException)
                {
                    strArcID="";                    
                }
                if(strArcID!="")
                {
                    Archives arc=new Archives(int.Parse(strArcID));
                    arc.Arc_Html=FreeTextBox1.Text;
                    // The database copy is updated before any static file is written, so it has
                    // already changed if a later step throws.
                    arc.UpdateHtmlSignleArchives();
                    //写日志
                    WriteOptLog("html方式修改公文"+arc.Arc_Title+"信息");
                    //档案公开
                    System.Text.StringBuilder strHtml=new System.Text.StringBuilder("[head] "+FreeTextBox1.Text);
                
                    string filename=arc.Arc_HtmlPath;
                    // Both copies start from "[head] " plus the editor text. The Replace calls
                    // below then put the text returned by ReadModel("Common") or
                    // ReadModel("Preview") in front of the body.
                    System.Text.StringBuilder strHtmlTmpPrint=new System.Text.StringBuilder(strHtml.ToString());	//转换编辑信息传给cxcl的信息
                    System.Text.StringBuilder strHtmlTmpPre=new System.Text.StringBuilder(strHtml.ToString());	//转换编辑信息传给cxcl的信息
                    strHtmlTmpPrint.Replace("[head]",CreateBaseInfo.ReadModel("Common"));                                 
                    strHtmlTmpPre.Replace("[head]",CreateBaseInfo.ReadModel("Preview"));                                 

                    // Drops the last four characters of Arc_HtmlPath, such as ".htm": "a12.htm"
                    // gives the base name "a12" and the preview name "a12pre". A path shorter than
                    // four characters makes Substring throw.
                    CreateBaseInfo.AddStaticWeb(strHtml,filename.Substring(0,filename.Length-4)+"pre");                                         
                    // The version with the "Common" text in front is written under the base name.
                    CreateBaseInfo.AddStaticWeb(strHtmlTmpPrint,filename.Substring(0,filename.Length-4));
                    // The version with the "Preview" text in front is written under the "pre" name
                    // that Button1_Click opens.
                    CreateBaseInfo.AddStaticWeb(strHtmlTmpPre,filename.Substring(0,filename.Length-4)+"pre");//副							
                    Xgcnet.WebModules.JScript.Alert("更新成功！","HtmlUpdate.aspx?arcID="+strArcID);
                }
            }
            else
            {
                Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
            }
        }

        private void Button1_Click(object sender, System.EventArgs e)
        {
            string strArcID="";
            try
            {
                strArcID=Request.Params[0].ToString();                
            }
            catch(System.NullReferenceException)
            {
                
                strArcID="";
                
            }
            // int.Parse throws when the ID is empty or non-numeric.
            Archives arc=new Archives(int.Parse(strArcID));
            // Builds the preview address the same way Create_Click names the file, so Arc_HtmlPath
            // "a12.htm" opens "HtmlFd/a12pre.htm".
            Xgcnet.WebModules.JScript.LoadIndexPage("HtmlFd/"+arc.Arc_HtmlPath.Substring(0,arc.Arc_HtmlPath.Length-4)+"pre"+".htm",this.Page);
        }
	}//class
}//namespace
