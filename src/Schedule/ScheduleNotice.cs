/*
 * Builds a notice of the current employee's upcoming schedule items from the first table returned
 * by cpScheduleTip. When there are rows, the title states how many there are, and each row becomes
 * a link to schaddup.aspx that carries its id and date. The links open in the "main" frame and
 * show a shortened subject.
 */
namespace ralralix.Webs.Schedule
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.Common.Functions;
	using ralralix.DA.Schedule;
	using ralralix.DA;


	/// <summary>
	///	ScheduleNotice 的摘要说明。
	/// </summary>

	public class ScheduleNotice : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm MessageNotice;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.Label lblTotal;
		protected System.Web.UI.HtmlControls.HtmlButton btnExit;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		

			PageBegin("我的日程",false);

			ScheduleDA da=new ScheduleDA();
			DataTable dt=da.cpScheduleTip(Convert.ToInt16(Empid)).Tables[0];
			// With no rows, both labels keep their markup text.
			if(dt.Rows.Count>0)
			{
				lblTitle.Text="   您有"+dt.Rows.Count.ToString()+"个日程安排即将开始！";
			
				for(int i=0;i<dt.Rows.Count;i++)
				{
					
					DataRow dr=dt.Rows[i];
					
					string textID=dr["SchID"].ToString();
					string title=dr["Subject"].ToString();
					// FDate is parsed from its string form and the time part is dropped.
					DateTime myDate=DateTime.Parse(dr["FDate"].ToString()).Date;
					string day=myDate.ToShortDateString();//日期格式化

					// Example: a six-character subject keeps its first four characters followed by
					// "..".
					if (title.Length>4)
					{					
						title=title.Substring(0,4);
						title=title+"..";					
					}

					// Each link is appended to the label's existing text, so the links accumulate
					// in row order.
					lblTotal.Text=lblTotal.Text+"<a  href=schaddup.aspx?reurl=schedule.aspx&id="+textID+"&day="+day+" title=显示日程安排详细信息 target='main'>"+"☉"+day+": "+HttpUtility.HtmlEncode(title)+"</a><br>";
				}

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

		}
		#endregion
	}
}
