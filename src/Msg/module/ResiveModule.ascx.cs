/*
 * Offers every employee, gathered branch by branch, in two list boxes: one for recipients and one
 * for blind recipients. Send and Secret return the selections as a names string and an ids string.
 * Setting them marks the items whose ids appear in the second element.
 */
namespace ralralix.Webs.Msg.module
{
	using System;
	using System.Data;
	using System.Web.UI.WebControls;
	using ralralix.BLL;

	/// <summary>
	/// 选择收件人和密送人：Send 和 Secret 各为 {以逗号分隔的姓名, 以逗号分隔的编号}，没有选人时两项为 null。
	/// </summary>
	public class ResiveModule : System.Web.UI.UserControl
	{
		protected ListBox lstSend;
		protected ListBox lstSecret;

		protected override void OnInit(EventArgs e)
		{
			base.OnInit(e);
			if (!Page.IsPostBack)
			{
				foreach (DataRow branch in new DepSystem().GetBraTB().Rows)
					foreach (DataRow emp in new EmpSystem().GetEmpTB_By_QueryStr(branch["branchid"].ToString(), "", "").Rows)
					{
						lstSend.Items.Add(new ListItem(emp["empname"].ToString(), emp["empid"].ToString()));
						lstSecret.Items.Add(new ListItem(emp["empname"].ToString(), emp["empid"].ToString()));
					}
			}
		}

		private static string[] Selected(ListBox list)
		{
			string names = "", ids = "";
			foreach (ListItem item in list.Items)
			{
				if (!item.Selected) continue;
				names += (names == "" ? "" : ",") + item.Text;
				ids += (ids == "" ? "" : ",") + item.Value;
			}
			// With nothing selected, both elements are null. Picking A (id 3) and B (id 7) gives
			// {"A,B", "3,7"}.
			return names == "" ? new string[2] : new string[] { names, ids };
		}

		private static void Select(ListBox list, string[] value)
		{
			// value[1] must be non-null, so the two-null result of an empty selection cannot be
			// written back. Ids not in the list are skipped, and items that are already selected
			// are never cleared.
			foreach (string id in value[1].Split(','))
			{
				ListItem item = list.Items.FindByValue(id);
				if (item != null) item.Selected = true;
			}
		}

		public string[] Send
		{
			get { return Selected(lstSend); }
			set { Select(lstSend, value); }
		}

		public string[] Secret
		{
			get { return Selected(lstSecret); }
			set { Select(lstSecret, value); }
		}
	}
}
