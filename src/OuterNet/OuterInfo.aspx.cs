/*
 * Serves both adding and editing outer-site articles. With no outID value, the page hides Update
 * and fills the subcategory list for "首页". With an outID, it hides Create, loads that Info and
 * puts its stored category and text into the form. Create_Click saves a new Info and clears the
 * form for the next entry, while Update_Click reloads the record by outID and overwrites it.
 * Changing bigCategory rebuilds the subcategory list through droplistDataBind, and the chosen
 * subcategory becomes Out_Category.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Xgcnet.WebModules;
using ralralix.BLL;
using ralralix.DA;
using AspWebControl;
using FreeTextBoxControls;
using IThn.WebModules.OuterNet.Business;

namespace ralralix.Webs.OuterNet
{
	/// <summary>
	/// OuterInfo 的摘要说明。
	/// </summary>
	public class OuterInfo : PageBase
	{
		protected System.Web.UI.WebControls.DropDownList bigCategory;
		protected System.Web.UI.WebControls.DropDownList subCategory;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.TextBox SubTitle;
		protected FreeTextBoxControls.FreeTextBox Content;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.TextBox Origin;
		protected System.Web.UI.WebControls.TextBox NetAddress;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.Button Update;
		protected System.Web.UI.WebControls.Button Create;

		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("外网管理",true);
			
			if(!this.Page.IsPostBack)
			{
				string outID="";
				
				try
				{
					// When outID is absent, Params returns null and ToString throws
					// NullReferenceException, which is caught and treated as add mode.
					outID=Request.Params["outID"].ToString();
				}
				catch(NullReferenceException) 
				{
					outID="";
				}

				if(outID=="")
				{
					Update.Visible=false;

					droplistDataBind("首页");
				}
				else
				{
				    Create.Visible=false;
					
					// int.Parse throws if outID is present but not a number.
					Info info=new Info(int.Parse(outID));

					subCategory.Items.Clear();

					// Only the stored category is offered, so an edit keeps its category unless
					// bigCategory is changed, which rebuilds the list.
					subCategory.Items.Add(info.Out_Category);

					Title.Text=info.Out_Title;
					
					SubTitle.Text=info.Out_SubTitle;

					Origin.Text=info.Out_Origin;
					
					NetAddress.Text=info.Out_NetAddress;

					Content.Text=info.Out_Content;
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
			this.bigCategory.SelectedIndexChanged += new System.EventHandler(this.bigCategory_SelectedIndexChanged);
			this.Create.Click += new System.EventHandler(this.Create_Click);
			this.Update.Click += new System.EventHandler(this.Update_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Create_Click(object sender, System.EventArgs e)
		{
			// Creating needs an EmpRightCode of at least 2, while Update_Click needs 3.
			if(this.EmpRightCode>=2)
			{
				Info info=new Info();
           
				info.Out_Category=subCategory.SelectedValue;
			
				info.Out_Title=Title.Text.Trim();

				info.Out_SubTitle=SubTitle.Text.Trim();

				info.Out_Content=Content.Text;

				if(NetAddress.Text.Trim()!="")
				{
				    info.Out_NetAddress=NetAddress.Text.Trim();
				}
				else
				{
				    // Blank address and origin are replaced by the same fixed defaults used in
				    // Update_Click.
				    info.Out_NetAddress="www.portal.example";
				}

				if(Origin.Text.Trim()!="")
				{
				    info.Out_Origin=Origin.Text.Trim();
				}
				else
				{
				    info.Out_Origin="示例单位";
				}

				info.Out_Date=DateTime.Now;

				int result=info.Create();

				// Create returning -1 means failure; any other value counts as success.
				if(result!=-1)
				{
					WriteOptLog("添加标题"+Title.Text+"信息");

					// The text fields are cleared only on success, so the user can enter the next
					// article; the subcategory choice stays as it was.
					Title.Text="";

					SubTitle.Text="";

					Content.Text="";

					NetAddress.Text="";

					Origin.Text="";


					JScript.Alert("添加成功，请继续添加！",-1);
				}
				else
				{
					JScript.Alert("添加失败！",-1);
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void bigCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string category=bigCategory.SelectedValue;

			droplistDataBind(category);
		}

		/// <summary>
		/// Clears subCategory and adds a fixed list of subcategory names for the given top-level
		/// category. For example, "资质认证" yields six items and "首页" yields four.
		/// </summary>
		public void droplistDataBind(string category)
		{
			switch (category)
			{
				case "首页":
				    subCategory.Items.Clear();

					subCategory.Items.Add("最新报道");
					
					subCategory.Items.Add("无线电管理");

					subCategory.Items.Add("信息化推进");

					subCategory.Items.Add("信息知识");
				    break;

				case "信息简报":
				    subCategory.Items.Clear();

					subCategory.Items.Add("信息简报");

					break;
					
				case "对外合作":
				    subCategory.Items.Clear();

					subCategory.Items.Add("对外合作");

					break;

				case "行业管理":
				    subCategory.Items.Clear();

					subCategory.Items.Add("行业管理");

					break;

				case "政策法规":
				    subCategory.Items.Clear();

					subCategory.Items.Add("政策法规");

				    break;

				case "服务大厅":
				    subCategory.Items.Clear();

					subCategory.Items.Add("服务大厅");

					break;

				case "新闻中心":
				    subCategory.Items.Clear();

					subCategory.Items.Add("综合新闻");

					break;

				case "机构设置":
				    subCategory.Items.Clear();

					subCategory.Items.Add("机构设置");

					break;

				case "党教育活动":
				    subCategory.Items.Clear();

					subCategory.Items.Add("教育活动");
					
					subCategory.Items.Add("教育文件");

					subCategory.Items.Add("学习篇目");

					subCategory.Items.Add("心得体会");

					subCategory.Items.Add("高层动态");

					subCategory.Items.Add("各地新闻");

					subCategory.Items.Add("反腐倡廉");
				    
					break;

				case "资质认证":
				    subCategory.Items.Clear();

					subCategory.Items.Add("申报程序");

					subCategory.Items.Add("认证法规");

					subCategory.Items.Add("项目经理");
					
					subCategory.Items.Add("项目监理");

					subCategory.Items.Add("获证企业");

					subCategory.Items.Add("表格下载");

					break;

				case "双软认证":
				    subCategory.Items.Clear();

					subCategory.Items.Add("企业认定");
					
					subCategory.Items.Add("产品认定");

					subCategory.Items.Add("软件企业年审");

					break;

				case "办事指南":
				    subCategory.Items.Clear();

					subCategory.Items.Add("办事指南");

					break;


				// Any category value not matched above gets these four entries.
				default:
				    subCategory.Items.Clear();

					subCategory.Items.Add("领导组成");

					subCategory.Items.Add("直属机构");

					subCategory.Items.Add("各市机构");

					subCategory.Items.Add("网站地图");

					break;
			}

		}

		private void Update_Click(object sender, System.EventArgs e)
		{
			if(this.EmpRightCode>=3)
			{
				// outID is read from the request again, so the edit page's query string must still
				// carry it; if it is missing, ToString throws here.
				string outID=Request.Params["outID"].ToString();
				
				// The existing record is loaded first, and Out_Date is not reassigned here, unlike
				// Create_Click, which stamps DateTime.Now.
				Info info=new Info(int.Parse(outID));

				info.Out_Category=subCategory.SelectedValue;
			
				info.Out_Title=Title.Text.Trim();

				info.Out_SubTitle=SubTitle.Text.Trim();

				info.Out_Content=Content.Text;

				if(NetAddress.Text.Trim()!="")
				{
				    info.Out_NetAddress=NetAddress.Text.Trim();
				}
				else
				{
				    info.Out_NetAddress="www.portal.example";
				}

				if(Origin.Text.Trim()!="")
				{
				    info.Out_Origin=Origin.Text.Trim();
				}
				else
				{
				    info.Out_Origin="示例单位";
				}

				if(info.Update())
				{
					WriteOptLog("更新标题"+info.Out_Title+"信息");

					JScript.Alert("更新成功！","QueryInfo.aspx");
				}
				else
				{
					JScript.Alert("更新失败！",-1);
				}
			}
			else
			{
				// A denied update sends the user to QueryInfo.aspx instead of leaving them on the
				// form.
				JScript.Alert("您没有权限进行此操作！","QueryInfo.aspx");
			}

		}
	}
}
