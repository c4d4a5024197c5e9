/*
 * Builds the folder tree shown in the file-management frame: a fixed root node, then every
 * top-level folder, then each folder's children found by depth-first recursion. Each node links to
 * SecurityFMPage.aspx with the folder's ids and opens it in the frmEditor frame. The tree is built
 * only on the first request; on postbacks the control keeps what it already holds.
 */
namespace ralralix.Webs.FM
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.HtmlControls;
	using Microsoft.Web.UI.WebControls;
	using ralralix.BLL;

	/// <summary>
	/// fmDocTree 的摘要说明。
	/// </summary>
	public class fmDocTree : ralralix.PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Microsoft.Web.UI.WebControls.TreeView TvwDoc;
		/// <summary>
		/// Static, so a single value is shared by every request in the application, and each first
		/// load overwrites it.
		/// </summary>
		private static int fm_empid;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			if(!IsPostBack)
			{
				// Runs before Empid is read, so the permission step comes first on every first
				// load.
				PageBegin("项目管理",true); //权限控制
				fm_empid = Convert.ToInt32(Empid);

				BuildConstItems(this.TvwDoc);
				TvwDoc.ExpandLevel = 2;
			}

		}
        /// <summary>
        /// The root node has no query string, so clicking it opens SecurityFMPage.aspx without a
        /// folder.
        /// </summary>
        public void BuildConstItems(TreeView TvwTree)
        {
    
            TreeNode node = new TreeNode();
			node.Text = "文件管理";
			node.ID="BB";
            node.ImageUrl = "images/folder.gif";
            node.ExpandedImageUrl = "images/folderopen.gif";
			node.NavigateUrl="SecurityFMPage.aspx";
            node.Target = "frmEditor";
            TvwTree.Nodes.Add(node);
            CreateDocTree(node);

        }

		// 绘制主节点
		private void CreateDocTree(TreeNode node)
		{
			DocTree docTree = new DocTree();

			DataView dv ;
			// Parent id 0 selects the top level; each row's own id (column 0) then becomes the
			// parent id for the next query.
			dv = docTree.GetTreeNodeFolder(0); //取最高节点

			int num= dv.Count;
			for(int i=0;i<num;i++)
			{ 
				// Columns are read by position: 0 is the row id, 2 the folder id, 15 the display
				// name; a change in the query's column order changes all three.
				int rid = Convert.ToInt32(dv[i].Row[0].ToString());		
				int folderid = Convert.ToInt32(dv[i].Row[ 2].ToString());	
				string fname = dv[i].Row[15].ToString();
					
				TreeNode tn = new TreeNode();
				tn.Text = fname;
				tn.ID=Convert.ToString(rid);
				tn.ImageUrl = "images/folder.gif";
				tn.ExpandedImageUrl = "images/folderopen.gif";
				tn.NavigateUrl="SecurityFMPage.aspx?fid="+folderid + "&id="+rid + "&type=-4";
				tn.Target="frmEditor";
				node.Nodes.Add(tn);
				// Recursion goes depth-first, so a folder's whole subtree is added before its next
				// sibling.
				this.LoadSubFolder(tn,rid); //开始遍历下一层次
			}
			
		}

		// 加载文件夹
		private void LoadSubFolder(TreeNode node,int hifolderid)
		{
			DocTree docTree = new DocTree();

			DataView dv;
			dv = docTree.GetTreeNodeFolder(hifolderid);
			int num = dv.Count;

			if (num!=0)
			{
				for(int i=0;i<num;i++)
				{ 
					int rid = Convert.ToInt32(dv[i].Row[0].ToString());		
					int hfolderid = Convert.ToInt32(dv[i].Row[ 2].ToString());	
					string fname = dv[i].Row[15].ToString();
					
					TreeNode tn = new TreeNode();
					tn.Text = fname;
					// Here the node ID comes from column 2, while CreateDocTree uses the row id
					// from column 0.
					tn.ID=Convert.ToString(hfolderid);
					tn.ImageUrl = "images/folder.gif";
					tn.ExpandedImageUrl = "images/folderopen.gif";
					tn.NavigateUrl="SecurityFMPage.aspx?fid="+hfolderid + "&id="+rid + "&type=-4";
					tn.Target="frmEditor";
					node.Nodes.Add(tn);
					this.LoadSubFolder(tn,rid); //开始遍历下一层次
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

		}
		#endregion
	}
}
