/*
 * Shows the messages of one box, chosen by the MsgBox query string, for the current employee.
 * Page_Load reloads the box on every request and reshapes its SendTo and Accessory columns through
 * FormatSource. It binds the grid only on the first load, so on postbacks the grid and its
 * checkboxes come back from view state. btn_Click reads the checked rows, sends each to the MsgObj
 * call chosen by the button, then redirects to the same box so the list is loaded again.
 */
namespace ralralix.Webs.Msg
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.Common.Functions;
	using ralralix.DA;

	/// <summary>
	///	MessageList 的摘要说明。
	/// </summary>

	public class MessageList : PageBase
	{

		/// <summary>
		/// Filled in Page_Load on every request, so the paging handler, which runs after Page_Load,
		/// can rebind from it.
		/// </summary>
		private DataSet msgdata;

		protected System.Web.UI.WebControls.Button btnRemain;
		protected System.Web.UI.WebControls.Button btnMove;
		protected System.Web.UI.WebControls.Button btnDelete;
		protected System.Web.UI.WebControls.CheckBox sel;
		protected System.Web.UI.WebControls.DataGrid GridMain;
	    public string msgbox=null;
		
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面

			PageBegin("信息箱",false);

			// When the confirm dialog returns false, the postback is cancelled and btn_Click never
			// runs.
			btnDelete.Attributes.Add("onclick", "return confirm('确定要彻底删除吗？');");
			btnMove.Attributes.Add("onclick", "return confirm('确定要删除至垃圾箱吗？');");
			btnRemain.Visible=false;

			msgbox=Request.QueryString["MsgBox"];

			

			// The box name matched here is passed unchanged to SeeMessage together with the
			// employee id.
			if("recnote"==msgbox)
				msgdata=new MsgObj().SeeMessage("recnote",Convert.ToInt16(Empid));
			
			else if("sendnote"==msgbox)
                msgdata=new MsgObj().SeeMessage("sendnote",Convert.ToInt16(Empid));
			
			else if("caonote"==msgbox)
                msgdata=new MsgObj().SeeMessage("caonote",Convert.ToInt16(Empid));
			
			else if("lanote"==msgbox)	
			{
                // In this box, Remain replaces Move.
                msgdata=new MsgObj().SeeMessage("lanote",Convert.ToInt16(Empid)); 
				btnRemain.Visible=true;
				btnMove.Visible=false;
			}

			// Rewrites rows in place before binding, so the grid shows the shortened recipient and
			// the icon.
			FormatSource(msgdata);

			// Postbacks skip binding, so the checked state a user set survives until btn_Click
			// reads it.
			if (!IsPostBack)
			{ 
				GridMain.DataSource=msgdata;
				GridMain.DataBind();
			}

			if("lanote"==msgbox	)
			{
				btnRemain.Visible=true;
				btnMove.Visible=false;
			}
		}

		//对发送给多人显示进行修整
		public void FormatSource(DataSet msgdata)
		{
			string strsendto;
			for(int i=0;i<msgdata.Tables["simpleobj"].Rows.Count;i++)
			{
				strsendto=msgdata.Tables["simpleobj"].Rows[i]["SendTo"].ToString();
				// An empty SendTo falls back to the SecretTo value of the same row.
				if(""==strsendto)
				{
					msgdata.Tables["simpleobj"].Rows[i]["SendTo"]=msgdata.Tables["simpleobj"].Rows[i]["SecretTo"].ToString();
				}
				else
				{
					char[] mychar=new char[1]{','};
					if(strsendto.IndexOf(",")!=-1)
					{
						// Only the first recipient is kept: "a,b,c" becomes "a...".
						strsendto=strsendto.Split(mychar,10)[0]+"...";
					}
                    msgdata.Tables["simpleobj"].Rows[i]["SendTo"]=strsendto;
				}	
				string strattch=msgdata.Tables["simpleobj"].Rows[i]["Accessory"].ToString();
				if(strattch!="")
				{
					// Any non-empty attachment value is replaced by icon markup, so the grid shows
					// the icon instead of the value.
					msgdata.Tables["simpleobj"].Rows[i]["Accessory"]="<img src='image/doc.gif' border='0'>";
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
			this.GridMain.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.GridMain_PageIndexChanged);
		}
		#endregion

		/// <summary>
		/// Copies the header checkbox state to the checkbox each row holds at Cells[0].Controls[1].
		/// </summary>
		protected void sel_CheckedChanged(object sender, System.EventArgs e)
		{	
			foreach(DataGridItem DataItem in GridMain.Items)
			{
				((CheckBox)DataItem.Cells[0].Controls[1]).Checked=sel.Checked;
			}
		}

		private void GridMain_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			GridMain.CurrentPageIndex = e.NewPageIndex;
			GridMain.DataSource=msgdata;
			this.DataBind();
		}

		protected void btnDelete_ServerClick(object sender, System.EventArgs e)
		{
			btn_Click("delete");

		}

		protected void btnMove_ServerClick(object sender, System.EventArgs e)
		{
			btn_Click("move");
		}
		protected void btnRemain_ServerClick(object sender, System.EventArgs e)
		{
			btn_Click("remain");
		}

		/// <summary>
		/// For each checked row, cell 1 is used as the message id and cell 2 as the recipient, and
		/// both are passed with Empid to the chosen MsgObj call; an unknown type only redirects.
		/// </summary>
		public void btn_Click(string type)
		{
			string midnote,sendtoempno;
			for(int i=0;i<GridMain.Items.Count;i++)
			{
				if(((CheckBox)GridMain.Items[i].Cells[0].Controls[1]).Checked)
				{
					midnote=GridMain.Items[i].Cells[1].Text;
					sendtoempno=GridMain.Items[i].Cells[2].Text;					
					switch(type)
					{	
						case "delete":
							new MsgObj().DeleteMessage(midnote,Empid,sendtoempno);
							break;
						case "move":
							new MsgObj().MoveMessage(midnote,Empid,sendtoempno);
							break;
						case "remain":
							new MsgObj().RemainMsg(midnote,Empid,sendtoempno);
							break;
					}
				}
			}
            // Redirecting with the same MsgBox loads the box again, so the list shows the changes.
            Response.Redirect("MessageList.aspx?MsgBox="+msgbox);
		}

	}
}
