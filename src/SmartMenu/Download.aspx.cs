/*
 * Sends a file from the UploadFile folder to the browser as an attachment, chosen by the file
 * request parameter.
 */
using System;

namespace ralralix.Webs.SmartMenu
{
	/// <summary>
	/// Download 的摘要说明。
	/// </summary>
	public class Download : System.Web.UI.Page
	{
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Path.GetFileName keeps only the last segment of the parameter, so a value like
			// a/b/c.txt resolves to UploadFile/c.txt.
			string  filePath   =  Server.MapPath("UploadFile/"+System.IO.Path.GetFileName(Request.Params["file"]));
			System.IO.FileInfo file = new System.IO.FileInfo(filePath);
			Response.Clear();
			Response.AddHeader("Content-Disposition", "attachment; filename=" + file.Name);
			Response.AddHeader("Content-Length", file.Length.ToString());
			Response.ContentType =  "application/octet-stream";
			Response.WriteFile(file.FullName);
			// Response.End stops the request after the file, so no page markup is added to the
			// download.
			Response.End();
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
	}
}
