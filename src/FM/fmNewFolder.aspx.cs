using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using ralralix.BLL;
using ralralix.DA;


namespace ralralix.Webs.FM
{
    /// <summary>
    /// fmNewFolder 的摘要说明。
    /// </summary>
	public class fmNewFolder : PageBase
	{
        protected System.Web.UI.WebControls.ImageButton cmdSaveCon;
        private int id, type, docid, fm_empid, righttype;
        protected System.Web.UI.HtmlControls.HtmlForm Form1;
        protected System.Web.UI.WebControls.Image Image1;
        protected System.Web.UI.WebControls.TextBox txtFolderName;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label lblLocation;
        protected System.Web.UI.WebControls.TextBox txtNote;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label lblCDate;
        protected System.Web.UI.WebControls.Label lblEName;
        protected System.Web.UI.WebControls.LinkButton cmdRightSet;
        protected System.Web.UI.WebControls.LinkButton cmdRightAdd;
        protected System.Web.UI.WebControls.DataGrid dgdRight;
        protected System.Web.UI.WebControls.CheckBox chkSubFoldFileRight;
        protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
        protected System.Web.UI.WebControls.ImageButton cmdExit;
        protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
        protected System.Web.UI.WebControls.Label lblErr;
        protected System.Web.UI.WebControls.Label lblAttID;
        protected System.Web.UI.WebControls.Label lblID;

        #region 页面初始化

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                // 在此处放置用户代码以初始化页面
                PageBegin("文档管理", true);
                fm_empid = Convert.ToInt32(Empid);
                id = Convert.ToInt32(Request.Params["id"]);
                type = Convert.ToInt32(Request.Params["type"]);
                docid = Convert.ToInt32(Request.Params["docid"]);
                righttype = Convert.ToInt32(Request.Params["righttype"], 10);

                Session["_folderid"] = id;
                Session["_docid"] = docid;
                Session["Type"] = type;
                Session["RightType"] = righttype;

                if (type == -2 && righttype != 4)//新建文件夹
                {
                    if (id == 0)
                    {
                        lblLocation.Text = "C:\\";
                        lblCDate.Text = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
                        lblEName.Text = EmpName;
                    }
                    else if (id != 0)
                    {
                        lblLocation.Text = "---" + GetPath(id);
                        lblCDate.Text = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
                        lblEName.Text = EmpName;
                    }
                }
                //新建文件夹ok

                else if (docid == 0 && id != 0 && type == -3)//编辑文件夹
                {
                    FileData data = new FileA().LoadFile();
                    DataView dataView = data.Tables["fmDocFolder"].DefaultView;
                    dataView.RowFilter = "FolderID =" + id;
                    txtFolderName.Text = dataView[0].Row[3].ToString();
                    lblLocation.Text = "C:\\";
                    txtNote.Text = dataView[0].Row[5].ToString();
                    DateTime dt = Convert.ToDateTime(dataView[0].Row[7].ToString());
                    lblCDate.Text = dt.Year.ToString() + "-" + dt.Month.ToString() + "-" + dt.Day.ToString();
                    lblEName.Text = new FileA().GetEmpName(Convert.ToInt32(dataView[0].Row[9].ToString()));
                    //权限控件载入==
                    filldgdRight(id, fm_empid);
                    RightforWrite();
                }
                //编辑文件夹ok
                else if (id != 0 && type == -3 && docid != 0)//编辑子文件夹
                {
                    FileData data = new FileA().LoadSubFolder(id);
                    DataView dataView = data.Tables["fmDocFolder"].DefaultView;
                    DateTime dt = Convert.ToDateTime(dataView[0].Row[7].ToString());
                    lblCDate.Text = dt.Year.ToString() + "-" + dt.Month.ToString() + "-" + dt.Day.ToString();
                    txtFolderName.Text = dataView[0].Row[15].ToString();
                    txtNote.Text = dataView[0].Row[5].ToString();
                    lblEName.Text = new FileA().GetEmpName(Convert.ToInt32(dataView[0].Row[9].ToString()));
                    lblLocation.Text = GetPath(id);
                    //权限控件载入
                    filldgdRight(id, fm_empid);
                    RightforWrite();
                }
                //编辑子文件夹ok

                else if (righttype == 4)//新建文件夹返回
                {
                    if (Session["NewFolder"] != null)
                    {
                        DataTable dt = (DataTable)Session["NewFolder"];
                        txtFolderName.Text = dt.Rows[0][0].ToString();
                        lblLocation.Text = dt.Rows[0][1].ToString();
                        txtNote.Text = dt.Rows[0][2].ToString();
                        lblCDate.Text = dt.Rows[0][3].ToString();
                        lblEName.Text = EmpName;
                    }
                    filldgdRight(0, fm_empid);
                }
            }
            else
            {
                fm_empid = Convert.ToInt32(Empid);
                id = Convert.ToInt32(Session["_folderid"]);
                docid = Convert.ToInt32(Session["_docid"]);
                type = Convert.ToInt32(Session["Type"]);
                righttype = Convert.ToInt32(Session["RightType"]);
            }
        }
        #endregion

        #region Web 窗体设计器生成的代码
        override protected void OnInit(EventArgs e)
        {
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            InitializeComponent();
            base.OnInit(e);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            dgdRight.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(dgdRight_ItemCreated);
        }
        #endregion

        #region 执行请求
        protected void cmdSaveExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            type = Convert.ToInt32(Session["Type"].ToString(), 10);
            {
                    if (type == -3)
                    {
                        if (new FileBLL().GetRightInForce(0, id, fm_empid) == "Read")
                        {
                            Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！", -1);
                            return;
                        }
                        //保存文档权限
                        SaveFolderRight();

                        if (id != 0 && docid == 0)//子文件夹的修改
                        {
                            Saveinfo(id, 0, fm_empid);
                            Response.Redirect("SecurityFMPage.aspx?Id=" + id + "&fid=" + docid);
                        }
                        else
                        {
                            Saveinfo(id, docid, fm_empid);//文档的修改
                            Response.Redirect("SecurityFMPage.aspx?Id=" + docid + "&type=-3");
                        }
                    }
                    else if (type == -2)//文件夹
                    {
                        //保存文档权限
                        SaveFolderRight();

                        if (id != 0)
                        {
                            Insertinfo(id);
                            Response.Redirect("SecurityFMPage.aspx?Id=" + id + "&type=-2", true);
                        }
                        else if (id == 0)
                        {
                            int fid = 0;
                            string folderName = txtFolderName.Text;
                            string note = txtNote.Text;
                            bool isExit = true;
                            FileA f = new FileA();
                            f.ChangFolderInfo(fid, 0, folderName, note, System.DateTime.Now, isExit, fm_empid, 13);
                            Response.Redirect("SecurityFMPage.aspx");
                        }
                    }
            }
        }
        //载入权限
        private void filldgdRight(int folderid, int empid)
        {
            FileData data = new FileRight().GetDocFolderCtr(folderid, empid, 0);
            dgdRight.DataSource = data.Tables["fmDocFolderCtr"].DefaultView;
            dgdRight.DataBind();
        }
        protected void cmdExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            if (type == -2)
            {
                DeleteRight();
                Response.Redirect("SecurityFMPage.aspx?Id=" + id + "&type=" + "-2", true);
            }
            else
            {
                if (type == -3)
                {
                    Response.Redirect("SecurityFMPage.aspx?Id=" + docid + "&type=-3");
                }
            }
        }

        #region 执行子程序
        private void Insertinfo(int fid)//type为内部文件夹的新建
        {
            string folderName = txtFolderName.Text;
            string note = txtNote.Text;
            bool isExit = true;
            FileA f = new FileA();
            f.ChangFolderInfo(0, fid, folderName, note, System.DateTime.Now, isExit, fm_empid, 13);
        }
        private void Saveinfo(int id, int fid, int empid)
        {
            string folderName = txtFolderName.Text;
            string note = txtNote.Text;
            bool isExit = true;
            FileA f = new FileA();
            f.ChangFolderInfo(id, fid, folderName, note, System.DateTime.Now, isExit, empid, 13);
        }
        #endregion
        protected void cmdRightAdd_Click(object sender, System.EventArgs e)
        {
            if (Session["NewFolder"] != null)
            {
                Session["NewFolder"] = null;
            }
            if (type == -2)
            {
                DataTable dt = new DataTable();
                DataColumnCollection dtcol = dt.Columns;
                dtcol.Add("title", typeof(string));
                dtcol.Add("location", typeof(string));
                dtcol.Add("note", typeof(string));
                dtcol.Add("cdate", typeof(string));
                DataRow newRow = dt.NewRow();
                newRow[0] = txtFolderName.Text;
                newRow[1] = lblLocation.Text;
                newRow[2] = txtNote.Text;
                newRow[3] = lblCDate.Text;
                dt.Rows.Add(newRow);
                dt.AcceptChanges();
                Session["NewFolder"] = dt;
            }

            Response.Redirect("SetRightType.aspx?did=0&fid=" + id + "&type=4");
        }


        public void dgdRight_delete(Object Sender, DataGridCommandEventArgs E)//按行删除权限保存
        {
            string power = new FileBLL().GetRightInForce(0, id, fm_empid);
            if (power == "Read" || power == "Write")
            {
                Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！", -1);
                return;
            }
            int key = Convert.ToInt32(E.Item.Cells[0].Text);
            FileA fa = new FileA();
            fa.DeleteRight(key, 0);
            WriteOptLog("删除文件权限信息：" + key.ToString());
            filldgdRight(id, fm_empid);
        }



        public void dgdRight_ItemCreated(object sender, DataGridItemEventArgs e)//行创建时，添加javascript事件代码为删除按钮添加询问
        {
            if ((e.Item.ItemType == ListItemType.Item)
                || (e.Item.ItemType == ListItemType.AlternatingItem)
                || (e.Item.ItemType == ListItemType.EditItem))
            {
                TableCell tc = e.Item.Cells[5];
                LinkButton lnkBut = (LinkButton)tc.Controls[0];
                lnkBut.Attributes.Add("onclick", "return confirm('您真的要删除这个权限吗？');");

            }
        }

        #endregion

        #region 权限操作
        public void SaveFolderRight()//保存权限
        {
            int count = dgdRight.Items.Count;

            FileRight fr = new FileRight();
            for (int i = 0; i < count; i++)
            {
                int key = Convert.ToInt32(dgdRight.Items[i].Cells[0].Text, 10);
                int EmpId = FileRight.GetEmpId(dgdRight.Items[i].Cells[1].Text.Trim());
                if (EmpId > 0)//当权限的列表是人员时
                {
                    fr.SaveDocFolderRight(GetSaveData_emp(EmpId, i, key), 2);//2代表按人员来保存
                }
                else//当权限的列表是部门时
                {
                    int DepId = (new FileRight()).GetDepId(dgdRight.Items[i].Cells[1].Text.Trim());
                    fr.SaveDocFolderRight(GetSaveData_dep(DepId, i, key), 6);//6代表按部门来保存
                }
            }
        }

        private void DeleteRight()
        {
            FileRight fr=new FileRight();
            FileData data=new FileData();
            DataRow newrow = data.Tables["fmDocFolderCtr"].NewRow();
            newrow[0] = 0;
            newrow[1] = 0;
            newrow[2] = 0;
            newrow[3] = 0;
            newrow[4] = true;
            newrow[5] = false;
            newrow[6] = false;
            data.Tables["fmDocFolderCtr"].Rows.Add(newrow);
            data.AcceptChanges();
            fr.SaveDocFolderRight(data,4);

        }

        public ralralix.Common.FileData GetSaveData_dep( int DepId, int index, int key)
        {
            int folderid;
            folderid = FileRight.Right_GetFolderId(key);
            FileData data = new FileData();

            DataTable dt = data.Tables["fmDocFolderCtr"];
            DataRow newRow = dt.NewRow();
            newRow[0] = 0; //保存时ID自动编号
            newRow[1] = folderid;//FolderID
            newRow[2] = DepId;
            newRow[3] = 0;
            if (((RadioButton)dgdRight.Items[index].FindControl("radAdmin")).Checked)
                newRow[4] = 1;
            else
                newRow[4] = 0;
            if (((RadioButton)dgdRight.Items[index].FindControl("radRead")).Checked)
                newRow[5] = 1;
            else
                newRow[5] = 0;
            if (((RadioButton)dgdRight.Items[index].FindControl("radWrite")).Checked)
                newRow[6] = 1;
             else
                newRow[6] = 0;
            newRow[7] = DepId; //授权者
            dt.Rows.Add(newRow);
            dt.AcceptChanges();
            data.AcceptChanges();

            return data;
        }
        
        public ralralix.Common.FileData GetSaveData_emp( int EmpId, int index, int key)
        {
            int folderid;
            folderid = FileRight.Right_GetFolderId(key);
            FileData data = new FileData();

            DataTable dt = data.Tables["fmDocFolderCtr"];
            DataRow newRow = dt.NewRow();
            newRow[0] = 0; //保存时ID自动编号
            newRow[1] = folderid;
            newRow[2] = 0;
            newRow[3] = EmpId;
            if (((RadioButton)dgdRight.Items[index].FindControl("radAdmin")).Checked)
                newRow[4] = 1;
            else
                newRow[4] = 0;
            if (((RadioButton)dgdRight.Items[index].FindControl("radRead")).Checked)
                newRow[5] = 1;
            else
                newRow[5] = 0;
            if (((RadioButton)dgdRight.Items[index].FindControl("radWrite")).Checked)
                newRow[6] = 1;
            else
                newRow[6] = 0;
            newRow[7] = EmpId; //授权者
            dt.Rows.Add(newRow);
            dt.AcceptChanges();
            data.AcceptChanges();

            return data;
        }
        #endregion

        #region 权限控件功能事件代码

        protected void cmdRightSet_Click(object sender, System.EventArgs e)
        {
            dgdRight.Visible = !dgdRight.Visible;
            cmdRightAdd.Visible = !cmdRightAdd.Visible;
        }
        public void RightforWrite()
        {
            int depid = (new FileRight()).GetDepId(fm_empid);
            string strpower = new FileBLL().GetFolderRightForDep(id, depid);
            if (strpower == "Admin")
            {
                cmdRightSet.Visible = true;

            }
            else if (strpower == "Write")
                cmdRightSet.Visible = false;
            else if (strpower == "Read")
            {
                cmdRightSet.Visible = false;
                txtFolderName.Enabled = false;
                txtNote.Enabled = false;
            }
            else
            {
                string strpower2 = new FileBLL().GetFolderRight(id, fm_empid);
                if (strpower2 == "Admin")
                {
                    cmdRightSet.Visible = true;

                }
                else if (strpower2 == "Write")
                    cmdRightSet.Visible = false;
                else if (strpower2 == "Read")
                {
                    cmdRightSet.Visible = false;
                    txtFolderName.Enabled = false;
                    txtNote.Enabled = false;
                }
            }
        }
        #endregion

        private string GetPath(int fid)
        {
            FileA fa = new FileA();

            string path = fa.GetDocPath(fid);
            return path;
        }
    }
}
