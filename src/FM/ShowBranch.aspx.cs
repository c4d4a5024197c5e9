/*
 * Lets a user pick departments branch by branch, then grants each picked department a right on a
 * folder or a document and returns to the folder or file editor. The branch list drives the
 * department list, cmdAdd and cmdDel build the chosen list, and cmdFinish saves one row per chosen
 * department. Session values shared with the calling pages choose the path. RightType 4 means
 * folder rights and any other value means document rights. Type -2 means a new item and -3 an
 * existing one, and _FolderId and _docid supply the ids.
 */
namespace ralralix.Webs.FM
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.DA;
	using ralralix.BLL;
	using ralralix.Common;
	/// <summary>
	///		ShowBranch 的摘要说明。
	/// </summary>
	public class ShowBranch : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.DropDownList BranchDropList;
		protected System.Web.UI.WebControls.ListBox DepartmentDropList;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.ListBox lstSelBranch;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.Button cmdAdd;
		protected System.Web.UI.WebControls.Button cmdDel;
		protected System.Web.UI.WebControls.ImageButton cmdLast;
		protected System.Web.UI.WebControls.ImageButton cmdFinish;
		protected System.Web.UI.WebControls.ImageButton cmdCancel;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Binding only on the first request keeps the chosen branch and department across
			// postbacks; BranchDropList_SelectedIndexChanged handles later branch changes.
			if ( ! IsPostBack )
			{
				AdminDB adb=new AdminDB();
				BranchDropList.DataSource = adb.GetAllBranch ();
				BranchDropList.DataBind ();
				// Selects the first branch so the department list below has a branch to load from;
				// an empty branch list makes Items[0] throw.
				BranchDropList.Items[0].Selected = true ;
				DepartmentDropList.DataSource =adb.GetDepByBranch(int.Parse(BranchDropList.SelectedItem.Value));
				DepartmentDropList.DataBind();
				DepartmentDropList.Items[0].Selected =true ;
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

		}
		#endregion
		protected void cmdLast_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{			
			// Goes back to the right-type step with type=0; the false argument lets the page
			// finish its lifecycle instead of ending the response.
			Response.Redirect("SetRightType.aspx?type=0", false);
		}

		protected void cmdCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int rightType=System.Convert.ToInt32(Session["RightType"]);
			int _FolderId=System.Convert.ToInt32(Session["_FolderId"]);
			int _DocumentId=System.Convert.ToInt32(Session["_docid"]);
			// Returns to the folder editor for RightType 4 and to the file editor for 5, both in
			// edit mode (type=-3); any other RightType leaves the user on this page.
			if(rightType==4) 
				Response.Redirect("fmNewFolder.aspx?docid="+_DocumentId+"&id="+_FolderId+"&type=-3", false);
			else if(rightType==5)
				Response.Redirect("fmNewFile.aspx?did="+_DocumentId+"&fid="+_FolderId+"&type=-3", false);
			
		}
		
		/// <summary>
		/// Binds the department list to every unit name rather than one branch's departments, with
		/// DepId as value and DepName as text; an ApplicationException from the lookup is caught
		/// and ignored, and the closing DataBind is page-wide, rebinding every bound control on the
		/// page.
		/// </summary>
		private void FillUnit()
		{
			DataSet set=null;
			try
			{ 
				set =new FileRight().GetAllUnitName();
			}
			catch (System.ApplicationException)				////////捕获异常
			{
				
			}
			DepartmentDropList.DataSource = set.Tables["unitname"].DefaultView;
			DepartmentDropList.DataValueField = set.Tables["unitname"].Columns["DepId"].ToString();
			DepartmentDropList.DataTextField = set.Tables["unitname"].Columns["DepName"].ToString();
			DataBind();
			DepartmentDropList.SelectedIndex=0;
		}

		protected void cmdAdd_Click(object sender, System.EventArgs e)
		{
			bool isInlist=false;
			if(DepartmentDropList.SelectedItem==null)
				return;
			// A linear scan by Value keeps each department in the chosen list once: with chosen
			// values 3 and 7, selecting 7 adds nothing and selecting 5 appends it.
			foreach(ListItem one in lstSelBranch.Items)
			{
				if(one.Value==DepartmentDropList.SelectedItem.Value)
				{
					isInlist=true;
				}
			}
			if(isInlist==false)
			{
				lstSelBranch.Items.Add(new ListItem(DepartmentDropList.SelectedItem.Text,DepartmentDropList.SelectedItem.Value));
			}
		}

		protected void cmdDel_Click(object sender, System.EventArgs e)
		{
			lstSelBranch.Items.Remove(lstSelBranch.SelectedItem);
		}

		protected void cmdFinish_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int rightType=System.Convert.ToInt32(Session["RightType"]);
						
			// Saves each chosen department separately, with a fresh FileRight and a one-row
			// FileData each time; an empty chosen list saves nothing but still redirects.
			for( int i=0; i<lstSelBranch.Items.Count; i++ )
			{
				FileRight fr=new FileRight();
				int unitId=System.Convert.ToInt32(lstSelBranch.Items[i].Value);//部门Id
				if(rightType==4)
				{
					fr.SaveDocFolderRight(GetSaveData(unitId),5);
				}
				else
				{
					fr.SaveDocRight(GetSaveData_Doc(unitId),5);
				}				
			}

			// The redirect mode comes from the session key Type. With -2 the editor is reopened as
			// new, with righttype and the ids in the query; any other value reopens it in edit
			// mode -3.
			int Type=System.Convert.ToInt32(Session["Type"]);
			int _DocumentId=System.Convert.ToInt32(Session["_docid"]);
			int _FolderId=System.Convert.ToInt32(Session["_FolderId"]);
			if(rightType==4)			
			{
				if(Type==-2)
					Response.Redirect("fmNewFolder.aspx?righttype=4&type=-2&id="+_FolderId, false);
				else
					Response.Redirect("fmNewFolder.aspx?docid="+_DocumentId+"&id="+_FolderId+"&type=-3", false);
			}

			if(rightType==5)
			{
				if(Type==-2)
					Response.Redirect("fmNewFile.aspx?righttype=5&type=-2&did="+_DocumentId+"&fid="+_FolderId, false);
				else
					Response.Redirect("fmNewFile.aspx?did="+_DocumentId+"&fid="+_FolderId+"&type=-3", false);
			}
		}

		/// <summary>
		/// Builds a one-row fmDocFolderCtr set: column 1 is the folder id, columns 2 and 7 the
		/// department id, column 6 is 1, the rest 0. With type -3, folder 12 and department 5 the
		/// row is 0,12,5,0,0,0,1,5; with type -2 the folder id becomes 0. AcceptChanges leaves the
		/// row Unchanged, not Added, when it reaches the save call.
		/// </summary>
		public FileData GetSaveData(int DepId)
		{
			
			int folderId;

			int Type=System.Convert.ToInt32(Session["type"].ToString(),10);	//是从哪点击"新建文件(-2)"还是"编辑文件(-3)"
			if (Type ==-2)												//新建文件时的DocID和EmpID都应为0
			{
				folderId=0;
			}
			else														//编辑文件时相应取出DocID和EmpID
				folderId=System.Convert.ToInt32(Session["_FolderId"]);

			FileData ds = new FileData();											//初始化数据集
			DataTable dt = ds.Tables["fmDocFolderCtr"];								//选择数据集表
			DataRow dr = dt.NewRow();
			dr[0] = 0;
			dr[1] = folderId;
			dr[2] = DepId;
			dr[3] = 0;
			dr[4] =0;
			dr[5] = 0;
			dr[6] = 1;
			dr[7] = DepId;
			dt.Rows.Add(dr);										//每保存一条权限设置，就将这条记录添加到数据集种,然后...
			dt.AcceptChanges();									//最后把改变写到数据集中
			ds.AcceptChanges();									//最后把改变写到数据集中
			return ds;
		}

		/// <summary>
		/// Same row layout as GetSaveData, but column 1 carries the document id from _docid, or 0
		/// when the session type is -2.
		/// </summary>
		public FileData GetSaveData_Doc(int DepId)
		{			  
			int DocID;

			int Type=System.Convert.ToInt32(Session["type"].ToString(),10);	//是从哪点击"新建文件(-2)"还是"编辑文件(-3)"
			if (Type ==-2)												//新建文件时的DocID和EmpID都应为0
			{
				DocID=0;
			}
			else														//编辑文件时相应取出DocID和EmpID
				DocID=System.Convert.ToInt32(Session["_docid"]);				
			FileData ds = new FileData();											//初始化数据集
			DataTable dt = ds.Tables["fmDocFolderCtr"];								//选择数据集表
			DataRow dr = dt.NewRow();
			dr[0] = 0;
			dr[1] = DocID;
			dr[2] = DepId;
			dr[3] = 0;
			dr[4] =0;
			dr[5] = 0;
			dr[6] = 1;
			dr[7] = DepId;
			dt.Rows.Add(dr);										//每保存一条权限设置，就将这条记录添加到数据集种,然后...
			dt.AcceptChanges();									//最后把改变写到数据集中
			ds.AcceptChanges();									//最后把改变写到数据集中
			return ds;
		}

		protected void BranchDropList_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			AdminDB adb=new AdminDB();
			// Reloads departments for the newly chosen branch; the chosen list is left as is, so
			// it can hold departments from several branches.
			DepartmentDropList.DataSource =adb.GetDepByBranch(int.Parse(BranchDropList.SelectedItem.Value));
			DepartmentDropList.DataBind();

		}
	}
}
