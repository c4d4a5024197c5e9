/*
 * Shows today's date in Chinese, sends a keyword search to the search page, and signs users in. On
 * first load Page_Load fills the date label, and Button1_Click redirects with the trimmed keyword
 * and the chosen category in the query string. btnlogin_Click asks EmpDB.Login for a result array
 * and writes a login record through DbManagerLogininfo on both outcomes. A failed login alerts the
 * error text. A successful one stores the employee id and name in session, sets a one-day cookie,
 * opens Default.aspx in a new window and closes the current one.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ralralix.DA;

namespace ralralix.Webs
{
	/// <summary>
	///		ExterHeader 的摘要说明。
	/// </summary>
	public class ExterHeader : System.Web.UI.UserControl
	{
		protected System.Web.UI.WebControls.DropDownList category;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox username;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.Button btnlogin;		
		protected System.Web.UI.WebControls.Label lblDate;
		protected System.Web.UI.WebControls.TextBox keys;
		
		private void Page_Load(object sender, System.EventArgs e)
		{
			if( !Page.IsPostBack )
			{
				string datetime ="";
				// DayOfWeek.ToString() gives the English enum name, which the loop below maps by
				// index to the Chinese weekday; for example, Wednesday is index 3 and so picks
				// 星期三.
				string strday =  DateTime.Now.DayOfWeek.ToString();

				datetime = datetime + "今天是" + DateTime.Now.Year.ToString() + "年";
				// Month and day are not zero-padded, so March adds 3月 rather than 03月.
				datetime = datetime + DateTime.Now.Month.ToString() + "月";
				datetime = datetime + DateTime.Now.Day.ToString() + "日";
				// Both arrays must keep the same Sunday-first order, because a match at index i in
				// strdate takes strdate1[i].
				string[] strdate1 = {"星期天","星期一","星期二","星期三","星期四", "星期五","星期六"};
				string[] strdate = {"Sunday","Monday","Tuesday","Wednesday","Thursday","Friday","Saturday"};
				for(int i= 0 ;i<strdate.Length ;i++)
				{
					if( strday == strdate[i] )
					{
						datetime += strdate1[i];
						break;
					}
				}

				lblDate.Text = datetime;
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
			this.btnlogin.Click += new System.EventHandler(this.btnlogin_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		
			
		private void Button1_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("ExternalNet/Search.aspx?key="+keys.Text.Trim()+"&category="+category.SelectedValue);
		}

 

		private void btnlogin_Click(object sender, System.EventArgs e)
		{

			EmpDB empbb = new EmpDB();
			string username1 = username.Text.Trim();
			string password1 = password.Text.Trim();

			// 下面的函数中将会执行验证用户，如果验证通过将返回用户的ＩＤ，否则返回用户名不存在，密码错误等信息
			string [] logininfor = empbb.Login(username1,password1);

			//如果没有错误发生，转到首肯页面
			if(logininfor[0] == "usererror" || logininfor[0] == "pwderror" || logininfor[0] == "noacount" )
			{
				//***在这里是负责输入日志记录，无论是否正确登录都在数据库里记录登录信息，方便管理***

				string username2 = username.Text.Trim();
				// Failure path: element 0 holds one of the three error codes, and element 1 holds
				// the message that is both logged and shown in the alert.
				string isLogins = "否";
				string strerrs = logininfor[1];
				// Each log row is six strings in a fixed order: user name, current time as text,
				// success flag (否 here, 是 on success), an empty field, client address and error
				// text.
				string [] getsLoginUser ={username2,System.DateTime.Now.ToString(),isLogins,"",Request.UserHostAddress,strerrs};
				DbManagerLogininfo loginusers = new DbManagerLogininfo();
				loginusers.insertLoginUser(getsLoginUser);

				Response.Write("<script language=javascript>");
				Response.Write("window.alert('");
				Response.Write(strerrs);
				Response.Write("');");
				Response.Write("</script>");
			}
			else
			{
				// Success path: element 0 must parse as an integer employee id, because it is
				// converted with int.Parse further down.
				Response.Cookies["empint"].Value = username.Text;
				Response.Cookies["empint"].Expires = DateTime.Now.AddDays(1);
				//***在这里是负责输入日志记录，无论是否正确登录都在数据库里记录登录信息，方便管理***
				string username3 = username.Text.Trim();
				string isLogins1 = "是";
				string logErrors = "";
				logErrors= logininfor[1];
				string [] getsLoginUser ={username3,System.DateTime.Now.ToString(),isLogins1,"",Request.UserHostAddress,logErrors};
				DbManagerLogininfo loginusers = new DbManagerLogininfo();
				loginusers.insertLoginUser(getsLoginUser);

				// EmpID is stored as an int, while username is stored as the untrimmed text box
				// value, not the trimmed name that was sent to Login and logged.
				Session["EmpID"] = int.Parse(logininfor[0]) ;
				Session["username"] = username.Text;
				// The script opens Default.aspx under the application root in a window named
				// ralralix, grows it to the available screen size, then clears window.opener
				// before closing the current window.
				string jscript = "ralralix = window.open('" + Request.ApplicationPath + "/Default.aspx','','toolbar=no,menubar=no,titlebar=yes,directories=no,resizable=yes,status=no,fullscreen=no,top=0;left=0,width=900,height=700');";

				Response.Write("<script language=javascript>");
				Response.Write(jscript);   
				Response.Write("ralralix.moveTo(0,0);");
				Response.Write("ralralix.resizeTo(screen.availWidth,screen.availHeight);");
				Response.Write("window.opener=null;");
				Response.Write("window.close();");
				Response.Write("</script>");
			}

		}
	}
}
