/*
 * Lets a message collect attachments across postbacks. Each upload is saved under Msg/UpFiles and
 * appended to two comma-separated lists kept in ViewState. Accessory holds the original names and
 * AccessoryID the saved names in the same order, so the nth entries of both refer to the same
 * file.
 */
namespace ralralix.Webs.Msg.module
{
	using System;
	using System.IO;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	/// <summary>
	/// 信息的附件：上传的文件存在 Msg/UpFiles 下；Accessory 为以逗号分隔的文件名，AccessoryID 为对应的保存名。
	/// </summary>
	public class AccessoryModule : System.Web.UI.UserControl
	{
		protected HtmlInputFile fileAccessory;
		protected Button btnUpload;
		protected Label lblAccessory;

		public string Accessory
		{
			get { return (string)ViewState["Accessory"] ?? ""; }
			set { ViewState["Accessory"] = value; lblAccessory.Text = Server.HtmlEncode(value); }
		}

		public string AccessoryID
		{
			get { return (string)ViewState["AccessoryID"] ?? ""; }
			set { ViewState["AccessoryID"] = value; }
		}

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			btnUpload.Click += new EventHandler(btnUpload_Click);
		}

		private void btnUpload_Click(object sender, EventArgs e)
		{
			if (fileAccessory.PostedFile == null || fileAccessory.PostedFile.ContentLength == 0) return;
			string name = Path.GetFileName(fileAccessory.PostedFile.FileName);
			// The timestamp prefix keeps repeated names apart: report.doc is saved as fourteen
			// digits followed by report.doc. Two uploads of the same name within one second
			// produce the same saved name.
			string saved = DateTime.Now.ToString("yyyyMMddHHmmss") + name;
			fileAccessory.PostedFile.SaveAs(Path.Combine(MapPath("~/Msg/UpFiles"), saved));
			Accessory = Accessory == "" ? name : Accessory + "," + name;
			AccessoryID = AccessoryID == "" ? saved : AccessoryID + "," + saved;
		}
	}
}
