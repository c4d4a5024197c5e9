/*
 * Lists either official documents or drafts in a paged grid. The required "draft" query value,
 * parsed as a bool, picks which set is shown. On first load, an "arcID" query value publishes that
 * draft through UpdateDraft when EmpRightCode is at least 3. Every page change, go-to-page or
 * delete sets the grid's CurrentPageIndex first and then calls archivesdgDataBind, which
 * re-queries, rebinds and refreshes the page labels through ShowStatsPage. That order matters
 * because PageCount and the shown page only reflect the latest bind.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IThn.WebModules.Archives.Business;

namespace ralralix.Webs.ArchivesMg
{
	/// <summary>
	/// DraftArchies 的摘要说明。
	/// </summary>
    public class DraftArchies : PageBase
    {
        protected System.Web.UI.WebControls.Label draftSign;
        protected System.Web.UI.WebControls.DataGrid archivesdg;
        private string strSign;    //页面传来是草稿还是公文的参数值
        protected System.Web.UI.WebControls.Button btnGo;
        protected System.Web.UI.WebControls.TextBox txtGoPage;
        protected Label lblPageCount;
        protected Label lblCurrentIndex;
        protected LinkButton btnLast;
        protected LinkButton btnNext;
        protected LinkButton btnPrev;
        protected LinkButton btnFirst;
        /// <summary>
        /// Reassigned from the query string on every archivesdgDataBind call.
        /// </summary>
        private bool blSign;       //公文和草稿的标识码，布尔类型

        private void Page_Load(object sender, System.EventArgs e)
        {
            PageBegin("正式公文", true);
            //初始化
            //对公文标志码和操作进行绑定

            strSign=Request.Params["draft"].ToString().Trim();
            // bool.Parse accepts only "true" or "false" in any letter case; any other value throws
            // FormatException. A missing "draft" value already throws on the ToString call above,
            // and neither exception is caught here.
            blSign=bool.Parse(strSign);
            string strArcID="";
            try
            {
                // Request.Params returns null for a missing key, so ToString throws and the catch
                // below turns an absent arcID into an empty string.
                strArcID=Request.Params["arcID"].ToString().Trim();                
            }
            catch(System.NullReferenceException)
            {
                strArcID="";
            }
            if(!Page.IsPostBack)
            {
                if(blSign)
                {
                    draftSign.Text="草稿公文";
                }
                else
                {
                    draftSign.Text="正式公文";
                }
                //档案id存在，发布草稿公文
                if(strArcID!="")
                {
                    // Publishing requires an EmpRightCode of 3 or more; lower codes get an alert,
                    // and the list is still bound below.
                    if(EmpRightCode>=3)
                    {
                        // int.Parse throws on a non-numeric arcID. Publishing happens only on the
                        // first request, so later postbacks on the same URL do not repeat it.
                        this.UpdateDraft(int.Parse(strArcID));
                    }
                    else
                    {
                        Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
                    }
                }                
                //绑定公文信息
                this.archivesdgDataBind();
            }
        }
        /// <summary>
        /// Each archivesdgDataBind call overwrites blSign from the query string, so a value
        /// assigned here does not change which set is listed.
        /// </summary>
        public bool BlSign
        {
            set{blSign=value;}
            get{return blSign;}
        }
        /// <summary>
        /// 绑定公文信息
        /// </summary>
        public void archivesdgDataBind()
        {
            strSign=Request.Params["draft"].ToString().Trim();
            blSign=bool.Parse(strSign);            
            Archives arcs=new Archives();
            // The draft flag is the only filter, so the grid shows drafts when "draft" is true and
            // official documents when it is false.
            arcs.Arc_DraftSign=blSign;
            this.archivesdg.DataSource=arcs.SelectConditionArchiveses().Tables[0].DefaultView;
            this.archivesdg.DataBind();
            // Called after DataBind so the labels use the PageCount of the rows just bound.
            this.ShowStatsPage();
        }
        /// <summary>
        /// 将草稿公文正式化
        /// </summary>
        /// <param name="arcID">草稿id</param>
        public void UpdateDraft(int arcID)
        {
            Archives newDraft=new Archives(arcID);
            newDraft.UpdateDraftArchives();
            //写日志
            WriteOptLog("将草稿公文"+newDraft.Arc_Title+"正式发布");
        }
        private void PagerButtonClick(object sender, EventArgs e)
        {
            string arg = ((LinkButton)sender).CommandArgument;
            switch (arg)
            {
                case "next":
                    //下一页
                    if (this.archivesdg.CurrentPageIndex < (this.archivesdg.PageCount - 1)) this.archivesdg.CurrentPageIndex++;
                    break;

                case "prev":
                    if (this.archivesdg.CurrentPageIndex > 0) this.archivesdg.CurrentPageIndex--;
                    break;

                // Matches the CommandArgument literal "fist" and returns to the first page.
                case "fist":
                    this.archivesdg.CurrentPageIndex = 0;
                    break;

                case "last":
                    this.archivesdg.CurrentPageIndex = this.archivesdg.PageCount - 1;
                    break;

                default:
                    // Any other CommandArgument is read as a zero-based page index;
                    // Convert.ToInt32 throws FormatException on non-numeric text.
                    this.archivesdg.CurrentPageIndex = Convert.ToInt32(arg);
                    break;
            }
            this.archivesdgDataBind();
        }
        /// <summary>
        /// 显示页面统计信息
        /// </summary>
        public void ShowStatsPage()
        {
            // The grid index is zero-based, so it is shown plus one: index 2 with PageCount 7
            // reads 第：3页 and 共：7页.
            this.lblCurrentIndex.Text = "[<font color='blue'>当前为第：" + (this.archivesdg.CurrentPageIndex + 1) + "页</font>]";
            this.lblPageCount.Text = "[<font color='blue'>共：" + this.archivesdg.PageCount + "页</font>]";
        }
        /// <summary>
        /// 转到指定下标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGo_Click(object sender, System.EventArgs e)
        {
            if (txtGoPage.Text.Trim() != "")
            {
                // The box holds a one-based page number, so "3" becomes index 2; int.Parse throws
                // on non-numeric text.
                int gopage = int.Parse(txtGoPage.Text.Trim()) - 1;
                // An out-of-range number leaves the current page as it is, but the grid is still
                // rebound.
                if (gopage >= 0 && gopage < this.archivesdg.PageCount)
                {
                    this.archivesdg.CurrentPageIndex = gopage;//数组从零开始
                }
            }
            this.archivesdgDataBind();
        }

        #region Web 窗体设计器生成的代码
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            // InitializeComponent runs before base.OnInit, so the grid, pager and Load handlers
            // are attached before later page events fire.
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.archivesdg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.archivesdg_PageIndexChanged);
            this.archivesdg.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.archivesdg_DeleteCommand);
            this.archivesdg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.archivesdg_ItemDataBound);
            this.btnFirst.Click += new EventHandler(PagerButtonClick);
            this.btnPrev.Click += new EventHandler(PagerButtonClick);
            this.btnNext.Click += new EventHandler(PagerButtonClick);
            this.btnLast.Click += new EventHandler(PagerButtonClick);
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void archivesdg_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            int departmentid=0;
            string archivesTitle;				
            // Only EmpRightCode 4 may delete; any other code gets an alert, and nothing is
            // removed.
            if(EmpRightCode==4)
            {
                // Cell 0 holds the document ID and cell 1 its title, so the grid's first two
                // columns must keep that order.
                departmentid=Convert.ToInt32(e.Item.Cells[0].Text);
                archivesTitle=e.Item.Cells[1].Text;
                Archives arc=new Archives(departmentid);
                arc.DeleteArchives();
                //写日志
                WriteOptLog("删除公文"+archivesTitle+"信息");
                // When the deleted row was the only one on a later page, the index steps back one
                // page so the rebind does not ask for a page past the end. For example, index 3
                // with one row becomes 2.
                if(this.archivesdg.Items.Count==1 && this.archivesdg.CurrentPageIndex>0)
                    this.archivesdg.CurrentPageIndex--;
                this.archivesdgDataBind();
               
            }
            else
            {
                Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
            }
        }

        private void archivesdg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            //单元素绑定事件
            if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                //将此链接Button、显示图片绑定
                LinkButton button1=(LinkButton)e.Item.FindControl("LinkButton1");
                // Runs only for data rows, since header, footer and pager rows carry no
                // LinkButton1. Returning the confirm result cancels the delete postback when the
                // user declines.
                button1.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
            }
        }

		private void archivesdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
            //设置翻页下标
            this.archivesdg.CurrentPageIndex=e.NewPageIndex;
            // NewPageIndex comes from the grid's built-in pager; rebinding is needed for the new
            // page to render.
            this.archivesdgDataBind();
		}

	}//Class结束
}//namespace结束
