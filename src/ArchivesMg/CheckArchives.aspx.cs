/*
 * Lists archives awaiting approval for the current employee in a paged DataGrid. It can also
 * publish a draft whose id arrives as arcID. Page_Load binds the grid on every request. On a first
 * request carrying arcID, an employee with right code 3 or more converts the draft to a formal
 * archive, marks its send record as checked, and the grid is bound again. The paging handlers only
 * change CurrentPageIndex and then call archivesdgDatabind. That method queries SendArchivsMs
 * again each time and refreshes the page labels through ShowStatsPage.
 */
namespace ralralix.Webs.ArchivesMg
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using IThn.WebModules.Archives.Business;
    using Xgcnet.WebModules;
	/// <summary>
	/// CheckArchives 的摘要说明。
	/// </summary>
	public class  CheckArchives: PageBase
	{
		protected System.Web.UI.WebControls.DataGrid archivesdg;
		protected System.Web.UI.WebControls.LinkButton btnFirst;
		protected System.Web.UI.WebControls.LinkButton btnPrev;
		protected System.Web.UI.WebControls.LinkButton btnNext;
		protected System.Web.UI.WebControls.LinkButton btnLast;
		protected System.Web.UI.WebControls.Label lblCurrentIndex;
		protected System.Web.UI.WebControls.Label lblPageCount;
		protected System.Web.UI.WebControls.TextBox txtGoPage;
		protected System.Web.UI.WebControls.Button btnGo;
		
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
			this.btnFirst.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnPrev.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnNext.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnLast.Click += new System.EventHandler(this.PagerButtonClick);
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

    
		private void Page_Load(object sender, System.EventArgs e)
		{
			   PageBegin("待批公文",true);
			   // Binding before the event handlers run means PageCount is already set when
			   // PagerButtonClick and btnGo_Click check their bounds against it.
			   archivesdgDatabind();
            string arcID="";
            try
            {
                //草稿公文id
                arcID=Request.Params["arcID"].ToString().Trim();                
            }
            catch(NullReferenceException)
            {
                // A missing arcID makes ToString throw on null, and that case is treated as having
                // no draft.
                arcID="";
            }
          
			   if(!Page.IsPostBack)
          {              
              if(arcID!="")
               {
                 //If Has Rights
                 if(EmpRightCode>=3)
                   {
                      // A non-numeric arcID makes int.Parse throw here, and that exception is not
                      // caught. The draft is made formal first; the send record is marked checked
                      // second.
                      UpdateDraft(int.Parse(arcID));                       
                      UpdateCheck(int.Parse(arcID));
                   }                 
                else  
                {
                    // Employees with a right code below 3 get an alert and nothing changes.
                    Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
                }
               
               
               }
                  
			       // Bound again so that a draft just published shows in its new state.
			       archivesdgDatabind();
		   }
           

		}



		public void archivesdgDatabind()
		{
          SendArchivsMs msgs =new SendArchivsMs();
          // Empid is parsed as an integer, and only the first table of the returned DataSet is
          // shown.
          archivesdg.DataSource =msgs.SelectSendArchives(int.Parse(Empid),"公文").Tables[0].DefaultView;
          archivesdg.DataBind();
          // Called after DataBind, because PageCount is only current once binding is done.
          ShowStatsPage();
          

           
		}


        //Update Draft Archives to Formal
        public void UpdateDraft(int arcID)
        {            
            IThn.WebModules.Archives.Business.Archives arc = new IThn.WebModules.Archives.Business.Archives(arcID);
            arc.UpdateDraftArchives();
            WriteOptLog(EmpName +"将草稿公文"+arc.Arc_Title+"正式发布");
        }

        //Update  Update_Status
        public void UpdateCheck(int arcID)
        {
            IThn.WebModules.Archives.Business.SendArchivsMs msgs = new IThn.WebModules.Archives.Business.SendArchivsMs();
            msgs.UpdateCheckSendArchive(arcID);
        }


        #region 分页代码
        private void PagerButtonClick(object sender, System.EventArgs e)
        {
            // "next" and "prev" stay within range: on index 2 of 3 pages, "next" leaves the index
            // at 2. Any argument without a named case is parsed as a zero-based page index, and a
            // non-numeric one throws FormatException.
            string arg = ((LinkButton) sender).CommandArgument;
            switch (arg)
            {
                case "next": 
                {
                    if (archivesdg.CurrentPageIndex < (archivesdg.PageCount - 1) ) 
                    {
                        archivesdg.CurrentPageIndex += 1;
                    }
                    break;
                }
                case "prev": 
                {
                    if (archivesdg.CurrentPageIndex > 0) 
                    {
                        archivesdg.CurrentPageIndex -=1;
                    }
                    break;
                }

                case "fist": 
                {
                    archivesdg.CurrentPageIndex = 0; 
                    break;
                }
                case "last": 
                {
                    archivesdg.CurrentPageIndex = (archivesdg.PageCount - 1);
                    break;
                }

                default: 
                {
                    archivesdg.CurrentPageIndex = Convert.ToInt32(arg);
                    break;
                }
            }
            // Bound again so the grid shows the newly chosen page.
            archivesdgDatabind();
        }

        /// <summary>
        /// 设置statsPage的情况
        /// </summary>
        public void ShowStatsPage()
        {
            // Shows the page number counted from 1, so index 0 shows as page 1.
            lblCurrentIndex.Text= "[<font color='blue'>当前为第：" + (archivesdg.CurrentPageIndex + 1) + "页</font>]" ;
            lblPageCount.Text ="[<font color='blue'>共：" + archivesdg.PageCount +"页</font>]";  
        }

        private void btnGo_Click(object sender, System.EventArgs e)
        {
            if (txtGoPage.Text.Trim() != "")
            {
                // -1 marks invalid input. With 4 pages, an entry of "5" gives index 4, fails the
                // range check, and the page stays as it was.
                int pageIndex = -1;
                try
                {
                    pageIndex = int.Parse(txtGoPage.Text.Trim()) - 1;
                }
                catch (FormatException)
                {
                    pageIndex = -1;
                }
                catch (OverflowException)
                {
                    pageIndex = -1;
                }
                if (pageIndex >= 0 && pageIndex < archivesdg.PageCount)
                {
                    archivesdg.CurrentPageIndex = pageIndex;
                }
            }
            // Binds even when the input was empty or invalid, which keeps the current page.
            archivesdgDatabind();

        }

        #endregion
	}
}
