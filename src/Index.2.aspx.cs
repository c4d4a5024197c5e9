/*
 * Builds a home page on first request only. Four DataGrids get headline lists by category from
 * Info.GetHeadlines. Two DataLists get the current and published bulletins for the 外网 scope. A
 * headline block gets an image and a link whose text is cut at 210 characters. The four
 * ItemDataBound handlers add the same hover highlight to the grid rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Xgcnet.WebModules;
using IThn.WebModules.OtherInfo.Business;
using IThn.WebModules.OuterNet.Business;

namespace ralralix.Webs
{
	/// <summary>
	/// Index 的摘要说明。
	/// </summary>
	public class Index : System.Web.UI.Page 
	{
		protected System.Web.UI.WebControls.Image headimg;
		protected System.Web.UI.WebControls.DataGrid UnInfo;
		protected System.Web.UI.WebControls.DataGrid partydg;
		protected System.Web.UI.WebControls.HyperLink HyperLink1;
		protected System.Web.UI.WebControls.HyperLink HyperLink2;
		protected System.Web.UI.WebControls.HyperLink HyperLink3;
		protected System.Web.UI.WebControls.HyperLink HyperLink4;
		protected System.Web.UI.WebControls.HyperLink HyperLink5;
		protected System.Web.UI.WebControls.HyperLink HyperLink6;
		protected System.Web.UI.WebControls.HyperLink HyperLink7;
		protected System.Web.UI.WebControls.HyperLink HyperLink8;
		protected System.Web.UI.WebControls.HyperLink HyperLink9;
		protected System.Web.UI.WebControls.DataGrid Wirelessdg;
		protected System.Web.UI.WebControls.DataGrid infodg;
		protected System.Web.UI.HtmlControls.HtmlTable headtb;
		protected System.Web.UI.WebControls.DataList dgCurrtBullitin;
		protected System.Web.UI.WebControls.DataList dgPubishBullitin;
		private string  invalidLogin= string.Empty;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			if( !Page.IsPostBack )
			{
				// Each call passes a category name and two numbers that go unchanged to
				// GetHeadlines as NumbFont and rsCount; how they are used is decided there.
				DGBind(partydg , "教育活动",19,6 );
				DGBind(Wirelessdg , "无线电管理",30,7 );
				DGBind(infodg , "信息化推进",30,7);
				DGBind(UnInfo , "综合新闻",19,6 );

				dgCurrtDataBind();
				dgPubishDataBind();

				HeadLine();
			}
		}
		
		public void HeadLine()
		{
			Info info = new Info();
			info.Out_Category = "最新报道"; 

			// Only the first row of the first table is used; an empty table returns early, leaving
			// the image and the cell as they are in the markup.
			DataTable headTable = info.SelectHeadLine().Tables[0];
			if(headTable.Rows.Count == 0)
				return;
			DataRow dr = headTable.Rows[0];
			// The image URL is relative to this page and joins OuterNet/InfoImg/ with the file
			// name stored in Hea_PicPath.
			headimg.ImageUrl = "OuterNet/InfoImg/"+dr["Hea_PicPath"].ToString();
		
			string infoContent = dr["Out_Content"].ToString();
			// Text of 210 characters or more is cut to its first 210, trimmed, and given an
			// ellipsis; a 500-character text shows characters 0 to 209 plus "...", while a
			// 209-character text is shown whole.
			if(infoContent.Length >= 210)
			{
				// The second cell of headtb's first row is replaced by a link to
				// ExternalNet/ModulInfo.aspx carrying the row's Out_ID and opening in a new
				// window, so headtb needs at least one row with two cells.
				headtb.Rows[0].Cells[1].InnerHtml = "<a href=\"ExternalNet/ModulInfo.aspx?id="+dr["Out_ID"].ToString()+"\" target=\"_blank\">"+infoContent.Substring(0,210).Trim()+"...</a>";
			}
			else
			{
				headtb.Rows[0].Cells[1].InnerHtml = "<a href=\"ExternalNet/ModulInfo.aspx?id="+dr["Out_ID"].ToString()+"\" target=\"_blank\">"+infoContent.Trim()+"</a>";

			}
			
		}

		private void DGBind(System.Web.UI.WebControls.DataGrid dg , string Inf_Category,int NumbFont,int rsCount )
		{
			Info info = new Info();
	
			// Whatever GetHeadlines returns becomes the data source directly, so it must be
			// something a DataGrid can bind to.
			dg.DataSource = info.GetHeadlines(Inf_Category, NumbFont, rsCount );
			dg.DataBind();
		}

		public string FormatURL()
		{
			 return "sdfasdf";
		}

		public void dgCurrtDataBind()
		{
			Bulletion bulletion = new Bulletion();
			// Both bulletin lists use the same scope value; they differ only in which select
			// method is called.
			bulletion.Bul_Scope = "外网";
			dgCurrtBullitin.DataSource = bulletion.SelectCurrentBulletions();
			dgCurrtBullitin.DataBind();
		}

		public void dgPubishDataBind()
		{
			Bulletion bulletion = new Bulletion();
			bulletion.Bul_Scope = "外网";
			dgPubishBullitin.DataSource = bulletion.SelectPublishBulletions();
			dgPubishBullitin.DataBind();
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
			this.UnInfo.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.UnInfo_ItemDataBound);
			this.partydg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.partydg_ItemDataBound);
			this.Wirelessdg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.Wirelessdg_ItemDataBound);
			this.infodg.ItemDataBound += new System.Web.UI.WebControls.DataGridItemEventHandler(this.infodg_ItemDataBound);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Every item, header and footer included, gets the yellow hover colour. Only Item and
		/// AlternatingItem rows get an onmouseout back to white, and both branches use the same
		/// white. The other three handlers repeat this code, so a styling change must be made in
		/// all four.
		/// </summary>
		private void partydg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType ItemTypes = e.Item.ItemType;
			e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			if(ItemTypes == ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			}
			else if(ItemTypes == ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			} 
		}

		/// <summary>
		/// Same hover behaviour as partydg_ItemDataBound, applied to Wirelessdg.
		/// </summary>
		private void Wirelessdg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType ItemTypes = e.Item.ItemType;
			e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			if(ItemTypes == ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			}
			else if(ItemTypes == ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			} 
		}

		/// <summary>
		/// Same hover behaviour as partydg_ItemDataBound, applied to infodg.
		/// </summary>
		private void infodg_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType ItemTypes = e.Item.ItemType;
			e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			if(ItemTypes == ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			}
			else if(ItemTypes == ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			} 
		}

		/// <summary>
		/// Same hover behaviour as partydg_ItemDataBound, applied to UnInfo.
		/// </summary>
		private void UnInfo_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType ItemTypes = e.Item.ItemType;
			e.Item.Attributes["onmouseover"] = "javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			if(ItemTypes == ListItemType.AlternatingItem)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			}
			else if(ItemTypes == ListItemType.Item)
			{
				e.Item.Attributes["onmouseout"] = "javascript:this.style.backgroundColor='#ffffff';";
			} 
		}
	}
}
