/*
 * Lets the signed-in user change their password. The old password is checked by running
 * EmpDB.Login with the user's name, and only if that check passes is the new one stored under the
 * user's id.
 */
namespace ralralix.Webs.sysSecurity
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.DA;
	using ralralix.Common;

	/// <summary>
	///		ChangePassword 的摘要说明。
	/// </summary>
	public class ChangePassword : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm login;
		protected System.Web.UI.WebControls.TextBox old_password;
		protected System.Web.UI.WebControls.RequiredFieldValidator LoginIDRequiredFieldValidator;
		protected System.Web.UI.WebControls.TextBox new_password;
		protected System.Web.UI.WebControls.RequiredFieldValidator LoginPasswordRequiredFieldValidator;
		protected System.Web.UI.WebControls.TextBox repeat_password;
		protected System.Web.UI.WebControls.RequiredFieldValidator Requiredfieldvalidator1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.ValidationSummary LogonValidationSummary;
		protected System.Web.UI.WebControls.Button btnOK;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("修改密码", false);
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

		protected void btnOK_Click(object sender, System.EventArgs e)
		{
			EmpDB empdb=new EmpDB();
			string name=EmpName;
			string empid=Empid;
			string oldpass=old_password.Text;
			string newpass=new_password.Text;
			// Only the first element of Login's result is inspected: usererror, pwderror and
			// noacount count as a wrong old password, and any other value counts as a match.
			string[] str=empdb.Login(name,oldpass);
			if(str[0]=="usererror"||str[0]=="pwderror"||str[0]=="noacount")
				JScript.Alert("旧密码不正确！");
			else
			{
				bool changepass=empdb.ChangePassword(empid,newpass);
				if(changepass)
				{
					// The change is logged only after ChangePassword reports success.
					WriteOptLog("修改密码");
					JScript.Alert("修改密码成功！");
				    // Redirects to the desktop page without ending the current response.
				    Response.Redirect("../desktop.aspx", false);				  
				}
					else
				    {
					  JScript.Alert("修改密码失败！");
				    }
			}
		}
	}
}
