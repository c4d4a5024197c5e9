/*
 * Manages a paged grid of car records. PubDgBind fills dgContent from CarSp_Read, and the grid is
 * rebound after paging and after deletion. Each row holds its record id as text in cell 0 and a
 * CheckBox as Controls[1] of cell 1. CheckBox2 copies its state into every row checkbox, and
 * ImgBdel_Click calls CarSp_Delete once for each checked row. cmdAdd redirects to AddCarInfo.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using System.Configuration;
using System.Data.SqlClient;

namespace ralralix.Webs.otherMg
{
	/// <summary>
	/// CarMg 的摘要说明。
	/// </summary>
	public class CarMg : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.LinkButton cmdAdd;
		protected System.Web.UI.WebControls.ImageButton ImgBdel;
		protected System.Web.UI.WebControls.CheckBox CheckBox2;
		protected System.Web.UI.WebControls.DataGrid dgContent;
		protected System.Web.UI.WebControls.Panel Panel1;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
			if(!Page.IsPostBack)PubDgBind();
		}
		string strconn = ConfigurationSettings.AppSettings["ConnectionString"];
		#region 数据库处理
		/// <summary>
		/// Reads every row each time, and the grid shows the page given by CurrentPageIndex. Set
		/// the index before calling this.
		/// </summary>
		private void PubDgBind()
		{
			SqlConnection conn=new SqlConnection(strconn);
			SqlCommand cmd=new SqlCommand("CarSp_Read",conn);
			cmd.CommandType=CommandType.StoredProcedure;
			DataSet ds=new DataSet();
			conn.Open();
			SqlDataAdapter da=new SqlDataAdapter();
			da.SelectCommand=cmd;
			da.Fill(ds,"carinfo");
			dgContent.DataSource=ds.Tables["carinfo"];
			dgContent.DataBind();
			conn.Close();
		}
		/// <summary>
		/// Opens and closes its own connection for each id, so deleting n rows makes n round trips.
		/// </summary>
		private void PubDgDelete(int pubID)
		{
			SqlConnection conn=new SqlConnection(strconn);
			SqlCommand cmd=new SqlCommand("CarSp_Delete",conn);
			cmd.CommandType=CommandType.StoredProcedure;
			SqlParameter paraID=new SqlParameter("@CarID",SqlDbType.Int);
			cmd.Parameters.Add(paraID);
			paraID.Value=pubID;
			conn.Open();
			cmd.ExecuteNonQuery();
			conn.Close();
		}
		#endregion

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
			// Setting the index does not redraw the grid by itself; PubDgBind rebinds it with the
			// new page.
			dgContent.CurrentPageIndex=e.NewPageIndex;
			PubDgBind();
		}

		private void CheckBox2_CheckedChanged(object sender, System.EventArgs e)
		{
			TableCellCollection tcc;
			// Items holds only the rows of the current page, so select-all affects that page
			// alone.
			foreach(DataGridItem item in dgContent.Items)
			{
				tcc=item.Cells;
				((CheckBox)tcc[1].Controls[1]).Checked=CheckBox2.Checked;
			}
		}

		private void ImgBdel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			//删除
			int pubID;
			// The deleted count is compared with Items.Count below. For example, deleting 3 of 3
			// rows on page index 2 moves to index 1, while deleting 2 of 3 stays on index 2.
			int deleted=0;
			foreach(DataGridItem item in dgContent.Items)
			{
				if(((CheckBox)item.Cells[1].Controls[1]).Checked)
				{
					// A non-numeric cell 0 throws FormatException, and rows deleted earlier in the
					// loop stay deleted.
					pubID=Convert.ToInt32(item.Cells[0].Text.Trim());
					PubDgDelete(pubID);
					deleted++;
				}
			}
			// A later page whose rows are all deleted is gone: show the one before it.
			if(deleted==dgContent.Items.Count && dgContent.CurrentPageIndex>0)
				dgContent.CurrentPageIndex--;
			JScript.Alert("删除成功！");
			PubDgBind();
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			Response.Redirect("AddCarInfo.aspx");
		}


	}
}
