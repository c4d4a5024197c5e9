/*
 * Lists modules from AdminDB.GetAllFuncs in FuncList and lets users add, edit or delete them
 * according to their rights level. Edit needs EmpRightCode 3 or more and opens FuncRightSet.aspx
 * for the row's key. Delete needs exactly 4 and calls DeleteFuncRoleUser with "func". Adding needs
 * 2 or more plus a non-empty name. Successful adds and deletes write an operation log, and the
 * list is rebound after a successful delete and after any add attempt.
 */
namespace ralralix.Webs.sysSecurity
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using ralralix.DA;
	using ralralix.Common;
	using ralralix.Common.Data;
	public class Moduleadmin :PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm SecurityRoles;
		protected System.Web.UI.WebControls.DataList FuncList;
		protected System.Web.UI.WebControls.TextBox FuncName;
		protected System.Web.UI.WebControls.TextBox FuncDescription;		
		protected System.Web.UI.WebControls.LinkButton AddFuncBtn;

		//===============页面加载==============
		protected void Page_Load(object sender, System.EventArgs e)
		{	
			// PageBegin runs on each request; the list binds only on the first, and later changes
			// rebind it themselves.
			PageBegin("模块管理", true);
			if(!this.Page.IsPostBack)	
			{
				BindData();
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
            FuncList.ItemCommand += new DataListCommandEventHandler(FuncList_ItemCommand);
			FuncList.ItemDataBound += new DataListItemEventHandler(this.OnAttachScript);
		}
		#endregion
		
        //===============列表绑定===========
		private void BindData()
		{
			AdminDB adminDB = new AdminDB();
			FuncList.DataSource = adminDB.GetAllFuncs();
			FuncList.DataBind();
		}

        //==================删除和编辑====================
		private void FuncList_ItemCommand(object sender, DataListCommandEventArgs e)
		{
			AdminDB adminDB = new AdminDB();		
			// DataKeys is indexed by the clicked item's position and cast to int, so the list's
			// key field must hold integers.
			int nFuncID = (int)FuncList.DataKeys[e.Item.ItemIndex];			
			// Command names are compared case-sensitively; any other command does nothing.
			if(e.CommandName == "edit")
			{
                if (EmpRightCode >= 3)
                {
                    Response.Redirect("FuncRightSet.aspx?funcid=" + nFuncID, false);
                }
                else
                {
                    JScript.Alert("您没有权限进行此操作！");
                }
			}
            else if (e.CommandName == "delete")
            {
                // Deletion is limited to code 4 exactly.
                if (EmpRightCode == 4)
                {
                    if (adminDB.DeleteFuncRoleUser(nFuncID, "func"))
                    {
                        WriteOptLog("删除模块信息");
                        JScript.Alert("删除成功！");
                        BindData();
                    }
                    else
                        JScript.Alert("删除失败！");
                }
                else
                {
                    JScript.Alert("您没有权限进行此操作！");
                }
            }
		}
        //==============添加新模块=============
		protected void AddFuncBtn_Click(object sender, System.EventArgs e)
		{
            if (EmpRightCode >= 2)
            {
                // An empty name is ignored without any alert.
                if (FuncName.Text != "")
                {
                    AdminDB adminDB = new AdminDB();
                    bool isSuccess = adminDB.InsertFuncInfo(FuncName.Text, FuncDescription.Text);
                    if (isSuccess == false) JScript.Alert("添加失败！");
                    else
                    {
                        WriteOptLog("添加模块角色关系信息");
                        JScript.Alert("添加成功！");
                    }
                    // Rebinds and clears the inputs after success or failure alike.
                    BindData();
                    FuncName.Text = "";
                    FuncDescription.Text = "";
                }
            }
            else
            {
                JScript.Alert("您没有权限进行此操作！");
            }
		}
        //==================删除功能============
		private void OnAttachScript(object sender, DataListItemEventArgs e)
		{
			if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
			{
				// The cast assumes each data item's template has an ImageButton with this ID;
				// returning false from confirm cancels the postback.
				ImageButton deleteBtn = (ImageButton)e.Item.FindControl("Imagebutton2");
				deleteBtn.Attributes.Add("onclick", "return confirm (\"确定要删除此项记录吗?\");");
			}		
		}
    }
}
