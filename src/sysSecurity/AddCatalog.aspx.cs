/*
 * Adds one catalog entry from the form. Each save button first requires an EmpRightCode of at
 * least 2. CreateNewCatalog then checks that tabid and indexid are numeric, fills a single row in
 * a new CatalogData set and hands the set to CatalogSystem.CreateCatalog, whose result picks the
 * alert. Save-and-continue clears the inputs after a success; save-and-exit and exit both return
 * to RegCatalog.aspx.
 */
namespace ralralix.Webs.sysSecurity
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using ralralix.Common.Data;
    using ralralix.BLL;
    using ralralix.Common;

	/// <summary>
	///		AddCatalog 的摘要说明。
	/// </summary>
	public class AddCatalog :PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox tabid;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.TextBox indexid;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		protected System.Web.UI.WebControls.TextBox name;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.TextBox description;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox url;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.ImageButton cmdSaveCon;
		protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
		protected System.Web.UI.WebControls.ImageButton cmdExi;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label lblErr;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Runs on every request, postbacks included.
			PageBegin("目录管理", true);		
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
		}
		#endregion

		//================新建目录======================
		private bool CreateNewCatalog()
		{
			// Only the two codes are checked here; a failure returns false, so the calling button
			// also shows its failure alert after this one.
			if ( ValidateUtil.isNumeric(tabid.Text) && ValidateUtil.isNumeric(indexid.Text) )
			{
				ralralix.Common.Data.CatalogData c = new ralralix.Common.Data.CatalogData();
				DataTable dt = c.Tables["CatalogData"];
				DataRow dr = dt.NewRow();

				//创建新行的相应列数值
				dr["tabid"] = tabid.Text;
				dr["indexid"] = indexid.Text;
				dr["name"] = name.Text;
				dr["description"] = description.Text;
				dr["url"] = url.Text;
				//加入数据库中的表格
				dt.Rows.Add(dr);
				// The row is already in the set's table, so CreateCatalog receives it inside the
				// set.
				return new ralralix.BLL.CatalogSystem().CreateCatalog(c);
			}
			else
			{
				JScript.Alert("目录一级代码或目录二级代码必须为数字，请重新填写！");
				return false;
			}
		}

		//================保存后继续添加================
		protected void cmdSaveCon_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			// Rights 2 and above may add entries; lower codes only get the refusal alert.
			if (EmpRightCode >= 2)
			{
				//向Catalog表中插入一记录
				if(CreateNewCatalog()) 
				{
					JScript.Alert("添加成功！");
					// Fields are cleared only on success, so rejected input stays on the form to
					// correct.
					tabid.Text = string.Empty;
					indexid.Text = string.Empty;
					name.Text = string.Empty;
					description.Text = string.Empty;
					url.Text = string.Empty;
				}
				else
					JScript.Alert("添加失败！");
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！");
			}
		}

		//========================保存退出=====================
		protected void cmdSaveExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if (EmpRightCode >= 2)
			{
				//向Catalog表中插入一记录
				if(CreateNewCatalog()) 
					JScript.Alert("添加成功！");
				else
					JScript.Alert("添加失败！");
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！");
			}
            // The redirect runs whatever the rights or outcome; passing false avoids the
            // Response.End thread abort that the one-argument form raises.
            Response.Redirect("RegCatalog.aspx", false);
		}

		//=======================退出====================
		protected void cmdExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            Response.Redirect("RegCatalog.aspx", false);
		}
	}
}
