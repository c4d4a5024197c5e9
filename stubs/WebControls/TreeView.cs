// Stand-in for the IE WebControls TreeView: its nodes render as nested lists of links.
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Microsoft.Web.UI.WebControls
{
	public class TreeNodeCollection : CollectionBase
	{
		public void Add(TreeNode node)
		{
			List.Add(node);
		}
	}

	public class TreeNode
	{
		public string Text, ID, ImageUrl, ExpandedImageUrl, NavigateUrl, Target;
		public TreeNodeCollection Nodes = new TreeNodeCollection();

		internal void Render(HtmlTextWriter writer)
		{
			writer.Write("<li id=\"" + ID + "\">");
			if (!string.IsNullOrEmpty(ImageUrl)) writer.Write("<img src=\"" + ImageUrl + "\"> ");
			writer.Write("<a href=\"" + NavigateUrl + "\" target=\"" + Target + "\">");
			writer.WriteEncodedText(Text ?? "");
			writer.Write("</a>");
			TreeView.RenderNodes(writer, Nodes);
			writer.Write("</li>");
		}
	}

	public class TreeView : WebControl
	{
		public TreeNodeCollection Nodes = new TreeNodeCollection();
		/// <summary>
		/// ExpandLevel is stored but never read, so every level renders open, unlike the IE
		/// WebControls TreeView, which expands only that many levels.
		/// </summary>
		public int ExpandLevel;

		internal static void RenderNodes(HtmlTextWriter writer, TreeNodeCollection nodes)
		{
			if (nodes.Count == 0) return;
			writer.Write("<ul>");
			foreach (TreeNode node in nodes) node.Render(writer);
			writer.Write("</ul>");
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			RenderNodes(writer, Nodes);
		}
	}
}
