/*
 * Renders one firm-information subsection page. On the first request it fills two headline grids,
 * maps the SubCateg request parameter to a Chinese section name and shows that name in Label1. It
 * then loads that section's stored articles and injects the first one's content as raw HTML into
 * the content table. Postbacks rebuild nothing, so the controls keep what view state restores.
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using IThn.WebModules.OuterNet.Business;

	/// <summary>
	/// Summary description for WebForm1.
	/// </summary>
	public class FirmCategory : System.Web.UI.Page
	{
		#region 页面控件声明
		protected System.Web.UI.WebControls.DataGrid infoPut;
		protected System.Web.UI.WebControls.DataGrid infoKnow;
		protected System.Web.UI.HtmlControls.HtmlTable Table2;
		protected System.Web.UI.WebControls.Label Label1;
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

		private void Page_Load(object sender, System.EventArgs e)
		{//页面加载
			if(!Page.IsPostBack)
			{
				// Both grids get 9 and 10 as GetHeadlines arguments, passed through DGBind
				// unchanged.
				DGBind(infoKnow,"信息知识",9,10);
				DGBind(infoPut,"信息化推进",9,10);
				#region 指定具体的内容程序
				// Prefixing "" turns a missing parameter into an empty string, so Trim cannot fail
				// on null. An empty or unknown key matches nothing and leaves index at 0, which
				// selects "领导组成".
				string key=(""+Request.Params["SubCateg"]).Trim();
				// Label and SubCategory are parallel 15-entry arrays, so a new section must sit at
				// the same position in both. For example, SubCateg=ApplyStep matches index 3 and
				// selects "申报程序".
				string[] Label={"领导组成","直属机构","各市机构","申报程序","认证法规","项目经理","项目监理","获证企业","表格下载","企业认定","产品认定","软件企业年审","网站地图","机构设置","对外合作"};
				string[] SubCategory={"GuiderForm","DirectDepart","CityDepart","ApplyStep","IdentLaw","ItemMgr","ItemSuper","IDCorp","TableDown","CheckCorp","CheckProduct","SoftYear","NetMap","SetDepart","UnionOut"};
				int index=0;
				for(int i=0;i<SubCategory.Length;i++)
				{
					if(SubCategory[i]==key)
					{
						index = i;
						break;
					}					
				}
				Label1.Text=Label[index];
                IThn.WebModules.OuterNet.Business.Info outinfo = new Info();
				outinfo.Out_Category= Label[index];//获取二级栏目信息
				DataTable outdt=outinfo.SelectCategoryOuterNetInfos().Tables[0];
				// Only the first returned row is shown; with no rows the cell keeps whatever the
				// page markup put there.
				if(outdt.Rows.Count>0)
				{
					DataRow dr=outdt.Rows[0];
					HtmlTableCell cell=Table2.Rows[0].Cells[0];
					cell.InnerHtml=dr["Out_Content"].ToString();
				}
				#endregion
			}
		}
		#region 绑定datagrid数据
		//绑定数据列表
		private void DGBind(DataGrid dg,string Inf_Category,int NumbFont,int rsCount)
		{
            IThn.WebModules.OuterNet.Business.Info headline = new Info();					
			dg.DataSource=headline.GetHeadlines(Inf_Category,NumbFont,rsCount);
			dg.DataBind();
		}
		#endregion
	}
}
