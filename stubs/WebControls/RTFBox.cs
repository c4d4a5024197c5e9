// Stand-in for the HangamaHouse RTFBox rich-text editor: a plain <textarea> whose posted text comes back in Text.
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace HangamaHouse
{
	public class RTFBox : WebControl, IPostBackDataHandler
	{
		public RTFBox() : base(HtmlTextWriterTag.Textarea) { }

		public string Text
		{
			get { return (string)ViewState["Text"] ?? ""; }
			set { ViewState["Text"] = value; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Rows, "12");
			writer.AddAttribute(HtmlTextWriterAttribute.Cols, "80");
			base.AddAttributesToRender(writer);
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			writer.WriteEncodedText(Text);
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			Text = postCollection[postDataKey];
			return false;
		}

		public void RaisePostDataChangedEvent() { }
	}
}
