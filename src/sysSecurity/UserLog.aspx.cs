/*
 * Shows every login record in a paged DataGrid and deletes checked records. MyBindData reloads the
 * full table from DbManagerLogininfo on each call and adds a running number column before binding;
 * paging and deletion both change CurrentPageIndex first and then call it. ImgBdel_Click, allowed
 * only for EmpRightCode 4, walks the rows of the current page, deletes each checked one by its
 * data key and rebinds. CheckBox2 sets or clears every row's box on that page.
 */
namespace ralralix.Webs.sysSecurity
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.DA;
    using ralralix.Common;
	/// <summary>
	///		UserLog 的摘要说明。
	/// </summary>
	public class UserLog :PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm userlog;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.DataGrid DataGridLogininfo;
        protected System.Web.UI.WebControls.CheckBox CheckBox2;
        protected System.Web.UI.WebControls.ImageButton ImgBdel;

        //=============页面加载==============
		protected void Page_Load(object sender, System.EventArgs e)
		{	
			// The grid binds on the first request only; later binds come from paging and deletion.
			PageBegin("登录日志", true);
			if(!this.Page.IsPostBack)			
			{
				DataGridLogininfoband();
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
            DataGridLogininfo.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(DataGridLogininfo_PageIndexChanged);
            DataGridLogininfo.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(DataGridLogininfo_ItemDataBound);
        }
		#endregion
        //===============绑定数据列表==========
        public void MyBindData()
        {
            DbManagerLogininfo dbmlogininfo = new DbManagerLogininfo();
            //获取全部的用户登录记录
            DataTable getalllogininfo = dbmlogininfo.Getalllogininfo();
            // Numbers are counted over the whole table before paging, so they keep rising across
            // pages.
            getalllogininfo.Columns.Add("number", typeof(string));
            for (int i = 0; i < getalllogininfo.Rows.Count; ++i)
            {
                getalllogininfo.Rows[i]["number"] = (i + 1).ToString();
            }
            DataGridLogininfo.DataSource = getalllogininfo;
            DataGridLogininfo.DataBind();
        }
        //===============数据列表绑定===========
        public void DataGridLogininfoband()
        {            
            DataGridLogininfo.CurrentPageIndex = 0;
            MyBindData();
        }
        //===============删除登录信息=======
        public void DelLoginLog(string strLoginID)
        {
            DbManagerLogininfo dbmLogininfo = new DbManagerLogininfo();
            //先删除登录信息表中该登录ID对应的登录日志
            dbmLogininfo.dellogininfo(strLoginID);
        }
        //================登录日志信息的删除==============
        protected void ImgBdel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (EmpRightCode == 4)
            {
                string strLoginID;
                foreach (DataGridItem dgi in DataGridLogininfo.Items)
                {
                    // Assumes the second control in the first cell is the row's CheckBox;
                    // DataGrid.Items holds only the rows of the current page.
                    if (((CheckBox)dgi.Cells[0].Controls[1]).Checked)
                    {
                        strLoginID = DataGridLogininfo.DataKeys[dgi.ItemIndex].ToString();
                        DelLoginLog(strLoginID);
                    }
                }
                // The log entry and success alert come even when no box was checked.
                WriteOptLog("删除登录日志信息");
                JScript.Alert("删除成功！");
                // PageCount is still from the bind before deleting: with 3 pages and index 2
                // shown, the index drops to 1 so the bind does not target a page that may now be
                // gone; the > 0 test stops it going below 0.
                if (DataGridLogininfo.CurrentPageIndex == DataGridLogininfo.PageCount - 1 && DataGridLogininfo.CurrentPageIndex > 0)//如果删除的是最后页的数据，则重新设定CurrentPageIndex
                    DataGridLogininfo.CurrentPageIndex = DataGridLogininfo.CurrentPageIndex - 1;
                MyBindData();
            }
            else
            {
                JScript.Alert("您没有权限进行此操作！");
            }
        }

        //============DataGrid项的绑定=================
        private void DataGridLogininfo_ItemDataBound(object sender, DataGridItemEventArgs e)
        {
            ListItemType lit = e.Item.ItemType;
            // Header, footer and pager rows get no hover script.
            if (lit == ListItemType.Item)
            {
                e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#dedfde';";
                e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
            }
            else if (lit == ListItemType.AlternatingItem)
            {
                e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
                e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
            }
        }
        //===============页跳转===========
		private void DataGridLogininfo_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid does not rebind itself, so the new index only shows after MyBindData.
			DataGridLogininfo.CurrentPageIndex = e.NewPageIndex;
			MyBindData();
		}
	
        //================批量删除===============
		protected void CheckBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Only the rows on the current page are set.
			foreach(DataGridItem dgi in DataGridLogininfo.Items)
			{
				((CheckBox)(dgi.Cells[0].Controls[1])).Checked = CheckBox2.Checked;
			}
		}	
	}
}
