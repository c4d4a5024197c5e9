<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<%@ Import Namespace="System.Data" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="ralralix.Common.Data" %>
<script runat="server">
	// 显示、新建、修改一个日程（?ID= 或 ?id= 为已有日程，day 为新日程的日期），保存后回到 reurl
	void Page_Load(object sender, EventArgs e)
	{
		PageBegin("我的日程", false);
		string id = Request.QueryString["ID"];
		if (IsPostBack)
		{
			Validate();
			if (!IsValid) return;
			SqlParameter[] p = { new SqlParameter("@subject", txtSubject.Text), new SqlParameter("@content", txtContent.Text),
				new SqlParameter("@fdate", Convert.ToDateTime(txtDate.Text + " " + txtTime.Text)), new SqlParameter("@empid", Convert.ToInt32(Empid)),
				new SqlParameter("@id", Convert.ToInt32(id)) };
			if (id == null)
				SqlHelper.ExecuteNonQuery("insert into schedule (empid, subject, content, fdate) values (@empid, @subject, @content, @fdate)", p);
			else
				SqlHelper.ExecuteNonQuery("update schedule set subject=@subject, content=@content, fdate=@fdate where schid=@id", p);
			Response.Redirect(Request.QueryString["reurl"]);
		}
		txtDate.Text = Request.QueryString["day"] ?? DateTime.Today.ToString("yyyy-MM-dd");
		if (id != null)
		{
			DataRow dr = SqlHelper.ExecuteDataSet("select * from schedule where schid=@id", new SqlParameter("@id", Convert.ToInt32(id))).Tables[0].Rows[0];
			txtSubject.Text = dr["subject"].ToString();
			txtContent.Text = dr["content"].ToString();
			txtDate.Text = ((DateTime)dr["fdate"]).ToString("yyyy-MM-dd");
			txtTime.Text = ((DateTime)dr["fdate"]).ToString("HH:mm");
		}
	}

	void CheckDate(object source, ServerValidateEventArgs args)
	{
		DateTime d;
		args.IsValid = DateTime.TryParse(txtDate.Text + " " + txtTime.Text, out d);
	}
</script>
<html>
<body>
<form id="Form1" method="post" runat="server">
主题：<asp:TextBox id="txtSubject" runat="server"></asp:TextBox>
<asp:RequiredFieldValidator id="valSubject" runat="server" ControlToValidate="txtSubject" ErrorMessage="主题不能为空"></asp:RequiredFieldValidator><br>
日期：<asp:TextBox id="txtDate" runat="server"></asp:TextBox> 时间：<asp:TextBox id="txtTime" runat="server" Text="09:00"></asp:TextBox>
<asp:CustomValidator id="valDate" runat="server" OnServerValidate="CheckDate" ErrorMessage="日期或时间不对"></asp:CustomValidator><br>
内容：<asp:TextBox id="txtContent" runat="server" TextMode="MultiLine"></asp:TextBox><br>
<asp:Button id="btnSave" runat="server" Text="保存"></asp:Button>
</form>
</body>
</html>
