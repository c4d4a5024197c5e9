/*
 * Maintains the department list in one grid. Page_Load binds it once. Each add, edit, update,
 * cancel or delete handler then changes data or EditItemIndex and calls dgDepDataBind to reload
 * every department. Permission is tiered by EmpRightCode: adding needs 2 or more, editing and
 * updating need 3 or more, deleting needs exactly 4, and cancel needs none. Rows get hover colours
 * and a browser confirm on the delete link as they are bound.
 */
using System;
using System.Drawing;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IThn.WebModules.Archives.Business;

namespace ralralix.Webs.ArchivesMg
{
	/// <summary>
	/// MaintenanceDepartment 的摘要说明。
	/// </summary>
    public class MaintenanceDepartment : PageBase
    {
        protected System.Web.UI.WebControls.TextBox txtName;
        protected System.Web.UI.WebControls.Button Button1;
        protected System.Web.UI.WebControls.DataGrid dgDepartment;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;

        private void Page_Load(object sender, System.EventArgs e)
        {
            // 在此处放置用户代码以初始化页面
            PageBegin("机关维护", true);     
            if(!Page.IsPostBack)
            {
                this.dgDepDataBind();
            }
        }
        /// <summary>
        /// 操作机关表
        /// </summary>
        public void dgDepDataBind()
        {
            Department dep=new Department();
            // The grid keeps EditItemIndex across binds, so each rebind shows whichever row was
            // set to edit mode beforehand.
            this.dgDepartment.DataSource=dep.GetAllDepartment().Tables[0].DefaultView;
            this.dgDepartment.DataBind();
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
            this.dgDepartment.CancelCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDepartment_CancelCommand);
            this.dgDepartment.EditCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDepartment_EditCommand);
            this.dgDepartment.UpdateCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDepartment_UpdateCommand);
            this.dgDepartment.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgDepartment_DeleteCommand);
            this.dgDepartment.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgDepartment_ItemDataBound);
            this.Load += new System.EventHandler(this.Page_Load);

        }
        #endregion

        private void Button1_Click(object sender, System.EventArgs e)
        {
            //插入操作
            if(EmpRightCode>=2)
            {
                Department dep=new Department();
                dep.Depname=this.txtName.Text.Trim();
                dep.Create();
                this.dgDepDataBind();
            }
            else
            {
                Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
            }
        }

        private void dgDepartment_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            int departmentid=0;			
            
            // Only EmpRightCode 4 may delete.
            if(EmpRightCode==4)
            {
                // Cell 0 of the row holds the department ID, the same column the update handler
                // reads.
                departmentid=Convert.ToInt32(e.Item.Cells[0].Text);
                Department dep=new Department();
                dep.DepID=departmentid;
                dep.Delete();
                this.dgDepDataBind();
            }
            else
            {
                Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
            }
        }

        private void dgDepartment_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
        {
            switch(e.Item.ItemType)
            {
                case ListItemType.Item:
                    // Both row kinds highlight to #fff7ce on hover, and mouse-out restores each
                    // row's own background: #dedfde for items and #ffffff for alternating items.
                    e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#dedfde';";
                    e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
                    break;
                case ListItemType.AlternatingItem:
                    e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
                    e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
                    break;
                default:
                    break;            
            }
            //单元素绑定事件
            if(e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                //将此链接Button、显示图片绑定
                LinkButton button1=(LinkButton)e.Item.FindControl("LinkButton1");
                // Returning the confirm result cancels the postback when the user declines, so
                // DeleteCommand does not fire.
                button1.Attributes.Add("onclick","return confirm (\"确定要删除此项记录吗?\");");
            }
        }

        private void dgDepartment_EditCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            //编辑
            if(EmpRightCode>=3)
            {
                int index=e.Item.ItemIndex;
                // ItemIndex is the row's position among the bound rows, which is what
                // EditItemIndex expects; the rebind then renders that row with edit boxes.
                this.dgDepartment.EditItemIndex=index;
                this.dgDepDataBind();
            }
            else
            {
                Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
            }
        }

        private void dgDepartment_CancelCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            //取消操作
            this.dgDepartment.EditItemIndex=-1;
            // Setting -1 leaves edit mode; no permission check is made since nothing is saved.
            this.dgDepDataBind();
        }

        private void dgDepartment_UpdateCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
        {
            //更新操作
            if(EmpRightCode>=3)
            {
                int departmentID=int.Parse(e.Item.Cells[0].Text);
                // In edit mode, the first control in cell 1 is the TextBox the grid generated for
                // the name column, and it holds the edited name.
                string olddepartmentName=((TextBox)e.Item.Cells[1].Controls[0]).Text.Trim();
                // An empty name keeps the row in edit mode and only shows an alert.
                if(olddepartmentName!="")
                {
                    //操作实现
                    Department dep=new Department();
                    dep.DepID=departmentID;
                    dep.Depname=olddepartmentName;
                    dep.Update();
                    //数据绑定
                    this.dgDepartment.EditItemIndex=-1;
                    this.dgDepDataBind();
                }
                else
                {
                    Xgcnet.WebModules.JScript.Alert("机关名称不能为空！",-1);
                }
            }
            else
            {
                Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
            }
            
        }
	}
}
