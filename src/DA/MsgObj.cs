/*
 * Stores each message once in the message table and files it for each person through msgbox rows,
 * whose box column names the folder. Sending inserts the message, then Deliver adds an inbox row
 * for each recipient and a sent row for the sender; saving a draft adds only a caonote row for the
 * author. Moving to the trash records the old box in oldbox so it can be restored. Deleting
 * removes one person's msgbox row and leaves the message row and other people's copies in place.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ralralix.Common.Data;

namespace ralralix.DA
{
	/// <summary>
	/// 信息箱：收件箱 recnote、已发送 sendnote、草稿 caonote、垃圾箱 lanote。
	/// </summary>
	public class MsgObj
	{
		/// <summary>
		/// 收件箱的信息数：[0] 全部，[1] 未读的新信息。
		/// </summary>
		public int[] MsgNotice(short empID)
		{
			// The filter clause counts only unread rows, so one query returns both numbers in its
			// single result row.
			DataRow dr = SqlHelper.ExecuteDataSet(
				"select count(*) as total, count(*) filter (where isread=0) as unread from msgbox where empid=@empid and box='recnote'",
				new SqlParameter("@empid", (int)empID)).Tables[0].Rows[0];
			return new int[] { Convert.ToInt32(dr["total"]), Convert.ToInt32(dr["unread"]) };
		}

		/// <summary>一个信息箱中的信息（表 simpleobj）；EmpNo 为这条箱中记录所属的人员</summary>
		public DataSet SeeMessage(string box, short empID)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add("simpleobj");
			// Joining through msgbox shows each person only their own copies, newest msgid first;
			// SendFrom is null when no employee matches the sender.
			return SqlHelper.Fill(ds, "simpleobj",
				"select m.msgid as MessageID, b.empid as EmpNo, m.title as Title, m.sendto as SendTo, m.secretto as SecretTo, m.accessory as Accessory, " +
				"m.senddate as SendDate, m.important as Important, e.empname as SendFrom from msgbox b join message m on m.msgid=b.msgid " +
				"left join mrbaseinf e on e.empid=m.sendfrom where b.empid=@empid and b.box=@box order by m.msgid desc",
				new SqlParameter("@empid", (int)empID), new SqlParameter("@box", box));
		}

		/// <summary>彻底删除</summary>
		public void DeleteMessage(string msgID, string empID, string empNo)
		{
			SqlHelper.ExecuteNonQuery("delete from msgbox where msgid=@msgid and empid=@empno",
				new SqlParameter("@msgid", Convert.ToInt32(msgID)), new SqlParameter("@empno", Convert.ToInt32(empNo)));
		}

		/// <summary>移到垃圾箱</summary>
		public void MoveMessage(string msgID, string empID, string empNo)
		{
			// The box<>'lanote' condition keeps a second move from overwriting oldbox with
			// 'lanote', which would leave nothing to restore.
			SqlHelper.ExecuteNonQuery("update msgbox set oldbox=box, box='lanote' where msgid=@msgid and empid=@empno and box<>'lanote'",
				new SqlParameter("@msgid", Convert.ToInt32(msgID)), new SqlParameter("@empno", Convert.ToInt32(empNo)));
		}

		/// <summary>从垃圾箱恢复</summary>
		public void RemainMsg(string msgID, string empID, string empNo)
		{
			// Only rows now in the trash are restored, each to the box saved in oldbox.
			SqlHelper.ExecuteNonQuery("update msgbox set box=oldbox where msgid=@msgid and empid=@empno and box='lanote'",
				new SqlParameter("@msgid", Convert.ToInt32(msgID)), new SqlParameter("@empno", Convert.ToInt32(empNo)));
		}

		/// <summary>草稿（表 draftmsg）</summary>
		public DataSet SeeDraft(string msgID, string empID)
		{
			DataSet ds = new DataSet();
			ds.Tables.Add("draftmsg");
			// The caonote and empid conditions return the message only while it is still this
			// person's draft; otherwise the table is empty.
			return SqlHelper.Fill(ds, "draftmsg",
				"select m.title as Title, m.content as Content, m.sendto as SendTo, m.sendtoid as SendToID, m.secretto as SecretTo, " +
				"m.secrettoid as SecretToID, m.accessory as Accessory, m.accessoryid as AccessoryID, m.senddate as SendDate, m.important as Important " +
				"from message m join msgbox b on b.msgid=m.msgid where m.msgid=@msgid and b.empid=@empid and b.box='caonote'",
				new SqlParameter("@msgid", Convert.ToInt32(msgID)), new SqlParameter("@empid", Convert.ToInt32(empID)));
		}

		private static SqlParameter[] Fields(MsgCont msg)
		{
			return new SqlParameter[] {
				new SqlParameter("@title", msg.Title), new SqlParameter("@content", msg.Content), new SqlParameter("@sendto", msg.SendTo),
				new SqlParameter("@sendtoid", msg.SendToID), new SqlParameter("@secretto", msg.SecretTo), new SqlParameter("@secrettoid", msg.SecretToID),
				new SqlParameter("@accessory", msg.Accessory), new SqlParameter("@accessoryid", msg.AccessoryID),
				new SqlParameter("@senddate", msg.SendTime), new SqlParameter("@important", msg.Important) };
		}

		/// <summary>把信息放进各收件人和密送人的收件箱，以及发件人的已发送</summary>
		private static void Deliver(int msgID, MsgCont msg, int sender)
		{
			// The recipient and blind-copy ID lists are joined with a comma and split. With
			// SendToID "3,5" and an empty SecretToID the parts are 3, 5 and an empty string, which
			// is skipped. An ID in both lists gets two inbox rows, and a part that is not a number
			// makes Convert.ToInt32 throw after the earlier rows were inserted.
			string ids = (msg.SendToID ?? "") + "," + (msg.SecretToID ?? "");
			foreach (string id in ids.Split(','))
			{
				if (id.Trim() == "") continue;
				SqlHelper.ExecuteNonQuery("insert into msgbox (msgid, empid, box) values (@msgid, @empid, 'recnote')",
					new SqlParameter("@msgid", msgID), new SqlParameter("@empid", Convert.ToInt32(id)));
			}
			SqlHelper.ExecuteNonQuery("insert into msgbox (msgid, empid, box) values (@msgid, @empid, 'sendnote')",
				new SqlParameter("@msgid", msgID), new SqlParameter("@empid", sender));
		}

		/// <summary>action 为“发送”时发出，为“保存”时存为草稿</summary>
		public void InsertMessage(MsgCont msg, string action, short empID)
		{
			SqlParameter[] p = Fields(msg);
			System.Collections.ArrayList list = new System.Collections.ArrayList(p);
			list.Add(new SqlParameter("@sendfrom", (int)empID));
			// Inserts the message with the author as sendfrom and reads back the new msgid from
			// the returning clause for the msgbox rows.
			int msgID = Convert.ToInt32(SqlHelper.ExecuteScalar(
				"insert into message (sendfrom, title, content, sendto, sendtoid, secretto, secrettoid, accessory, accessoryid, senddate, important) " +
				"values (@sendfrom, @title, @content, @sendto, @sendtoid, @secretto, @secrettoid, @accessory, @accessoryid, @senddate, @important) returning msgid",
				(SqlParameter[])list.ToArray(typeof(SqlParameter))));
			// Only the exact action text 发送 sends; any other value stores a draft.
			if (action == "发送")
				Deliver(msgID, msg, empID);
			else
				SqlHelper.ExecuteNonQuery("insert into msgbox (msgid, empid, box) values (@msgid, @empid, 'caonote')",
					new SqlParameter("@msgid", msgID), new SqlParameter("@empid", (int)empID));
		}

		/// <summary>修改草稿；mode 0 时把它发出，2 时仍为草稿</summary>
		public void InsertAgain(string msgID, MsgCont msg, int mode)
		{
			int id = Convert.ToInt32(msgID);
			System.Collections.ArrayList list = new System.Collections.ArrayList(Fields(msg));
			list.Add(new SqlParameter("@msgid", id));
			SqlHelper.ExecuteNonQuery("update message set title=@title, content=@content, sendto=@sendto, sendtoid=@sendtoid, secretto=@secretto, " +
				"secrettoid=@secrettoid, accessory=@accessory, accessoryid=@accessoryid, senddate=@senddate, important=@important where msgid=@msgid",
				(SqlParameter[])list.ToArray(typeof(SqlParameter)));
			if (mode == 0)
			{
				// The sender is read from the stored message because the draft's author is not
				// passed in.
				int sender = Convert.ToInt32(SqlHelper.ExecuteScalar("select sendfrom from message where msgid=@msgid", new SqlParameter("@msgid", id)));
				// Removing the draft row first takes the message out of the drafts box before it
				// is filed in inboxes and the sent box.
				SqlHelper.ExecuteNonQuery("delete from msgbox where msgid=@msgid and box='caonote'", new SqlParameter("@msgid", id));
				Deliver(id, msg, sender);
			}
		}
	}
}
