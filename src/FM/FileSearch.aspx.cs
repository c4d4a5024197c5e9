/*
 * Searches document records and shows the matches in dgdFolder, either by name, keyword, content
 * and owner or by date and file-type limits. imgSearch_Click picks one path per click:
 * SearchWithOutCondition for a plain search, Search_Date and DateSearch to filter the full
 * LoadDocFolder(0) list on CDate, and TypeSearch to filter on the type chosen in dropType. Each
 * path sends its rows through BindTable exactly once. BindTable copies raw columns by position
 * into a seven-column table and looks up the path and owner name for each row. FillAllTypes must
 * fill dropType on first load before a type search can use it.
 */
namespace ralralix.Webs.FM
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using ralralix.Common;
	using ralralix.DA;
	/// <summary>
	///		fileSearch 的摘要说明。
	/// </summary>
	public class FileSearch :PageBase
	{
		protected string column;
		protected string key;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label lblID;
		protected System.Web.UI.WebControls.Label lblFID;
		protected System.Web.UI.WebControls.Label lblBID;
		protected System.Web.UI.WebControls.Image Image1;
		protected System.Web.UI.WebControls.ImageButton cmdClose;
		protected System.Web.UI.WebControls.ImageButton cmdCloseSeach;
		protected System.Web.UI.HtmlControls.HtmlGenericControl div1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtKeyword;
		protected System.Web.UI.WebControls.TextBox txtFileFolder;
		protected System.Web.UI.WebControls.ImageButton imgSearch;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.ImageButton cmdExit;
		protected System.Web.UI.WebControls.LinkButton cmdOption;
		protected System.Web.UI.WebControls.TextBox txtOwner;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtContent;
		protected System.Web.UI.WebControls.Label Label5;
		protected System.Web.UI.WebControls.CheckBox chkDate;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divDate;
		protected System.Web.UI.WebControls.RadioButton rdoMonth;
		protected System.Web.UI.WebControls.Label Label12;
		protected System.Web.UI.WebControls.Label lblMaxDate;
		protected System.Web.UI.WebControls.RadioButton rdoDay;
		protected System.Web.UI.WebControls.TextBox txtMaxDate;
		protected System.Web.UI.WebControls.TextBox txtMinDate;
		protected System.Web.UI.WebControls.TextBox txtMonth;
		protected System.Web.UI.WebControls.TextBox txtDay;
		protected System.Web.UI.WebControls.RadioButton rdoBetween;
		protected System.Web.UI.WebControls.Label Label11;
		protected System.Web.UI.WebControls.DropDownList dropDate;
		protected System.Web.UI.WebControls.CheckBox chkType;
		protected System.Web.UI.HtmlControls.HtmlGenericControl divType;
		protected System.Web.UI.WebControls.DropDownList dropType;
		protected System.Web.UI.WebControls.DataGrid dgdFolder;
		protected System.Web.UI.WebControls.Label lblObjNum;
		protected System.Web.UI.WebControls.Label lblErr;


		/// <summary>
		/// Both calls run only on the first request, so a postback does not rebind dropType and
		/// reset its selection.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置初始化页的用户代码
			if(!IsPostBack)
			{
				//初始化标记和页眉
				PageBegin("项目管理", true);

				//添加目前支持的文件类型
				FillAllTypes();
			}
		}

		#region Web 窗体设计器生成的代码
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
		}
		#endregion

		//======执行搜索动作=====
		protected void imgSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
            // Every branch below assigns tmp, and each result has already been passed through
            // BindTable.
            DataView tmp;
			//执行带条件的搜索动作
			if (chkDate.Checked  || chkType.Checked )
			{
                if (!chkDate.Checked)//没有选择日期限制，只选择了类型
                {
                    DataView dv1 = GetAllDoc();
                    //加入文件类型的限制
                    tmp = TypeSearch(dv1);
                }
                else if (!chkType.Checked)//没有选择文件类型限制，只选择了日期
                {
                    //只有时间的搜索
                    DataView dv1 = Search_Date();
                    // Date-only results are reshaped here; in the other two branches TypeSearch
                    // does the reshaping.
                    tmp = BindTable( dv1).DefaultView;
                }
                else//日期和文件类型都选了
                {
                    //时间的搜索
                    DataView dv1 = Search_Date();
                    //加入文件类型的限制
                    tmp = TypeSearch(dv1);
                }
			}
            else //全都没选，执行不带有条件的搜索			
            {
                // Only this branch warns about an empty result; the filtered branches bind an
                // empty grid without a message.
                tmp = SearchWithOutCondition();			
                if (tmp.Count==0)
				
                    Response.Write("<script language='javascript'>alert('没有搜索到！');</script>");
            }//if else
			// Binding runs even on an empty view, which clears rows left from an earlier search.
			dgdFolder.DataSource=tmp;
			dgdFolder.DataBind();
		}

		//======不带前提条件的搜索=====
		public DataView SearchWithOutCondition()
		{
			// Each empty box is sent as "%" instead of an empty string, so all four arguments are
			// non-empty.
			string fname=txtFileFolder.Text;
			string key=txtKeyword.Text;
			string content=txtContent.Text;
			string empname=txtOwner.Text;
			if(txtFileFolder.Text==string.Empty)
			{
				fname="%";
			}//if
			if(txtContent.Text==string.Empty)
			{
				content="%";
			}//if
			if(txtKeyword.Text==string.Empty)
			{
				key="%";
			}//if
			if(txtOwner.Text==string.Empty)
			{
				empname="%";
			}
			// Arguments go in the order folder name, keyword, content, owner name.
			FileData fd=new FileA().SearchForDoc(fname,key,content,empname);
			DataView dv=fd.Tables["fmDocFolder"].DefaultView;
			DataView tmp=BindTable(dv).DefaultView;
			return tmp;
		}

		//=========重新组织有信息的DataGrid显示=====================
		private void BindTodgd(DataView dv)
		{
			DataView tmp=BindTable(dv).DefaultView;
			dgdFolder.DataSource=tmp;
			dgdFolder.DataBind();
		}

		//======按日期搜索======
		public DataView DateSearch(int opt,string SearchType)
		{
			//获取所有文件
			FileData fd=new FileA().LoadDocFolder(0);
			// Filtering sets RowFilter on this default view, so the returned view is the loaded
			// table narrowed in place.
			DataView dv=fd.Tables["fmDocFolder"].DefaultView;
			//选择搜索最近的文件
			if(SearchType=="创建的文件")
			{
				// Reached only when the dropdown text exactly equals the literal above; opt 1
				// counts days, 2 counts months, 3 uses a range, and any other opt leaves the view
				// unfiltered.
				switch (opt)
				{
					case 1:
						try
						{
							// For txtDay = 7 the cutoff is now minus 7 days, and rows with CDate
							// at or after it stay; a failed conversion or an oversized span throws
							// before RowFilter is set, so after the alert every row is returned.
							int day=Convert.ToInt32(txtDay.Text,10);
							TimeSpan ts=new TimeSpan(day,0,0,0);
							DateTime pdate=DateTime.Now.Subtract(ts);
							dv.RowFilter="CDate >='"+pdate+"'";
						}
						catch
						{
							Response.Write("<script language='javascript'>alert('不支持如此大的数字！');</script>");
						}
						break;
					case 2:
						//按月查找
						try
						{
							int month=Convert.ToInt32(txtMonth.Text,10);
							// A month is taken as 30 days, so txtMonth = 2 moves the cutoff back
							// 60 days.
							TimeSpan ts=new TimeSpan(30*month,0,0,0);
							DateTime pdate=DateTime.Now.Subtract(ts);
							dv.RowFilter="CDate >='"+pdate+"'";
						}
						catch
						{
							Response.Write("<script language='javascript'>alert('不支持如此大的数字！');</script>");
						}
						break;
					case 3:
						// With either bound missing, the filter keeps only rows created after
						// midnight today.
						if(txtMaxDate.Text==string.Empty || txtMinDate.Text==string.Empty)
						{
							Response.Write("<script language='javascript'>alert('日期没有填写完全！');</script>");
							dv.RowFilter="CDate>'"+DateTime.Today+"'";
						}
						else
						{
							try
							{
								DateTime maxdate=Convert.ToDateTime(txtMaxDate.Text);
								DateTime mindate=Convert.ToDateTime(txtMinDate.Text);
								// Both bounds are inclusive, but a bare date parses to midnight,
								// so rows later on the max day fall outside.
								dv.RowFilter="CDate <= '"+maxdate+"' and CDate>='"+mindate+"'";
							}
							catch
							{
								Response.Write("<script language='javascript'>alert('日期请写成####-##-##年月日的格式！');</script>");
								dv.RowFilter="CDate>'"+DateTime.Today+"'";
							}
						}
						break;
				}
				//返回selected dataview
				return dv;
			}
			else
			{
				// Any other dropdown text takes this branch: the same CDate filter, then
				// GetIsUpdatedDoc keeps only rows whose column 8 is filled.
				DataTable dt=null;
				// Catches the conversions in cases 1 and 2; dt then stays null and the view is
				// returned as far as it got.
				try
				{
					switch (opt)
					{
						case 1:
							int day=Convert.ToInt32(txtDay.Text,10);
							TimeSpan ts=new TimeSpan(day,0,0,0);
							DateTime pdate=DateTime.Now.Subtract(ts);
							dv.RowFilter="CDate >='"+pdate+"'";
							dt=GetIsUpdatedDoc(dv);
							break;
						case 2:
							//按月查找
							int month=Convert.ToInt32(txtMonth.Text,10);
							ts=new TimeSpan(30*month,0,0,0);
							pdate=DateTime.Now.Subtract(ts);
							dv.RowFilter="CDate >='"+pdate+"'";
							dt=GetIsUpdatedDoc(dv);
							break;
						case 3:
							// A missing bound leaves dt null, so the after-midnight view is
							// returned without the updated-only step.
							if(txtMaxDate.Text==string.Empty || txtMinDate.Text==string.Empty)
							{
								Response.Write("<script language='javascript'>alert('日期没有填写完全！');</script>");
								dv.RowFilter="CDate>'"+DateTime.Today+"'";
							}
							else
							{
								try
								{
									DateTime maxdate=Convert.ToDateTime(txtMaxDate.Text);
									DateTime mindate=Convert.ToDateTime(txtMinDate.Text);
									dv.RowFilter="CDate <= '"+maxdate+"' and CDate>='"+mindate+"'";
									dt=GetIsUpdatedDoc(dv);
								}
								catch
								{
									Response.Write("<script language='javascript'>alert('日期请写成####-##-##年月日的格式！');</script>");
									dv.RowFilter="CDate>'"+DateTime.Today+"'";
								}
							}
							break;
					}
				}
				catch
				{
					Response.Write("<script language='javascript'>alert('不支持如此大的数字！');</script>");
				}
				// dt is null after a failed conversion, a missing bound or an unmatched opt.
				if(dt==null)
					return dv;
				DataView dv1=dt.DefaultView;
				return dv1;
			}
		}

		//=========返回更新过的文件=======================
		//选取创建时间和修改时间不一致的文件,表示该文件被修改过
		private DataTable GetIsUpdatedDoc(DataView dv)
		{
			// Copies each row whose column 8 is non-empty into a fresh fmDocFolder table, by
			// column position; BindTable later reads only copied columns 0, 1, 3, 7, 9, 13 and 14.
			int n=dv.Count;
			DataTable tmp=new FileData().Tables["fmDocFolder"];
			for(int i=0;i<n;i++)
			{
				if(dv[i].Row[8].ToString()!=string.Empty)//考虑为空的情况,没有修改过的dataview repository[8]位为空
				{
					DataRow drow=tmp.NewRow();
					// Each value goes through ToString and back, so a non-numeric or non-date cell
					// throws here and lands in one of DateSearch's catch blocks.
					drow[0]=Convert.ToInt32(dv[i].Row[0].ToString(),10);
					drow[1]=Convert.ToInt32(dv[i].Row[1].ToString(),10);
					drow[3]=dv[i].Row[3].ToString();
					drow[4]=Convert.ToInt32(dv[i].Row[4].ToString(),10);
					drow[5]=dv[i].Row[5].ToString();
					drow[7]=Convert.ToDateTime(dv[i].Row[7].ToString());
					drow[8]=Convert.ToDateTime(dv[i].Row[8].ToString());
					drow[9]=Convert.ToInt32(dv[i].Row[9].ToString(),10);
					drow[13]=dv[i].Row[13].ToString();
					drow[14]=dv[i].Row[14].ToString();
					tmp.Rows.Add(drow);
				}
			}
			return tmp;
		}
		//=======按类型搜索条件=========
		private DataView TypeSearch(DataView dv)
		{
			// Reshape first so the filter can use the named type column, which BindTable fills
			// from column 13.
			DataTable tb=BindTable(dv);
			DataView dv1=tb.DefaultView;
			// Matches the displayed TypeName, not the TypeID value; doubling single quotes keeps a
			// name with an apostrophe a valid filter literal.
			dv1.RowFilter="type='"+dropType.SelectedItem.Text.Replace("'","''")+"'";
			return dv1;
		}
		//=====取全部文件,并返回dataview=====
		private DataView GetAllDoc()
		{
			FileData fd=new FileA().LoadDocFolder(0);
			DataView dv=fd.Tables["fmDocFolder"].DefaultView;
			return dv;
		}
		//======带条件的选择初始化=======
		protected void cmdOption_Click(object sender, System.EventArgs e)
		{
			// Only reveals the two option boxes; their panels are toggled by the CheckedChanged
			// handlers.
			chkDate.Visible=true;
			chkType.Visible=true;
		}

		protected void chkDate_CheckedChanged(object sender, System.EventArgs e)
		{
			// Flips visibility rather than reading Checked, so it mirrors the box only while the
			// panel starts hidden with the box unchecked.
			divDate.Visible=!divDate.Visible;
		}

		protected void chkType_CheckedChanged(object sender, System.EventArgs e)
		{
			divType.Visible=!divType.Visible;
		}
		//绑定文件类型
		public void FillAllTypes()
		{
			// Items show TypeName and carry TypeID as value; TypeSearch later filters on the shown
			// text.
			FileData fd=new FileA().GetAllTypes();
			dropType.DataSource=fd.Tables["fmFileAtt"].DefaultView;
			dropType.DataValueField=fd.Tables["fmFileAtt"].Columns["TypeID"].ToString();
			dropType.DataTextField=fd.Tables["fmFileAtt"].Columns["TypeName"].ToString();
			dropType.DataBind();
		}
		//======按月查找=======
		protected void rdoMonth_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdoMonth.Checked )
			{
				txtMonth.Enabled=true;
				txtDay.Enabled=false;
				txtMaxDate.Enabled=false;
				txtMinDate.Enabled=false;
			}
		}

		protected void rdoDay_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdoDay.Checked )
			{
				txtDay.Enabled=true;
				txtMonth.Enabled=false;
				txtMaxDate.Enabled=false;
				txtMinDate.Enabled=false;
			}
		}

		protected void rdoBetween_CheckedChanged(object sender, System.EventArgs e)
		{
			if(rdoBetween.Checked )
			{
				txtMaxDate.Enabled=true;
				txtMinDate.Enabled=true;
				txtDay.Enabled=false;
				txtMonth.Enabled=false;
			}
		}

		//输出字段到前台
		public DataTable BindTable(DataView dv)
		{
			// All raw columns are read by position, so the source view must follow the fmDocFolder
			// column order.
			DataTable dt=new DataTable("Search");
			DataColumnCollection dcc= dt.Columns;
			dcc.Add("folderid",typeof(int));
			dcc.Add("hifolderid",typeof(int));
			dcc.Add("name",typeof(string));
			dcc.Add("path",typeof(string));
			dcc.Add("type",typeof(string));
			dcc.Add("empid",typeof(string));
			dcc.Add("Cdate",typeof(string));
			int n=dv.Count;
			for(int i=0;i<n;i++)
			{
				DataRow dr=dt.NewRow();
				// folderid comes from column 1 and hifolderid from column 0, the reverse of their
				// positions.
				dr["folderid"]=Convert.ToInt32(dv[i].Row[1].ToString(),10);
				dr["hifolderid"]=Convert.ToInt32(dv[i].Row[0].ToString(),10);
				dr["name"]=dv[i].Row[14].ToString()+dv[i].Row[3].ToString();
				int hifolderid=Convert.ToInt32(dv[i].Row[0].ToString(),10);
				// Path and owner are looked up once per row, so each row costs two extra FileA
				// calls.
				dr["path"]=GetPath(hifolderid);
				DateTime dt1=Convert.ToDateTime(dv[i].Row[7].ToString());
				// Month and day are not zero-padded, so month 5 day 3 comes out as -5-3 after the
				// year.
				dr["Cdate"]=dt1.Year+"-"+dt1.Month+"-"+dt1.Day;
				dr["empid"]=new FileA().GetEmpName(Convert.ToInt32(dv[i].Row[9].ToString()));
				dr["type"]=dv[i].Row[13].ToString();
				dt.Rows.Add(dr);
			}
			return dt;
		}

		//=========重新从DB里获取path========
		private string GetPath(int fid)
		{
			FileA fa=new FileA();
			string path=fa.GetDocPath(fid);
			return path;
		}
		//===========搜索分类===========
		//选择最近的文件
		public DataView Search_Date()
		{
			// Day wins over month; when neither is checked opt 3 is used, whether or not the range
			// button is set.
			DataView dv;
			if(rdoDay.Checked )
			{
				dv=DateSearch(1,dropDate.SelectedItem.Text);
			}
			else if(rdoMonth.Checked )
			{
				dv=DateSearch(2,dropDate.SelectedItem.Text);
			}
			else
			{
				dv=DateSearch(3,dropDate.SelectedItem.Text);
			}
			return dv;
		}



		/// <summary>
		/// Every item type gets the hover colour, but only data and alternating rows get a
		/// mouse-out that restores their own background.
		/// </summary>
		private void dgdFolder_ItemDataBound(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{
			ListItemType lit=e.Item.ItemType;
			//动感
			e.Item.Attributes["onmouseover"]="javascript:this.style.backgroundColor='#fff7ce';cursor='hand';";
			if(lit==ListItemType.Item)
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#dedfde';";
			else if(lit==ListItemType.AlternatingItem)
				e.Item.Attributes["onmouseout"]="javascript:this.style.backgroundColor='#ffffff';";
		}
	}
}
