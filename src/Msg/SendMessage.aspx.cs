/*
 * Composes and sends a message, or saves it as a draft. Page_Load treats "<>" in the title and
 * send-date boxes as empty, puts today's date in an empty send date, and reads flag from the query
 * string on every request. On the first request it opens a notice popup once per session. When
 * flag is "2", it also fills the form from the draft named by MessageID. GetMsgObj gathers the
 * form and the receiver and attachment user controls into a MsgCont. The send and save handlers
 * either re-insert an existing draft or insert a new message, then redirect to MessageDo.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using ralralix.Common.Data;
using ralralix.DA;
using ralralix.BLL;

namespace ralralix.Webs.Msg 
{
	/// <summary>
	/// SendMessage 的摘要说明。
	/// </summary>
	public class SendMessage : PageBase
	{
		/// <summary>
		/// Set again from the query string on every request, because field values do not survive
		/// between postbacks.
		/// </summary>
		private	string flag = string.Empty;
		/// <summary>
		/// Filled only while a draft is loaded on the first request; the postback handlers read
		/// MessageID from the query string themselves.
		/// </summary>
		private string msgid=string.Empty;

		protected System.Web.UI.WebControls.TextBox calshow;
		protected System.Web.UI.WebControls.TextBox txt;
		protected System.Web.UI.WebControls.Label lblImportant;
		protected System.Web.UI.WebControls.RadioButton radImportant;
		protected System.Web.UI.WebControls.RadioButton radnormal;
		protected System.Web.UI.WebControls.Label lblTitle;
		protected System.Web.UI.WebControls.TextBox txtTitle;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredTitle;

		protected System.Web.UI.WebControls.Label lblCont;
		protected HangamaHouse.RTFBox RtfBox1;
		protected System.Web.UI.WebControls.TextBox txtSend;
		protected System.Web.UI.WebControls.Calendar calSend;
		protected System.Web.UI.HtmlControls.HtmlButton btnOK;
		protected System.Web.UI.WebControls.Button btnSave;

		protected ralralix.Webs.Msg.module.ResiveModule uctrlResive;
		protected ralralix.Webs.Msg.module.AccessoryModule uctrlAccessory;

		/// <summary>
		/// Holds an onload attribute that opens MessageNotice.aspx; it stays null on every request
		/// except the first one in a session.
		/// </summary>
		protected string	str_NoticeMsg;

		protected System.Web.UI.WebControls.TextBox txtflag;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divID1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divID2;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divID3;
		protected System.Web.UI.WebControls.LinkButton lbtnRec1;
		protected System.Web.UI.WebControls.LinkButton lbtnAcc1;
		protected System.Web.UI.WebControls.LinkButton lbtnBase2;
		protected System.Web.UI.WebControls.LinkButton lbtnAcc2;
		protected System.Web.UI.WebControls.LinkButton lbtnBase3;
		protected System.Web.UI.WebControls.LinkButton lbtnRec3;
		protected System.Web.UI.WebControls.ImageButton btnImgSend;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("发送信息",false);
			if (txtTitle.Text == "<>")
			{
				txtTitle.Text = "";
			}
			if( txtSend.Text == "<>" )
			{
				txtSend.Text = "";
			}
			// The default is the short date form "d" in the current culture, the same format the
			// calendar and the draft loader write.
			if( "" == txtSend.Text )
			{
				txtSend.Text = System.DateTime.Now.ToString("d");
			}
			
			// The request must carry flag; without it, ToString is called on null and throws.
			flag = Request.Params["flag"].ToString();
			if(!IsPostBack)
			{
				if( Session["isNoticed"] == null )
				{
					str_NoticeMsg = "onload=\"javascript:window.open('MessageNotice.aspx','','top=1000,left=1000')\"";
					// Marking the session means the popup opens at most once per session, however
					// often the page is loaded.
					Session["isNoticed"] = "1";
				}
				if( flag == "2" )
				{
					msgid = Request.Params["MessageID"].ToString();
					DataSet ds = new MsgObj().SeeDraft(msgid,Empid);
					txtTitle.Text = ds.Tables["draftmsg"].Rows[0]["Title"].ToString();
					RtfBox1.Text = ds.Tables["draftmsg"].Rows[0]["Content"].ToString();
					// Receivers are passed to the control as a two-element array of name then ID;
					// the array is set only when the draft has a value, so otherwise the control
					// keeps its own state.
					if( "" != ds.Tables["draftmsg"].Rows[0]["SendTo"].ToString() )
					{
						string[] str = new string[2];
						str[0] = ds.Tables["draftmsg"].Rows[0]["SendTo"].ToString();
						str[1] = ds.Tables["draftmsg"].Rows[0]["SendToID"].ToString();
						uctrlResive.Send = str;
					}
					if( "" != ds.Tables["draftmsg"].Rows[0]["SecretTo"].ToString() )
					{
						string[] str = new string[2];
						str[0] = ds.Tables["draftmsg"].Rows[0]["SecretTo"].ToString();
						str[1] = ds.Tables["draftmsg"].Rows[0]["SecretToID"].ToString();
						uctrlResive.Secret = str;
					}
					uctrlAccessory.Accessory = ds.Tables["draftmsg"].Rows[0]["Accessory"].ToString();
					uctrlAccessory.AccessoryID = ds.Tables["draftmsg"].Rows[0]["AccessoryID"].ToString();
					// The stored date is parsed and cut to its date part, so it shows in the same
					// short form as a fresh default.
					txtSend.Text = System.Convert.ToDateTime(ds.Tables["draftmsg"].Rows[0]["SendDate"].ToString()).Date.ToString("d");
					// A boolean column converts to the text "True", so this comparison is the
					// draft's important flag.
					if( "True" == ds.Tables["draftmsg"].Rows[0]["Important"].ToString() )
					{
						radImportant.Checked = true;
					}
					else
					{
						radnormal.Checked = true;
					}
				}
			}
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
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

		protected void calSend_SelectionChanged(object sender, System.EventArgs e)
		{
			// Both dates are formatted as short dates and parsed back, so only the day counts:
			// picking today is accepted, while picking yesterday shows the alert and sets calshow
			// to "1".
			if( System.DateTime.Parse(calSend.SelectedDate.ToString("d")) < System.DateTime.Parse(System.DateTime.Now.ToString("d")) )
			{
				Response.Write("<script language='javascript'>alert('发送时间不能早于今天')</script>");
				calshow.Text = "1";
			}
			else
			{
				txtSend.Text = calSend.SelectedDate.ToString("d");
				calshow.Text = "";
			}
		}

		protected void btnOK_ServerClick(object sender, System.EventArgs e)
		{
			MsgCont msgObj = GetMsgObj();
			// Nothing is sent and there is no redirect unless the control returned a send-to ID or
			// a secret receiver.
			if( msgObj.SendToID != null || msgObj.SecretTo != null )
			{
				if( "2" == flag )
				{
					// A draft is re-sent only if it still exists for this employee; if not,
					// nothing is inserted but the redirect still happens.
					if( new MsgObj().SeeDraft(Request.Params["MessageID"].ToString(),Empid).Tables["draftmsg"].Rows.Count > 0 )
						new MsgObj().InsertAgain(Request.Params["MessageID"].ToString(),msgObj,0);
				}
				else
				{
					// Empid must fit in a 16-bit integer; a value such as 40000 throws an
					// OverflowException.
					new MsgObj().InsertMessage(msgObj,"发送",Convert.ToInt16(Empid));
				}
				Response.Redirect("MessageDo.aspx?flag=1");
			}
		}

		protected void btnSave_Click(object sender, System.EventArgs e)
		{
			MsgCont msgObj = GetMsgObj();
			// An empty title is replaced with a draft prefix, so the draft still has something to
			// show in a list.
			if( msgObj.Title == "" )
			{
				msgObj.Title = "@草稿：";
			}
			if( null != msgObj )
			{
				if( "2" == flag )
				{
					if( new MsgObj().SeeDraft(Request.Params["MessageID"].ToString(),Empid).Tables["draftmsg"].Rows.Count > 0 )
						new MsgObj().InsertAgain(Request.Params["MessageID"].ToString(),msgObj,2);
				}
				else
				{
					new MsgObj().InsertMessage(msgObj,"保存",Convert.ToInt16(Empid));
				}
			}
			// The redirect happens even when no draft row was found and nothing was saved.
			Response.Redirect("MessageDo.aspx?flag=2");
		}

		public MsgCont GetMsgObj()
		{
			MsgCont obj = new MsgCont();
			obj.Title = txtTitle.Text;
			obj.Content = RtfBox1.Text;
			// Non-empty text must parse as a date, or Convert.ToDateTime throws; empty text means
			// "send now".
			if(txtSend.Text!="")
				obj.SendTime = Convert.ToDateTime(txtSend.Text);
			else
				obj.SendTime = System.DateTime.Now;
			// Both receiver arrays are read as name at index 0 and ID at index 1, the same layout
			// Page_Load uses when it loads a draft.
			string[] send = uctrlResive.Send;
			obj.SendTo = send[0];
			obj.SendToID = send[1];
			string[] secret = uctrlResive.Secret;
			obj.SecretTo = secret[0];
			obj.SecretToID = secret[1];
			obj.Accessory = uctrlAccessory.Accessory;
			obj.AccessoryID = uctrlAccessory.AccessoryID;
			if(radImportant.Checked)
				obj.Important = true;
			else
				obj.Important = false;
			return obj;
		}
	}
}
