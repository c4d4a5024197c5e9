/*
 * Lists the published entries of one category in a grid and deletes the ones that are ticked. The
 * CatgID request value picks one of four category names, which is shown in a label and sent to a
 * stored procedure whose rows fill the grid. The grid is bound on the first request and again
 * after paging or deleting. A header checkbox sets every row's checkbox, and the image button
 * deletes each ticked row before rebinding. The add link passes the category number on to an entry
 * page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ralralix.Common;

namespace ralralix.Webs.Pub
{
	public class ShowInfo : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.CheckBox CheckBox2;
		protected System.Web.UI.WebControls.Label lblCatg;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.DataGrid dgContent;
		protected System.Web.UI.WebControls.ImageButton ImgBdel;
		protected System.Web.UI.WebControls.LinkButton cmdAdd;
		/// <summary>
		/// Read once per page instance; each database method opens its own connection with it.
		/// </summary>
		string strconn=System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];

		private void Page_Load(object sender, System.EventArgs e)
		{
			if(!Page.IsPostBack)
			{
				string[] pubKind={"新闻发布","电子公告","工作简报","大事记"};
				int pubCatg;
				try
				{
					// A missing CatgID makes Params return null, so Trim throws
					// NullReferenceException and index 1 is used; CatgID=3 picks the fourth name.
					pubCatg=Convert.ToInt32(Request.Params["CatgID"].Trim());
				}
				catch(NullReferenceException)
				{
					pubCatg=1;
				}
				lblCatg.Text=pubKind[pubCatg];
				// Runs only on the first request; on postbacks the rows and their checkbox states
				// come back from view state for the handlers.
				PubDgBind();
			}
		}

		private void PubDgBind()
		{
			string[] pubKind={"新闻发布","电子公告","工作简报","大事记"};
			int pubCatg;
			try
			{
				pubCatg=Convert.ToInt32(Request.Params["CatgID"].Trim());
			}
			catch(NullReferenceException)
			{
				pubCatg=1;
			}
			string cata=pubKind[pubCatg].Trim();
			SqlConnection conn=new SqlConnection(strconn);
			SqlCommand comm=new SqlCommand("Sp_PubRead",conn);
			comm.CommandType=System.Data.CommandType.StoredProcedure;
			SqlParameter paraCatg=new SqlParameter("@pubCatg",SqlDbType.VarChar,50);
			comm.Parameters.Add(paraCatg);
			paraCatg.Value=cata;
			

			DataSet ds=new DataSet();
			conn.Open();
			SqlDataAdapter adapterPub=new SqlDataAdapter();
			adapterPub.SelectCommand=comm;
			adapterPub.Fill(ds,"pubinfo");
			dgContent.DataSource=ds.Tables["pubinfo"];
			dgContent.DataBind();
			conn.Close();
		}

		/// <summary>
		/// Deletes one entry through Sp_PubDelete on a fresh connection, so deleting n rows opens n
		/// connections.
		/// </summary>
		private void PubDgDelete(int pubID)
		{
			SqlConnection conn=new SqlConnection(strconn);
			SqlCommand comm=new SqlCommand("Sp_PubDelete",conn);
			comm.CommandType=System.Data.CommandType.StoredProcedure;
			SqlParameter paraID=new SqlParameter("@pubID",SqlDbType.Int);
			comm.Parameters.Add(paraID);
			paraID.Value=pubID;
			conn.Open();
			comm.ExecuteNonQuery();
			conn.Close();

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
			this.dgContent.PageIndexChanged += new System.Web.UI.WebControls.DataGridPageChangedEventHandler(this.dgContent_PageIndexChanged);
			this.dgContent.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgContent_ItemDataBound);
			this.CheckBox2.CheckedChanged += new System.EventHandler(this.CheckBox2_CheckedChanged);
			this.ImgBdel.Click += new System.Web.UI.ImageClickEventHandler(this.ImgBdel_Click);
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

		private void dgContent_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType itemType=e.Item.ItemType;
			// Plain and alternating rows get hover handlers. On mouse-out they return to their
			// own background colours.
			if(itemType==ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#dedfde';";
				e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			}
			else if(itemType==ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#ffffff';";
				e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			}
		}

		private void dgContent_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
		{
			// The grid shows the new page only after DataBind, so the query is run again.
			dgContent.CurrentPageIndex=e.NewPageIndex;
			PubDgBind();
		}

		private void CheckBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			// Items holds only the rows on the current page, so only those checkboxes change.
			foreach(DataGridItem dgItem in dgContent.Items)
			{
				TableCell tabCell=dgItem.Cells[1];
				// Expects the row checkbox as the second control of the second cell; any other
				// control there makes this cast throw.
				CheckBox boxDel=(CheckBox)tabCell.Controls[1];
				boxDel.Checked=CheckBox2.Checked;
			}
		
		}

		private void ImgBdel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			int pubID;
			int deleted=0;
			foreach(DataGridItem dgItem in dgContent.Items)
			{
				TableCell tabCell=dgItem.Cells[1];
				CheckBox boxDel=(CheckBox)tabCell.Controls[1];
				if(boxDel.Checked)
				{
					// The first cell's text is the entry ID; rows are deleted one at a time, so if
					// one call throws, the rows before it stay deleted.
					pubID=Convert.ToInt32(dgItem.Cells[0].Text.Trim());
					PubDgDelete(pubID);
					deleted++;
				}
			}
			// A later page whose rows are all deleted is gone: show the one before it.
			if(deleted==dgContent.Items.Count && dgContent.CurrentPageIndex>0)
				dgContent.CurrentPageIndex--;
			JScript.Alert("删除成功！");
			// Rebinding after any step back of the page index makes the grid match what is left in
			// the database.
			PubDgBind();
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			int pubCatg;
			try
			{
				pubCatg=Convert.ToInt32(Request.Params["CatgID"].Trim());
			}
			catch(NullReferenceException)
			{
				// Here a missing CatgID gives 0, not the 1 used for the listing.
				pubCatg=0;
			}
			Response.Redirect("PubInfo.aspx?CatgID="+pubCatg);
		}
	}
}
