/*
 * Shows the path, subfolders and documents of one folder and builds the links for creating folders
 * and files in it.
 */
using System;
using System.Data;
using ralralix.BLL;
using ralralix.DA;

namespace ralralix.Webs.FM
{
	/// <summary>
	/// 一个文件夹中的文件夹和文档；Id 为 0 时是最上层。
	/// </summary>
	public class SecurityFMPage : PageBase
	{
		protected System.Web.UI.WebControls.Label lblPath;
		protected System.Web.UI.WebControls.HyperLink lnkNewFolder;
		protected System.Web.UI.WebControls.HyperLink lnkNewFile;
		protected System.Web.UI.WebControls.DataGrid dgdFolder;
		protected System.Web.UI.WebControls.DataGrid dgdDoc;
		protected int FolderId;

		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("文档管理", true);
			// A missing id converts to 0, the top level; the value is also kept in session under
			// _fm_id.
			FolderId = Convert.ToInt32(Request.QueryString["Id"] ?? Request.QueryString["id"]);
			Session["_fm_id"] = FolderId;

			lblPath.Text = Server.HtmlEncode(new FileA().GetDocPath(FolderId));
			lnkNewFolder.NavigateUrl = "fmNewFolder.aspx?id=" + FolderId + "&type=-2";
			lnkNewFile.NavigateUrl = "fmNewFile.aspx?fid=" + FolderId + "&type=-2";
			dgdFolder.DataSource = new DocTree().GetTreeNodeFolder(FolderId);
			DataView docs = new FileA().LoadDocFolder(FolderId).Tables["fmDocFolder"].DefaultView;
			// At the top level the loaded documents are narrowed to FolderID 0; other folders show
			// every row LoadDocFolder returns.
			if (FolderId == 0)
				docs.RowFilter = "FolderID=0";
			dgdDoc.DataSource = docs;
			// Binding runs after every data source and link is set, so the page renders these
			// values.
			this.DataBind();
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			InitializeComponent();
			base.OnInit(e);
		}

		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
