/*
 * Runs a simple code check. On the first request, Page_Load picks a random number, shows it in
 * valdate and keeps the same text in Session["sign"]. Button1_Click compares the trimmed TextBox2
 * entry with that session value and writes OK or NO to Label1.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Globalization;
namespace ralralix.Webs
{
	/// <summary>
	/// test 的摘要说明。
	/// </summary>
	public class test2 : System.Web.UI.Page
	{
		protected MyWeb.MyDataList MyDataList1;
		protected System.Web.UI.WebControls.DropDownList DropDownList1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.TextBox TextBox1;
		protected System.Web.UI.WebControls.DropDownList DropDownList2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.TextBox valdate;
		protected System.Web.UI.WebControls.TextBox TextBox2;
		protected System.Web.UI.WebControls.Label Label1;
		protected AspWebControl.Calendar Calendar1;
		private void Page_Load(object sender, System.EventArgs e)
		{
			
			if (!Page.IsPostBack) 
			{
				System.Random r=new Random () ;
				// Next(10000) returns 0 to 9999 with no padding, so 42 is shown and stored as
				// "42", not "0042".
				int R1=r.Next(10000);
				
				this.valdate.Text=R1.ToString();//为文本框赋验证码值
				Session["sign"]=R1.ToString ();
			
			}
			
		}
		public string format()
		{
			return "sdfsd";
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
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void Button1_Click(object sender, System.EventArgs e)
		{
			//判断验证码
			string sign=TextBox2.Text.Trim ();
			// A session that has lost "sign", for example after it expires, matches nothing.
			string s2=Convert.ToString(Session["sign"]);
			// This is an exact string match, so "042" or "42 " (before trimming) would not equal a
			// stored "42", and a lost session value matches nothing.
			if (sign==s2)
				this.Label1.Text ="OK";
			else
				this.Label1.Text ="NO";

		}
	}
}
