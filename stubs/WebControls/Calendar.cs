// Stand-in for the AspWebControl date picker: a text input whose typed date comes back in Value.
// Like a date picker, it opens on today's date when the page sets none.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace AspWebControl
{
	public class Calendar : WebControl, IPostBackDataHandler
	{
		public Calendar() : base(HtmlTextWriterTag.Input) { }

		public string Value
		{
			get { return (string)ViewState["Value"] ?? DateTime.Today.ToString("yyyy-MM-dd"); }
			set { ViewState["Value"] = value; }
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Value);
			base.AddAttributesToRender(writer);
		}

		public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			Value = postCollection[postDataKey];
			return false;
		}

		public void RaisePostDataChangedEvent() { }
	}
}
