/*
 * Serves one form for both adding a new law record and editing an existing one, choosing the mode
 * from the lawID request parameter on the first request. With no lawID the Update button is
 * hidden; with one, the Create button is hidden and the fields are filled from the record loaded
 * by that ID. Create_Click and Update_Click each check the user's right level, copy the form into
 * a business object and save it. On success they write an operation log and show an alert naming
 * the list page LawListMg.aspx; on failure the alert is passed -1.
 */
using System;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IThn.WebModules.Law.Business;
using Xgcnet.WebModules;

namespace ralralix.Webs.LawConsultation
{
	/// <summary>
	/// LawBaseInfo 的摘要说明。
	/// </summary>
	public class LawBaseInfo : ralralix.PageBase
	{
		protected System.Web.UI.WebControls.TextBox Law_Name;
		protected System.Web.UI.WebControls.TextBox Law_Title;
		protected System.Web.UI.WebControls.DropDownList Law_Category;
		protected System.Web.UI.WebControls.TextBox Law_PubDepartment;
		protected System.Web.UI.WebControls.Button Create;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected AspWebControl.Calendar Law_PubDate;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator3;
		protected System.Web.UI.WebControls.Button Update;
		protected FreeTextBoxControls.FreeTextBox Law_Content;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			PageBegin("法律顾问",true);//检查用户合法性
			// The form is filled only on the first request, so on postbacks the values the user
			// typed stay in the controls for Create_Click and Update_Click to read.
			if(!Page.IsPostBack)
			{
				string lawID = "";
				try
				{
					// A missing lawID makes Params return null and the ToString call throw, and
					// the catch turns that into the empty string that means "new record".
					lawID  = Request.Params["lawID"].ToString().Trim();
				}
				catch(NullReferenceException)
				{
					lawID = "";
				}

				if(lawID == "")
				{
					Update.Visible = false;

					LawCategoryDataBind();
				}
				else
				{
					Create.Visible = false;

					// The category list is bound before the record is loaded, so the saved
					// category can be found among its items below.
					LawCategoryDataBind();

					// Here lawID must parse as an integer for the record to load.
					IThn.WebModules.Law.Business.LawConsultation law = new IThn.WebModules.Law.Business.LawConsultation(int.Parse(lawID));
					Law_Name.Text = law.Law_Name;
					Law_Title.Text = law.Law_Title;
					Law_PubDepartment.Text = law.Law_PubDepartment;
					Law_Content.Text = law.Law_Content;
					// The date goes into the calendar as its ToString text, and both save handlers
					// turn it back with Convert.ToDateTime.
					Law_PubDate.Value = law.Law_PubDate.ToString();
					// The category is matched by name, because the list uses Cat_Name as both its
					// text and its value.
					Law_Category.SelectedIndex = Law_Category.Items.IndexOf(Law_Category.Items.FindByValue(law.Law_Category));
				}
			}
		}

		public void LawCategoryDataBind()
		{
			IThn.WebModules.Law.Business.LawConsultation law = new IThn.WebModules.Law.Business.LawConsultation();
			Law_Category.DataSource = law.SelectCategories().Tables[0].DefaultView;
			Law_Category.DataTextField = "Cat_Name";
			// With Cat_Name as the value field, a law stores its category's name rather than a
			// numeric ID.
			Law_Category.DataValueField = "Cat_Name";

			Law_Category.DataBind();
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
			this.Update.Click += new System.EventHandler(this.Update_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Create_Click(object sender, System.EventArgs e)
		{
			// Adding needs a right code of 2 or more, while updating below needs 3 or more.
			if(this.EmpRightCode >= 2)
			{
				//添加信息
				IThn.WebModules.Law.Business.LawConsultation law = new IThn.WebModules.Law.Business.LawConsultation();
				law.Law_Name = Law_Name.Text.Trim();
				law.Law_Title = Law_Title.Text.Trim();
				law.Law_Category = Law_Category.SelectedValue;
				law.Law_PubDepartment = Law_PubDepartment.Text.Trim();
				law.Law_PubDate = Convert.ToDateTime(Law_PubDate.Value);
				law.Law_Content = this.Law_Content.Text;

				// Create returns -1 on failure, and any other value counts as success.
				int affectRows = law.Create();
				
				if(affectRows != -1)
				{
					this.WriteOptLog("添加法律" + Law_Title.Text + "信息");

					JScript.Alert("添加成功！","LawListMg.aspx");
				}
				else
				{
					JScript.Alert("添加失败！",-1);
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void Update_Click(object sender, System.EventArgs e)
		{
			if(this.EmpRightCode >= 3)
			{
				//更新信息
				string lawID  = Request.Params["lawID"].ToString().Trim();
				
				// The record is reloaded by the ID in the request before the posted fields
				// overwrite its properties.
				IThn.WebModules.Law.Business.LawConsultation law = new IThn.WebModules.Law.Business.LawConsultation(int.Parse(lawID));
				law.Law_Name = Law_Name.Text.Trim();
				law.Law_Title = Law_Title.Text.Trim();
				law.Law_Category = Law_Category.SelectedValue;
				law.Law_PubDepartment = Law_PubDepartment.Text.Trim();
				law.Law_PubDate = Convert.ToDateTime(Law_PubDate.Value);
				law.Law_Content = this.Law_Content.Text;

				// Update reports success as a bool, unlike Create's row count.
				bool blnResult = law.Update();

				if(blnResult)
				{
					this.WriteOptLog("更新法律" + law.Law_Title + "信息");

					JScript.Alert("更新成功！","LawListMg.aspx");
				}
				else
				{
					JScript.Alert("更新失败！",-1);
				}
			}
			else
			{
				JScript.Alert("您没有权限进行此操作！",-1);
			}
		}
	}
}
