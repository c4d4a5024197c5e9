<%@ Page language="c#" %>
<%@ Import Namespace="System.Data.SqlClient" %>
<%@ Import Namespace="ralralix.Common.Data" %>
<script runat="server">
	// 送回人员照片
	void Page_Load(object sender, EventArgs e)
	{
		object photo = SqlHelper.ExecuteScalar("select photocont from mrbaseinf where empid=@empid",
			new SqlParameter("@empid", Convert.ToInt32(Request.QueryString["empID"])));
		Response.ContentType = "image/jpeg";
		if (photo != null && photo != DBNull.Value) Response.BinaryWrite((byte[])photo);
		Response.End();
	}
</script>
