/*
 * Lets the user pick a destination folder and then moves either a document or a folder into it.
 * The first load reads DocId and FolderId from the query string, asks BindTable which folder's
 * children to list and whether a document or a folder is being moved, and keeps those ids and that
 * choice in ViewState, because instance fields are rebuilt on every postback. Clicking a grid row
 * records the chosen target in ViewState. cmdOK_Click then reads everything back through StateInt
 * and calls MoveDoc or MoveFolder.
 */
using System;
using ralralix.BLL;
using ralralix.DA;
using ralralix.Common;
using System.Data;

namespace ralralix.Webs.FM
{
	/// <summary>
	/// fmSelFolder 的摘要说明。
	/// </summary>
	public class fmSelFolder : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.Label lblAddress;
		protected System.Web.UI.WebControls.TextBox txtFolderPath;
		protected System.Web.UI.WebControls.Image imgDrive;
		protected System.Web.UI.WebControls.DataGrid dgdFolder;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtSelFolder;
		protected System.Web.UI.WebControls.ImageButton cmdOK;
		protected System.Web.UI.WebControls.ImageButton cmdCancel;
		protected System.Web.UI.WebControls.Label lblID;
		protected System.Web.UI.WebControls.Label lblSelID;
		protected System.Web.UI.WebControls.Label lblOpt;
		protected System.Web.UI.WebControls.Label lblBfolder;
		protected System.Web.UI.WebControls.Label lblErr;
		protected int docid;
		protected int folderid;
		/// <summary>
		/// Set by BindTable on the first load only; later requests read the copy saved under
		/// "IsDoc" in ViewState.
		/// </summary>
		private int IsDoc=0;//判断是文档还是文件夹(0:文件夹，1文档)
		private int SelFolderId=0;//选择目标文档id
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
			if (!IsPostBack)
			{
				PageBegin("文档管理",true);
				//获取当前选择的文档和文件夹
				docid=System.Convert.ToInt32(Request.QueryString["DocId"].ToString(),10);
				folderid=System.Convert.ToInt32(Request.QueryString["FolderId"].ToString(),10);
				// Saved so the selection, OK and cancel handlers can recover the ids after the
				// fields reset on postback.
				ViewState["DocId"]=docid;
				ViewState["FolderId"]=folderid;
				//根据判断哪个有效绑定文件夹列表框
				DataView dv=BindTable(docid,folderid);
				// Must follow BindTable, which is where IsDoc gets its value.
				ViewState["IsDoc"]=IsDoc;
				int count=dv.Count;
				if(count!=0)
				{
					DataTable dt=GetDataTable(dv);
					this.dgdFolder.DataSource=dt;
					this.dgdFolder.DataBind();
				}
				else
				{
					Response.Write("<script language='javascript'>alert('没有可以转移的目标文件夹！');</script>");
				}
				//取得当前路径信息
				txtFolderPath.Text=GetPath(folderid);
			}		
		
		}

		/// <summary>
		/// Picks the parent whose child folders are offered as targets and sets IsDoc, where 0
		/// means a folder is moved and 1 a document. With only FolderId non-zero, or only DocId,
		/// the root (0) is listed. With both non-zero the session's "_fm_id" decides. For example,
		/// with session 7, DocId 7 and FolderId 12, the children of 7 are listed with IsDoc 0, so
		/// OK later moves folder 12. With session 7, DocId 30 and FolderId 12, the children of 12
		/// are listed with IsDoc 1. When both ids are 0, the empty DataView built here is returned.
		/// </summary>
		private DataView BindTable(int docid,int folderid)
		{
			DataView dv=new DataView();
			DocTree dt=new DocTree();
			if (docid==0 && folderid!=0)//移动文件夹
			{
				dv=dt.GetTreeNodeFolder(0);
				IsDoc=0;
			}
			else if(docid!=0 && folderid==0)//移动文档
			{
				dv=dt.GetTreeNodeFolder(0);
				IsDoc=1;
			}
			else if(docid!=0 && folderid!=0)//文件夹内文档转移
			{
				int userfolderid=Convert.ToInt32(Session["_fm_id"].ToString());
				if(docid==userfolderid && folderid!=userfolderid)
				{
					dv=dt.GetTreeNodeFolder(docid);
					IsDoc=0;
				}
				else
				{
					dv=dt.GetTreeNodeFolder(folderid);
					IsDoc=1;
				}
			}
			return dv;
		}

		/// <summary>
		/// Gives 0 when the key was never stored, so a target that has not been chosen reads as 0.
		/// </summary>
		private int StateInt(string key)
		{
			object v=ViewState[key];
			return v==null?0:(int)v;
		}

		/// <summary>
		/// Builds the grid source by position: column 0 of each row becomes folderid, column 15 the
		/// shown name, column 5 the note, and column 9 is turned into a name through
		/// FileA.GetEmpName.
		/// </summary>
		private DataTable GetDataTable(DataView dv)
		{
			DataTable data=new DataTable("SelFolder");
			DataColumnCollection columns=data.Columns;
			columns.Add("folderid",typeof(int));
			columns.Add("fname",typeof(string));
			columns.Add("note",typeof(string));
			columns.Add("empid",typeof(string));
			string image="<img src=img/img-folder.gif border=0 alt=文件>";
			int count=dv.Count;
			for(int i=0;i<count;i++)
			{
				DataRow dr=data.NewRow();
				dr["folderid"]=Convert.ToInt32(dv[i].Row[0].ToString(),10);
				// Only the stored text is HTML-encoded; the folder icon markup in front of it is
				// left as markup.
				dr["fname"]=image+System.Web.HttpUtility.HtmlEncode(dv[i].Row[15].ToString());
				dr["note"]=System.Web.HttpUtility.HtmlEncode(dv[i].Row[5].ToString());
				dr["empid"]=new FileA().GetEmpName(Convert.ToInt32(dv[i].Row[9].ToString()));
				data.Rows.Add(dr);
			}
			return data;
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
			this.dgdFolder.ItemCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgdFolder_ItemCommand);
		}
		#endregion

		/// <summary>
		/// The id comes from the text of the row's first cell and is stored before the command name
		/// is checked, so any command raised from a row replaces the saved target.
		/// </summary>
		private void dgdFolder_ItemCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			//选择文件夹
			int SelID=System.Convert.ToInt32(e.Item.Cells[0].Text,10);
			SelFolderId=SelID;
			ViewState["SelFolderId"]=SelID;
			if(e.CommandName=="Select")
			{
				// Choosing the folder passed in as FolderId is refused. Clearing txtSelFolder is
				// what makes cmdOK_Click reject the move, since the stored SelFolderId stays set.
				if(SelID==StateInt("FolderId"))
				{
					Response.Write("<script language='javascript'>alert('您不能选同一个文件！');</script>");
					txtSelFolder.Text=string.Empty;
				}
				else
				{
					txtSelFolder.Text=this.GetFolderName(SelID);
				}
			}
		}

		/// <summary>
		/// Reads column 15 of the first row of GetTreeNodeFolderII, the same column GetDataTable
		/// shows as the name; an empty result throws at dv[0].
		/// </summary>
		private string GetFolderName(int folderid)
		{
			DocTree dt=new DocTree();
			DataView dv=dt.GetTreeNodeFolderII(folderid);
			string tt=dv[0].Row[15].ToString();
			return tt;
		}

		protected void cmdOK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			FileA fa=new FileA();
			int selFolderId=StateInt("SelFolderId");
			int isDoc=StateInt("IsDoc");
			int docId=StateInt("DocId");
			int folderId=StateInt("FolderId");
			try
			{
				// Both checks matter: selFolderId is 0 until a row is chosen, and the text is
				// emptied when the same folder was picked.
				if(txtSelFolder.Text!=string.Empty&&selFolderId!=0)
				{
					// isDoc is 1 for a document move and 0 for a folder move; the ids passed are
					// the query-string values kept in ViewState.
					if(isDoc!=0)
					{
						fa.MoveDoc(docId,selFolderId);
					}
					else
					{
						fa.MoveFolder(folderId,selFolderId);
					}
					Response.Redirect("SecurityFMPage.aspx");
				}
				else
				{
					Response.Write("<script language='javascript'>alert('您必须选择目标文件夹！');</script>");
				}
			}
			catch
			{
				Response.Write("<script language='javascript'>alert('转移文件夹出现错误，转移失败！');</script>");
			}
		}

		/// <summary>
		/// Returns without moving anything. For a document move, FolderId is sent as Id and DocId
		/// as fid; for a folder move the two are swapped.
		/// </summary>
		protected void cmdCancel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int docId=StateInt("DocId");
			int folderId=StateInt("FolderId");
			if(StateInt("IsDoc")==1)
			{
				Response.Redirect("SecurityFMPage.aspx?Id="+folderId+"&fid="+docId+"&type=-2");
			}
			else
			{
				Response.Redirect("SecurityFMPage.aspx?Id="+docId+"&fid="+folderId+"&type=-2");
			}
		}

		private void dgdFolder_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			System.Web.UI.WebControls.ListItemType lit=e.Item.ItemType;
			// The hover handler goes on every item type, header and footer included. The restore
			// colour is set only for normal and alternating rows, each back to its own background.
			e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			if(lit==System.Web.UI.WebControls.ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#dedfde';";
			}
			else if(lit==System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#ffffff';";
			}
		}

		private string GetPath(int fid)
		{
			FileA fa=new FileA();
			string path=fa.GetDocPath(fid);
			return path;
		}
	}
}
