/*
 * Lists asset records in a paged grid and deletes the ticked rows. PubDgBind reloads every row
 * through AssetsSp_Read on the first load, on a page change and after deletions. The grid then
 * shows the page set in CurrentPageIndex. Deletion reads each row's ID from its first cell and its
 * checkbox from its second cell, and calls AssetsSp_Delete once per ticked row. The header
 * checkbox ticks or clears every row shown.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using ralralix.Common;
using ralralix.BLL;
using ralralix.DA;

namespace ralralix.Webs
{
	namespace otherMg
	{
		public class AssetsMg : System.Web.UI.Page
		{
			protected System.Web.UI.WebControls.LinkButton cmdAdd;
			protected System.Web.UI.WebControls.ImageButton ImgBdel;
			protected System.Web.UI.WebControls.CheckBox CheckBox2;
			protected System.Web.UI.WebControls.DataGrid dgContent;
			protected System.Web.UI.WebControls.Panel Panel1;
		
			#region web Form 设计器生成的代码
			protected override void OnInit(EventArgs e)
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
			//数据库连接字符串
			private string strconn=System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
			private void Page_Load(object sender, System.EventArgs e)
			{
				if(!Page.IsPostBack)
				{
					// The grid binds only on the first request. Postbacks keep the rows, and their
					// checkbox states, from view state until a handler rebinds.
					PubDgBind();
				}		
			}

			/// <summary>
			/// Loads the full asset table on each call and binds it. The grid page comes from
			/// CurrentPageIndex, so that index must be set before this is called.
			/// </summary>
			private void PubDgBind()
			{
				System.Data.SqlClient.SqlConnection myCn=new System.Data.SqlClient.SqlConnection(strconn);
				System.Data.SqlClient.SqlCommand myCmd=new System.Data.SqlClient.SqlCommand("AssetsSp_Read",myCn);
				myCmd.CommandType=System.Data.CommandType.StoredProcedure;
				DataSet ds=new DataSet();
				myCn.Open();
				System.Data.SqlClient.SqlDataAdapter myda=new System.Data.SqlClient.SqlDataAdapter();
				myda.SelectCommand=myCmd;
				myda.Fill(ds,"Assetsinfo");
				dgContent.DataSource=ds.Tables["Assetsinfo"];
				dgContent.DataBind();
				myCn.Close();
			}
			/// <summary>
			/// Opens its own connection for each call, so deleting n rows opens n connections in
			/// turn.
			/// </summary>
			private void PubDgDelete(int pubID)
			{
				System.Data.SqlClient.SqlConnection myCn=new System.Data.SqlClient.SqlConnection(strconn);
				System.Data.SqlClient.SqlCommand myCmd=new System.Data.SqlClient.SqlCommand("AssetsSp_Delete",myCn);
				myCmd.CommandType=System.Data.CommandType.StoredProcedure;
				System.Data.SqlClient.SqlParameter parmPubID=new System.Data.SqlClient.SqlParameter("@AssetsID",System.Data.SqlDbType.Int);
				myCmd.Parameters.Add(parmPubID);
				parmPubID.Value=pubID;
				myCn.Open();
				myCmd.ExecuteNonQuery();
				myCn.Close();
			}

			private void dgContent_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
			{
				//鼠标放上去效果 
                
				ListItemType lit=e.Item.ItemType;
				// Item and AlternatingItem rows get different mouse-out colours that match their
				// two background shades. Header, footer and pager rows get no hover script.
				if(lit==ListItemType.Item)
				{
					e.Item.Attributes.Add("onmouseout","javascript:this.style.backgroundColor='#dedfde';");
					e.Item.Attributes.Add("onmouseover","javascript:this.style.backgroundColor='#fff7ce';cursor='hand';");
				}
				else if(lit==ListItemType.AlternatingItem)
				{
					e.Item.Attributes.Add("onmouseout","javascript:this.style.backgroundColor='#ffffff';");
					e.Item.Attributes.Add("onmouseover","javascript:this.style.backgroundColor='#fff7ce';cursor='hand';");
				}

			}

			private void dgContent_PageIndexChanged(object source, System.Web.UI.WebControls.DataGridPageChangedEventArgs e)
			{
				// The new page index must be set before rebinding, because PubDgBind shows
				// whatever page is current.
				dgContent.CurrentPageIndex=e.NewPageIndex;
				PubDgBind();
			}

			/// <summary>
			/// Sets every row's checkbox to the header checkbox state. The checkbox is expected as
			/// the second control in the row's second cell.
			/// </summary>
			private void CheckBox2_CheckedChanged(object sender, System.EventArgs e)
			{
				//全选
				foreach(DataGridItem eachDataGridItem in dgContent.Items)
				{
					((CheckBox)(eachDataGridItem.Cells[1].Controls[1])).Checked=CheckBox2.Checked;
				}
			}

			private void ImgBdel_Click(object sender, System.Web.UI.ImageClickEventArgs e)
			{
				int deleted=0;
				// The checkbox states come from the posted rows, so this loop runs before
				// PubDgBind replaces them.
				foreach(DataGridItem eachDataGridItem in dgContent.Items)
				{
					if(((CheckBox)(eachDataGridItem.Cells[1].Controls[1])).Checked)
					{
						// The asset ID is the trimmed text of the row's first cell. That column
						// must hold a plain integer for Convert.ToInt32 to succeed.
						int pubID=Convert.ToInt32(eachDataGridItem.Cells[0].Text.Trim());
						PubDgDelete(pubID);
						deleted++;
					}
				}
				// A later page whose rows are all deleted is gone: show the one before it.
				if(deleted==dgContent.Items.Count && dgContent.CurrentPageIndex>0)
					dgContent.CurrentPageIndex--;
				// The message is shown even when no row was ticked.
				JScript.Alert("删除成功！");
				// Rebinds after all deletions so the grid reflects the new table and any page
				// index change.
				PubDgBind();
			}

			private void cmdAdd_Click(object sender, System.EventArgs e)
			{
				// Adding happens on a separate page, which redirects back here after its insert.
				Response.Redirect("AddAssetsInfo.aspx");
			}

		}
	}
}
