<%@ Page language="c#" Inherits="ralralix.PageBase" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="ralralix.Common.Data" %>
<script runat="server">
	// 上传人员照片，存入人员记录，然后回到人员基本信息
	void Page_Load(object sender, EventArgs e)
	{
		PageBegin("人员管理", true);
		string empID = Request.QueryString["PARAM_EMPID"];
		if (IsPostBack && Photo.PostedFile != null && Photo.PostedFile.ContentLength > 0)
		{
			byte[] photo = new byte[Photo.PostedFile.ContentLength];
			Photo.PostedFile.InputStream.Read(photo, 0, photo.Length);
			SqlHelper.ExecuteNonQuery("update mrbaseinf set photocont=@photo where empid=@empid",
				new SqlParameter("@photo", photo), new SqlParameter("@empid", Convert.ToInt32(empID)));
			Response.Redirect("EmpBase.aspx?EmpID=" + empID);
		}
	}
</script>
<html>
<body>
<form id="Form1" method="post" enctype="multipart/form-data" runat="server">
照片：<input type="file" id="Photo" runat="server">
<input type="submit" value="上传">
</form>
</body>
</html>
