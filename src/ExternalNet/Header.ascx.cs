/*
 * Header control with a date banner, a search box and the external login. On first load it writes
 * today's date and Chinese weekday into lblDate. The search button redirects to Search.aspx with
 * the key and category parameters that page reads. The login button checks credentials through
 * EmpDB.Login and logs each attempt through DbManagerLogininfo. On success it sets a cookie and
 * session values, opens Default.aspx in a new window and closes the current one.
 */
namespace ralralix.Webs.ExternalNet
{
	using System;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.DA;
	using IThn.WebModules.Archives.Business;

	/// <summary>
	///		Header 的摘要说明。
	/// </summary>
	public class Header : System.Web.UI.UserControl
	{
		#region 页面控件声明
	
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.DropDownList category;
		protected System.Web.UI.WebControls.Label lblDate;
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
		///		设计器支持所需的方法 - 不要使用代码编辑器修改
		///		此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.btnlogin.Click += new System.EventHandler(this.btnlogin_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		
		private void Page_Load(object sender, System.EventArgs e)
		{	//页面加载
			if(!Page.IsPostBack)
			{
				#region 日期转换
				string strDate="";
				// DayOfWeek.ToString() yields the English enum name regardless of culture, which
				// is why it is matched against EngDay. For example, Wednesday matches index 3 and
				// appends "星期三".
				string dayofWeek=DateTime.Now.DayOfWeek.ToString();//今天的星期

				// DateTime.Now is read separately for year, month and day, giving a string such as
				// 今天是2024年3月6日 before the weekday is appended.
				strDate+="今天是"+DateTime.Now.Year.ToString()+"年"+DateTime.Now.Month.ToString()+"月"+DateTime.Now.Day.ToString()+"日";
				string[] ChinaDay={"星期天","星期一","星期二","星期三","星期四","星期五","星期六"};
				string[] EngDay={"Sunday","Monday","Tuesday","Wednesday","Thursday","Friday","Saturday"};
				for(int i=0;i<ChinaDay.Length;i++)
				{
					if(dayofWeek==EngDay[i])
					{
						strDate+=ChinaDay[i];
						break;
					}
				}
				#endregion
				lblDate.Text=strDate;
			}
		}

		#region 搜索专用代码
		private void Button1_Click(object sender, System.EventArgs e)
		{//搜索功能
			// The keyword is trimmed and the category is the dropdown's selected value; on the
			// Search page, "所有栏目" drops the category filter.
			Response.Redirect("Search.aspx?key="+keys.Text.Trim()+"&category="+category.SelectedValue);
		}
		#endregion
		#region 用于外网登陆的代码
		protected System.Web.UI.WebControls.Button btnlogin;
		protected System.Web.UI.WebControls.TextBox password;
		protected System.Web.UI.WebControls.TextBox username;
		private void btnlogin_Click(object sender, System.EventArgs e)
		{//外网登陆
			EmpDB edb=new EmpDB();
			string user=username.Text.Trim();
			string pwd=password.Text.Trim();
			// result[0] holds either one of the three error codes tested below or, on success, the
			// numeric employee id. result[1] carries the message used for the alert and the log.
			string[] result=edb.Login(user,pwd);
			//检查是登录功能
			if(result[0]=="usererror" || result[0]=="pwderror" || result[0]=="noacount")
			{
				string UserName=username.Text.Trim();
				string isValidate="否";
				string Message=result[1];
				// The log record order is user name, time, validated flag ("否" here), an empty
				// field, client IP and message; the success path builds the same layout with "是".
				string []loginInfo={UserName,DateTime.Now.ToString(),isValidate,"",Request.UserHostAddress,Message};
				DbManagerLogininfo loginLog=new DbManagerLogininfo();
				loginLog.insertLoginUser(loginInfo);

				Response.Write("<script language=javascript>");
				Response.Write("window.alert('");
				Response.Write(Message);
				Response.Write("');");
				Response.Write("</script>");
				return;
			}
			//cookie
			Response.Cookies["empint"].Value=username.Text;
			// The cookie holds the untrimmed user name and expires one day after login.
			Response.Cookies["empint"].Expires=DateTime.Now.AddDays(1);
			//cookie
			string UserName1=username.Text.Trim();
			string isValidate1="是";
			string Message1="";
			
			Message1=result[1];
			string []loginInfo1={UserName1,DateTime.Now.ToString(),isValidate1,"",Request.UserHostAddress,Message1};
			DbManagerLogininfo loginLog1=new DbManagerLogininfo();
			loginLog1.insertLoginUser(loginInfo1);

			// int.Parse throws if result[0] is neither an error code nor numeric, and by then the
			// success log has already been written.
			Session["EmpID"]=int.Parse(result[0]);
			Session["username"]=username.Text;
			//已登录成功记录用户登录信息
			string strWindow="ralralix = window.open('"+Request.ApplicationPath+"/Default.aspx','','toolbar=no,menubar=no,titlebar=yes,directories=no,resizable=yes,status=no,fullscreen=no,top=0;left=0,width=900,height=700');";

			Response.Write("<script language=javascript>");
			Response.Write(strWindow);
			// The new window is moved to the top-left and resized to the available screen.
			// window.opener is then cleared and the current window is closed.
			Response.Write("ralralix.moveTo(0,0);");
			Response.Write("ralralix.resizeTo(screen.availWidth,screen.availHeight);");
			Response.Write("window.opener=null;");
			Response.Write("window.close();");
			Response.Write("</script>");			
		}
		#endregion

		#region 搜索时 获取查询关键字的程序
		/// <summary>
		/// Keyword box read by Button1_Click.
		/// </summary>
		protected System.Web.UI.WebControls.TextBox keys;
		#endregion
	}
}
