/*
 * Searches documents by optional criteria and shows the matches in a paged grid. Each criterion
 * applies only when its checkbox is ticked and its input is set. archivesdgDataBind rebuilds the
 * SQL text from the current control values on every call, so paging re-runs the search with
 * whatever the form holds at that moment. Search_Click resets to page 0 and reveals Table3. The
 * pager buttons, the go-to box and the built-in pager each set CurrentPageIndex and then rebind,
 * after which ShowStatsPage updates the page labels.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IThn.WebModules.Archives.Business;

namespace ralralix.Webs.ArchivesMg
{
	/// <summary>
	/// QueryArchies 的摘要说明。
	/// </summary>
    public class QueryArchies : PageBase
    {
        protected System.Web.UI.WebControls.CheckBox CheckBox1;
        protected System.Web.UI.WebControls.CheckBox CheckBox2;
        protected System.Web.UI.WebControls.CheckBox CheckBox3;
        protected System.Web.UI.WebControls.CheckBox CheckBox4;
        protected System.Web.UI.WebControls.CheckBox CheckBox5;
        protected System.Web.UI.WebControls.CheckBox CheckBox6;
        protected System.Web.UI.WebControls.CheckBox Checkbox7;
        protected System.Web.UI.WebControls.CheckBox Checkbox8;
        protected System.Web.UI.WebControls.CheckBox Checkbox9;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.Button Search;
        protected System.Web.UI.WebControls.DropDownList SecretGrade;
        protected System.Web.UI.WebControls.DropDownList InstancyDegree;
        protected System.Web.UI.WebControls.TextBox DraftPerson;
        protected System.Web.UI.WebControls.TextBox UnderwirtePerson;
        protected System.Web.UI.WebControls.TextBox MainIndex;
        protected System.Web.UI.WebControls.TextBox rhtDepartment;
        protected System.Web.UI.WebControls.TextBox Title;
        protected System.Web.UI.WebControls.TextBox rhtPrinting;
        protected AspWebControl.Calendar StartDate;
        protected AspWebControl.Calendar EndDate;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.LinkButton btnFirst;
        protected System.Web.UI.WebControls.LinkButton btnPrev;
        protected System.Web.UI.WebControls.LinkButton btnNext;
        protected System.Web.UI.WebControls.LinkButton btnLast;
        protected System.Web.UI.WebControls.Label lblCurrentIndex;
        protected System.Web.UI.WebControls.Label lblPageCount;
        protected System.Web.UI.WebControls.TextBox txtGoPage;
        protected System.Web.UI.WebControls.Button btnGo;
        protected System.Web.UI.HtmlControls.HtmlTable Table3;
        protected System.Web.UI.WebControls.DataGrid archivesdg;

        private void Page_Load(object sender, System.EventArgs e)
        {
            PageBegin("公文查询", true);     
            if(!Page.IsPostBack)
            {
                // Table3 stays hidden until Search_Click shows it.
                Table3.Visible=false;
            }
        }
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlEscape(string value)
        {
            if(value==null)
            {
                return "";
            }
            // Doubles each single quote so a quote inside the value is written as two quotes in
            // the literal: O'Neil becomes O''Neil. Null gives an empty string.
            return value.Replace("'","''");
        }
        /// <summary>
        /// 绑定公文信息
        /// </summary>
        public void archivesdgDataBind()
        {            
            string sql;
            // Starting with a WHERE condition lets every filter below be appended with " and",
            // whether or not earlier ones were added.
            sql="select * from ArchivesBaseInfo where Arc_ID<>-1 ";
            if(this.CheckBox1.Checked && this.DraftPerson.Text.Trim()!="")
            {
                // Text filters are substring matches, so "Li" becomes like '%Li%'.
                sql=sql+"  and  Arc_DraftPerson like '%"+SqlEscape(this.DraftPerson.Text.Trim())+"%'";
            }
            if(this.CheckBox2.Checked && this.UnderwirtePerson.Text.Trim()!="")
            {
                sql=sql+"  and  Arc_UnderwirtePerson like '%"+SqlEscape(this.UnderwirtePerson.Text.Trim())+"%'";
            }
            if(this.CheckBox3.Checked && this.MainIndex.Text.Trim()!="")
            {
                sql=sql+"  and  Arc_MainIndex like '%"+SqlEscape(this.MainIndex.Text.Trim())+"%'";
            }
            if(this.CheckBox4.Checked && this.rhtDepartment.Text.Trim()!="")
            {
                sql=sql+"  and  Arc_MainDepartment like '%"+SqlEscape(this.rhtDepartment.Text.Trim())+"%'";
            }
            if(this.CheckBox5.Checked && this.rhtPrinting.Text.Trim()!="")
            {
                sql=sql+"  and  Arc_PrintingDepartment like '%"+SqlEscape(this.rhtPrinting.Text.Trim())+"%'";
            }
            if(this.CheckBox6.Checked && this.Title.Text.Trim()!="")
            {
                sql=sql+"  and  Arc_Title like '%"+SqlEscape(this.Title.Text.Trim())+"%'";
            }
            // A selected value of 无 adds no condition, even when the box is ticked.
            if(this.Checkbox7.Checked && this.SecretGrade.SelectedValue!="无")
            {
                sql=sql+"  and  Arc_SecretGrade='"+SqlEscape(this.SecretGrade.SelectedValue)+"'";
            }
            if(this.Checkbox8.Checked && this.InstancyDegree.SelectedValue!="无")
            {
                sql=sql+"  and  Arc_InstancyDegree='"+SqlEscape(this.InstancyDegree.SelectedValue)+"'";
            }
            if(this.Checkbox9.Checked)
            {
                // Both ends are exclusive, so a document whose Arc_PrintingDate equals the start
                // or end value is left out.
                sql=sql+" and '"+SqlEscape(this.StartDate.Value)+"' < Arc_PrintingDate and Arc_PrintingDate < '"+SqlEscape(this.EndDate.Value)+"'";
            }
            // Newest IDs come first.
            sql=sql+" order by Arc_ID desc";
            Archives arcs=new Archives();
            // The whole SQL text goes to SelectSearchArchiveses, and the first table of the
            // returned DataSet is bound.
            this.archivesdg.DataSource=arcs.SelectSearchArchiveses(sql).Tables[0].DefaultView;
            this.archivesdg.DataBind();
            // Called after DataBind so PageCount reflects the new result.
            this.ShowStatsPage();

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

                // Matches the CommandArgument literal "fist" for the first page.
                case "fist":
                    this.archivesdg.CurrentPageIndex = 0;
                    break;

                case "last":
                    this.archivesdg.CurrentPageIndex = this.archivesdg.PageCount - 1;
                    break;

                default:
                    // Other arguments are read as a zero-based index; non-numeric text throws
                    // FormatException.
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
            // Shown one-based: index 0 with PageCount 4 reads 第：1页 and 共：4页.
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
                // A TryParse failure maps to -1, which the range check rejects, so "abc" leaves
                // the page unchanged while "2" becomes index 1.
                int gopage = int.TryParse(txtGoPage.Text.Trim(), out gopage) ? gopage - 1 : -1;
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
            base.OnInit(e);
        }
		
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {    
            this.Search.Click += new System.EventHandler(this.Search_Click);
            this.archivesdg.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.archivesdg_PageIndexChanged);
            this.btnFirst.Click += new EventHandler(PagerButtonClick);
            this.btnPrev.Click += new EventHandler(PagerButtonClick);
            this.btnNext.Click += new EventHandler(PagerButtonClick);
            this.btnLast.Click += new EventHandler(PagerButtonClick);
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Search_Click(object sender, System.EventArgs e)
        {
            // Resetting first keeps an old page index from pointing past the end of a smaller new
            // result.
            archivesdg.CurrentPageIndex=0;
            archivesdgDataBind();
            // Set after binding, so the first search is what reveals the results area.
            Table3.Visible=true;
        }

		private void archivesdg_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
            //设置翻页下标
            this.archivesdg.CurrentPageIndex=e.NewPageIndex;
            // Rebinding re-runs the query with the current form values.
            this.archivesdgDataBind();
		}
	}//Class
}//namespace
