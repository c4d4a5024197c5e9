/*
 * Plain data holder with no behavior; SendTo, SecretTo and Accessory are each paired by name with
 * an ID string.
 */
using System;

namespace ralralix.Common.Data
{
	/// <summary>
	/// 一条信息的内容：收件人和密送人各为以逗号分隔的姓名和编号，附件为文件名和保存名。
	/// </summary>
	public class MsgCont
	{
		public string Title;
		public string Content;
		public DateTime SendTime;
		public string SendTo;
		public string SendToID;
		public string SecretTo;
		public string SecretToID;
		public string Accessory;
		public string AccessoryID;
		public bool Important;
	}
}
