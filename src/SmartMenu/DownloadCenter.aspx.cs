/*
 * Adds a download entry. Its fields are a category from the 文件类型 maintenance entries, a name, an
 * introduction and an optional uploaded file. Create_Click saves any file under UploadFile with a
 * time-stamped name, then stores that name with the other fields and the current employee on a
 * Download business object. After a successful Create it redirects to ShowDownload.aspx for the
 * chosen category.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;

using IThn.WebModules.DataMaintenance.Business;
using IThn.WebModules.SmartMenu.Business;
using Xgcnet.WebModules;


namespace ralralix.Webs.SmartMenu
{
	/// <summary>
	/// DownloadCenter 的摘要说明。
	/// </summary>
	public class DownloadCenter : PageBase
	{
		protected System.Web.UI.WebControls.DropDownList Category;
		protected System.Web.UI.WebControls.TextBox Name;
		protected System.Web.UI.WebControls.TextBox Introduction;
		protected System.Web.UI.HtmlControls.HtmlInputFile fileUpload;
		protected System.Web.UI.WebControls.Label StatusMessage;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.Button Create;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("下载中心",true);
			if(!( Page.IsPostBack ))
			{ 
				CategoryDataBind();      
			}
		}

		#region 数据绑定

		public void CategoryDataBind()
		{
			IThn.WebModules.DataMaintenance.Business.DataMaintenance dataMaintenance = new IThn.WebModules.DataMaintenance.Business.DataMaintenance();
			dataMaintenance.Mai_Category="文件类型";
			Category.DataSource = dataMaintenance.SelectCategoryMainIndexs().Tables[0].DefaultView;
			// Text and value are both Mai_Content, so the selected value is the category name
			// itself, which is saved as Dow_Category and passed on to ShowDownload.
			Category.DataTextField="Mai_Content";
			Category.DataValueField="Mai_Content";
			Category.DataBind();
		}
		#endregion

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
			this.Create.Click += new System.EventHandler(this.Create_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion


		private void Create_Click(object sender, System.EventArgs e)
		{
			IThn.WebModules.SmartMenu.Business.Download downloadInfo = new IThn.WebModules.SmartMenu.Business.Download();
  
			downloadInfo.Dow_Category = Category.SelectedValue;
			downloadInfo.Dow_Name = Name.Text.Trim();	
			downloadInfo.Dow_Person = int.Parse(Empid);
			downloadInfo.Dow_Introduction = Introduction.Text;
			downloadInfo.Dow_Date = DateTime.Now;

			string downloadPath = "UploadFile";
			// savePath stays empty when no file is posted or its name is empty, so the record is
			// then created with an empty Dow_FileName.
			string savePath = "";
			
			if (fileUpload.PostedFile != null)
			{
				if (fileUpload.PostedFile.FileName.Length > 0)
				{
					string strSavePath = Server.MapPath(downloadPath);
					try 
					{
						// GetFileName drops any client-side folders, and only the extension of the
						// uploaded name is kept, without its dot; a name with no extension gives
						// an empty extend, so the saved name ends in a bare dot.
						string fn = System.IO.Path.GetFileName(fileUpload.PostedFile.FileName);
						string extend =Path.GetExtension(fn).TrimStart('.');
		
						string yr = System.DateTime.Now.Year.ToString();
						string mh = System.DateTime.Now.Month.ToString(); 
						string dy = System.DateTime.Now.Day.ToString(); 
 
						string hr = System.DateTime.Now.Hour.ToString(); 
						string mi = System.DateTime.Now.Minute.ToString();
						string se = System.DateTime.Now.Second.ToString(); 
		
						// The saved name is the year followed by month, day, hour, minute and
						// second, each padded to two digits (month 4 becomes 04, second 7 becomes
						// 07), then an underscore and the first 8 hex digits of a new GUID, which
						// keeps names apart within the same second.
						string SaveFilename = yr+mh.PadLeft(2,'0')+dy.PadLeft(2,'0')+hr.PadLeft(2,'0')+mi.PadLeft(2,'0')+se.PadLeft(2,'0')+"_"+Guid.NewGuid().ToString("N").Substring(0,8);
		
						fileUpload.PostedFile.SaveAs(Path.Combine(strSavePath,SaveFilename+"."+extend));
		
						savePath = SaveFilename+"."+extend;
					}
					catch(Exception ex) 
					{
						// On any save failure the exception message is shown and the method
						// returns before Create, so no record is written without its file.
						StatusMessage.Text = ex.Message;
						StatusMessage.Visible = true;   
						return;
					}
				}
			}

			downloadInfo.Dow_FileName = savePath;

            int result = downloadInfo.Create();
			
			// After a successful Create the user goes to the listing for the category just used.
			if( result != -1)
			{
				Response.Redirect("ShowDownload.aspx?category="+Category.SelectedValue);
			}
			else
			{
				JScript.Alert("添加失败！", -1);
			}	
		}

	}
}
