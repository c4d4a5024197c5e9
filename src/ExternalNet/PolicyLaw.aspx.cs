/*
 * Policy and law page. On every request, postbacks included, it fills four DataLists with the laws
 * of fixed categories through LawConsultation.SelectCategLaws. It also fills two news grids
 * through Info.GetHeadlines, each with arguments 7 and 10. FormatIntro shortens titles for
 * display.
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using IThn.WebModules.Law.Business;
    using IThn.WebModules.OuterNet.Business;

	/// <summary>
	/// Summary description for WebForm5.
	/// </summary>
    public class PolicyLaw : System.Web.UI.Page
    {
        #region Datagrid覆盖设置

        #region 页面控件声明
        protected System.Web.UI.WebControls.DataList DataList1;
        protected System.Web.UI.WebControls.DataList DataList2;
        protected System.Web.UI.WebControls.DataList DataList3;
        protected System.Web.UI.WebControls.DataGrid NewsRep;
        protected System.Web.UI.WebControls.DataGrid UnInfo;
        protected System.Web.UI.WebControls.DataList DataList4;
        #endregion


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

        #endregion

        #region 页面指载方法程序
        private void Page_Load(object sender, System.EventArgs e)
        {
            //外网页面加载
            dlDataBind(DataList1, "信息化政策法规");
            dlDataBind(DataList2, "电子产品制造业");
            dlDataBind(DataList3, "软件业法规");
            dlDataBind(DataList4, "无线电管理");
            DGBind(UnInfo, "综合新闻", 7, 10);
            DGBind(NewsRep, "最新报道", 7, 10);
        }
        public void dlDataBind(DataList dl, string category)
        {//以dl  列表显示网页信息
            LawConsultation lawTmp = new LawConsultation();
            // Law_Category is set before SelectCategLaws is called, and the first returned table's
            // default view becomes the list's data source.
            lawTmp.Law_Category = category;
            dl.DataSource = lawTmp.SelectCategLaws().Tables[0].DefaultView;
            dl.DataBind();
        }
        private void DGBind(DataGrid dg, string Inf_Category, int NumbFont, int rsCount)
        {
            Info headline = new Info();
            dg.DataSource = headline.GetHeadlines(Inf_Category, NumbFont, rsCount);
            dg.DataBind();
        }
        /// <summary>
        /// Titles over 18 characters keep their first 18 and gain a full-width "．．．", so a
        /// 25-character title becomes 21 characters. A title of 18 or fewer is returned as is, and
        /// a null argument throws at ToString.
        /// </summary>
        public string FormatIntro(object intro)
        {//!!!用于遍历程序的列表题目的长短程序
            string s;
            s = intro.ToString();
            if (s.Length > 18)
            {
                s = s.Substring(0, 18) + "．．．";
            }
            return s;
        }
        #endregion

    }
}
