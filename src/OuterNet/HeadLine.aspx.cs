/*
 * Creates a headline article. Create_Click checks the user's right code, fills a new Info from the
 * form and requires an uploaded image with an allowed extension. The image is saved under InfoImg
 * with a timestamp-plus-random name. Info.Create then stores the article, and its return value is
 * passed with the image file name to HeadLineCreate. Both calls must return something other than
 * -1 for the success alert and log entry, and each outcome ends in a JScript alert.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Xgcnet.WebModules;
using ralralix.BLL;
using ralralix.DA;
using AspWebControl;
using IThn.WebModules.OuterNet.Business;

namespace ralralix.Webs.OuterNet
{
	/// <summary>
	/// HeadLine 的摘要说明。
	/// </summary>
	public class HeadLine : PageBase
	{
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.TextBox SubTitle;
		protected System.Web.UI.WebControls.TextBox Origin;
		protected System.Web.UI.WebControls.TextBox NetAddress;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.Button Create;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.HtmlControls.HtmlInputFile UpImage;
		protected FreeTextBoxControls.FreeTextBox Content;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator2;
		/// <summary>
		/// Compared case-sensitively against the last four characters of the upload's name, so
		/// ".JPG" or ".jpeg" are not matched.
		/// </summary>
		private string [] imageExtensions={".gif",".jpg",".png"};
		protected System.Web.UI.WebControls.DropDownList subcateg;

		
		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			PageBegin("外网管理",true);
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
			this.Create.Click += new System.EventHandler(this.Create_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Create_Click(object sender, System.EventArgs e)
		{
			// Only users whose EmpRightCode is at least 2 may create; others get an alert and
			// nothing is saved.
			if(this.EmpRightCode>=2)
			{
				Info info=new Info();
           
				info.Out_Category=subcateg.SelectedValue;
			
				info.Out_Title=Title.Text.Trim();

				info.Out_SubTitle=SubTitle.Text.Trim();

				info.Out_Content=Content.Text;

				// A blank address or origin falls back to a fixed default rather than being stored
				// empty.
				if(NetAddress.Text.Trim()!="")
				{
				    info.Out_NetAddress=NetAddress.Text.Trim();
				}
				else
				{
				    info.Out_NetAddress="www.portal.example";
				}

				if(Origin.Text.Trim()!="")
				{
				    info.Out_Origin=Origin.Text.Trim();
				}
				else
				{
				    info.Out_Origin="示例单位";
				}

				info.Out_Date=DateTime.Now;

                string FileName="";

			    string SaveDirectory="InfoImg";	
			
			    if (UpImage.PostedFile!=null && UpImage.PostedFile.FileName.Length>0)
			    {
				    string SavedFilePath=Server.MapPath(SaveDirectory);
                
				    // Stripping the separators leaves a 14-digit yyyyMMddHHmmss stamp.
				    // Random.Next(100000) then appends 0 to 99999 without padding, so the name
				    // ends with 1 to 5 more digits before the extension.
				    string FileTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

				    FileTime=FileTime.Replace(":","");
				
				    FileTime=FileTime.Replace("-","");

				    FileTime=FileTime.Replace(" ","");

				    Random random=new Random();

				    FileTime=FileTime+random.Next(100000);

                    String strFileName=Path.GetFileName(UpImage.PostedFile.FileName);


				    string File_extension="";

				    bool isImage=false;
				
				    if (strFileName.Length>=4)
				    {
					    // Takes exactly the last four characters, dot included, so "photo.png"
					    // gives ".png". Names shorter than four characters never count as images.
					    File_extension=strFileName.Substring(strFileName.Length-4,4);

					    for(int i=0;i<imageExtensions.Length;i++)
					    {
						    if (imageExtensions[i]==File_extension)
						    {
							    isImage=true;
							
							    break;
						    }
					    }
				    }
				
				    if(isImage)
				    {
					    UpImage.PostedFile.SaveAs(Path.Combine(SavedFilePath,FileTime+File_extension));

                        // This name, not the full path, is what HeadLineCreate records, so it must
                        // match the file written just above.
                        FileName=FileTime+File_extension;

						int resultInt=info.Create();

						// The value returned by Create is passed as HeadLineCreate's first
						// argument; success needs both results to differ from -1.
						int result=info.HeadLineCreate(resultInt,FileName);

						if(resultInt!=-1 && result!=-1)
						{
							WriteOptLog("添加头条"+subcateg.SelectedValue+Title.Text+"信息");

							JScript.Alert("添加成功！","QueryInfo.aspx");
						}
						else
						{
							JScript.Alert("添加失败！",-1);
						}
					}
				    else
				    {
					    JScript.Alert("图片格式不正确！",-1);
				    }
			    }
                else
                {
                    JScript.Alert("请选择上传图片！",-1);
                }
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}
	}
}
