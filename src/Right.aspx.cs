/*
 * Shows the signed-in employee's summary page. On the first request only, Page_Load binds two
 * bulletin DataLists through dgCurrtDataBind and dgPubishDataBind. It then fills labels with the
 * date, the employee's branch, role and name, and link text for new messages, documents and
 * meetings. These values come from MsgObj.MsgNotice and AddressList.SelectName, both keyed by
 * Empid. Postbacks skip all of this.
 */
using System;
using System.Data;
using IThn.WebModules.DataMaintenance.Business;
using IThn.WebModules.OtherInfo.Business;
using IThn.WebModules.OuterNet.Business;
using IThn.WebModules.SmartMenu.Business;
using IThn.WebModules.Archives.Business;
using System.Data.SqlClient;
using ralralix.DA;

namespace ralralix.Webs
{
	/// <summary>
	/// Right 的摘要说明。
	/// </summary>
	public class Right : ralralix.PageBase
	{
 
		protected System.Web.UI.WebControls.DataList dgPubishBullitin;
		protected System.Web.UI.WebControls.Label lblNew;
	
		protected System.Web.UI.WebControls.Label loadDate;
		protected System.Web.UI.WebControls.Label userName;
		protected System.Web.UI.WebControls.Label brachName;
		protected System.Web.UI.WebControls.Label roleName;
		protected System.Web.UI.WebControls.Label archive;
		protected System.Web.UI.WebControls.Label meeting;
		protected System.Web.UI.WebControls.DataList dgCurrtBullitin;



		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("发送信息",false);
			if(!this.IsPostBack)
			{
				this.dgCurrtDataBind();
				this.dgPubishDataBind();

				MsgObj msg=new MsgObj();
				// Empid is converted to Int16 here, so an id above 32767 throws, while SelectName
				// below takes any int; only element 1 of the returned array is read, as the
				// new-message count.
				int[] result=msg.MsgNotice(Convert.ToInt16(Empid));
				this.lblNew.Text ="<A href=Msg/MessageList.aspx?MsgBox=recnote target=main><font color=#ffffff>您有"+result[1].ToString() +"封新信息需查阅</font></A>";
				
				this.loadDate.Text=System.DateTime.Now.ToShortDateString();
				
				AddressList address=new AddressList();
				// The row's BranchName, RoleName, EmpName, ArchiveCount and MeetingCount columns
				// feed every remaining label, and the three link labels open their pages in the
				// "main" frame.
				DataRow dr=address.SelectName(int.Parse(Empid));
				this.brachName.Text=dr["BranchName"].ToString();
				this.roleName.Text=dr["RoleName"].ToString();
				this.userName.Text=dr["EmpName"].ToString();
				this.archive.Text="<A href=ArchivesMg/CheckArchives.aspx target=main><font color=#ffffff>您有"+dr["ArchiveCount"].ToString()+"件公文需要处理</font></A>";
				this.meeting.Text="<A href=MeetingInfo/CheckMeeting.aspx target=main><font color=#ffffff>您有"+dr["MeetingCount"].ToString()+"条会议需查阅</font></A>";
				
			}

		}
		
		public void dgCurrtDataBind()
		{   
			
			Bulletion bull=new Bulletion();
			// Both binders set the same scope value before querying; they differ only in which
			// selection they bind.
			bull.Bul_Scope="内网";
			this.dgCurrtBullitin.DataSource=bull.SelectCurrentBulletions();
			this.dgCurrtBullitin.DataBind();
		}
		
		
		public void dgPubishDataBind()
		{   
			
			Bulletion bull=new Bulletion();
			bull.Bul_Scope="内网";
			this.dgPubishBullitin.DataSource=bull.SelectPublishBulletions();
			this.dgPubishBullitin.DataBind();
		}
	
		

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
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
