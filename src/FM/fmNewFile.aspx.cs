namespace ralralix.Webs.FM
{
	using System;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
    using System.IO;

    using ralralix.Common;

	/// <summary>
	/// fmNewFile 的摘要说明。
	/// </summary>
	public class fmNewFile : PageBase
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.WebControls.Label Label1;
		protected System.Web.UI.WebControls.TextBox txtFileName;
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txtNote;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.TextBox txtKeyWord;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.Label lblFileLoc;
		protected System.Web.UI.WebControls.Label Label6;
		protected System.Web.UI.WebControls.Label lblCDate;
		protected System.Web.UI.WebControls.Label Label7;
		protected System.Web.UI.WebControls.Label lblEName;
		protected System.Web.UI.WebControls.LinkButton cmdFileIco;
		protected System.Web.UI.HtmlControls.HtmlGenericControl DIV1;
		protected System.Web.UI.WebControls.RadioButton rdoOther;
		protected System.Web.UI.WebControls.RadioButton rdoWord;
		protected System.Web.UI.WebControls.RadioButton rdoExcel;
		protected System.Web.UI.WebControls.RadioButton rdoPpt;
		protected System.Web.UI.WebControls.RadioButton rdoAccess;
		protected System.Web.UI.WebControls.RadioButton rdoHtml;
		protected System.Web.UI.WebControls.RadioButton rdoBmp;
		protected System.Web.UI.WebControls.RadioButton rdoZip;
		protected System.Web.UI.WebControls.RadioButton rdoNote;
		protected System.Web.UI.WebControls.RadioButton rdoMedia;
		protected System.Web.UI.WebControls.RadioButton rdoPdf;
		protected System.Web.UI.WebControls.RadioButton rdoExe;
		protected System.Web.UI.WebControls.DataGrid dgdFileInf;
		protected System.Web.UI.WebControls.Label lblFileName;
		protected System.Web.UI.HtmlControls.HtmlInputFile File1;
		protected System.Web.UI.WebControls.Button cmdUpFile;
		protected System.Web.UI.WebControls.LinkButton cmdRightSet;
		protected System.Web.UI.WebControls.LinkButton cmdRightAdd;
		protected System.Web.UI.WebControls.DataGrid dgdRight;
		protected System.Web.UI.WebControls.ImageButton cmdSaveExi;
		protected System.Web.UI.WebControls.ImageButton cmdExit;
		protected System.Web.UI.WebControls.ValidationSummary ValidationSummary1;
		protected System.Web.UI.WebControls.Label lblErr;
		protected System.Web.UI.WebControls.Label lblID;
		protected System.Web.UI.WebControls.Label lblFileID;
		protected System.Web.UI.WebControls.Label lblURL;
		protected System.Web.UI.WebControls.ImageButton cmdSaveCon;
        private const string UpFilePath = "UpFiles";
        protected string FileName;
        protected int FileSize;
        protected string FileType;
        protected string FilePath;
        protected string dType;
        protected int DocType;
        protected int id;
        protected int type;
        protected int docid;
		protected string keyword;
		protected string note;
		protected string docname;
		private int fm_empid;
		private int righttype;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用于初始化页面的用户代码
			if (!IsPostBack)
			{
				PageBegin("文档管理",true);
				
				fm_empid=Convert.ToInt32(Empid);

				docid=Convert.ToInt32(Request.QueryString["did"]);
				id=Convert.ToInt32(Request.QueryString["fid"]);
				type=Convert.ToInt32(Request.QueryString["type"]);
				righttype=Convert.ToInt32(Request.Params["righttype"],10);
				Session["_folderid"]=id;
				Session["_docid"]=docid;
				Session["Type"]=type;
				Session["RightType"]=righttype;				
				filldgdRight(docid,fm_empid);
			
				if(type==-2&&righttype!=5)
				{
					if(docid==0&&id==0)
					{
						lblFileLoc.Text="C:\\";
						lblCDate.Text=DateTime.Now.Year+"-"+DateTime.Now.Month+"-"+DateTime.Now.Day;						
						lblEName.Text=EmpName;
					}
					else if(docid==0&&id!=0)
					{
						lblFileLoc.Text="---"+GetPath(id);
						lblCDate.Text=DateTime.Now.Year+"-"+DateTime.Now.Month+"-"+DateTime.Now.Day;
						lblEName.Text=EmpName;
					}	
				}
				else if(type==-1||type==-3)
				{
					DataView dv=GetDoc(docid);
					lblCDate.Text=dv[0].Row[7].ToString();
					txtFileName.Text=dv[0].Row[2].ToString();
					txtKeyWord.Text=dv[0].Row[4].ToString();
					txtNote.Text=dv[0].Row[5].ToString();
					lblEName.Text=new ralralix.DA.FileA().GetEmpName(Convert.ToInt32(dv[0].Row[9].ToString()));
					int index=Convert.ToInt32(dv[0].Row[3].ToString());
					Setrdo(index);
					
					if(id==0 && docid!=0)
					{
						lblFileLoc.Text="C:\\";
					}
					else if(id!=0 && docid!=0)
					{
						lblFileLoc.Text=GetPath(id);
					}

					BindToDataGrid(docid);
					RightforWrite();

				}
				else if(righttype==5)
				{
					if(Session["NewDoc"]!=null)
					{
						DataTable dt=(DataTable)Session["NewDoc"];
						txtFileName.Text=dt.Rows[0][0].ToString();
						lblFileLoc.Text=dt.Rows[0][1].ToString();
						txtKeyWord.Text=dt.Rows[0][2].ToString();
						txtNote.Text=dt.Rows[0][3].ToString();
						lblCDate.Text=dt.Rows[0][4].ToString();
						lblEName.Text=EmpName;
						int index=Convert.ToInt32(dt.Rows[0][5].ToString(),10);
						Setrdo(index);
						BindToDataGrid(0);				
					}
					filldgdRight(0,fm_empid);
				}
			}
			else
			{
				fm_empid=Convert.ToInt32(Empid);
				id=Convert.ToInt32(Session["_folderid"]);
				docid=Convert.ToInt32(Session["_docid"]);
				type=Convert.ToInt32(Session["Type"]);
				righttype=Convert.ToInt32(Session["RightType"]);
			}
		}

		private void filldgdRight(int docid,int empid)
		{
			ralralix.Common.FileData FileCtrlData=new ralralix.DA.FileRight().GetDocCtr(docid,empid,0);   
			dgdRight.DataSource=FileCtrlData.Tables["fmDocFolderCtr"].DefaultView; 
			dgdRight.DataBind();   
		}

		public void RightforWrite()
		{
			int depid=new ralralix.DA.FileRight().GetDepId(fm_empid);
			string depright=new ralralix.BLL.FileBLL().GetDocRightForDep(docid,depid);

			if(depright=="Admin")
			{
				cmdRightSet.Visible=true;
			}
			else if(depright=="Write")
			{
				cmdRightSet.Visible=false;
			}
			else if(depright=="Read")
			{
				cmdRightSet.Visible=false;
				txtFileName.Enabled=false;
				txtKeyWord.Enabled=false;
				txtNote.Enabled=false;
				cmdFileIco.Enabled=false;
				cmdUpFile.Enabled=false;
			}
			else
			{
				string strViewRight=new ralralix.BLL.FileBLL().GetDocRight(docid,fm_empid);

				if(strViewRight=="Admin")
				{
					cmdRightSet.Visible=true;
				}
				else if(strViewRight=="Write")
				{
					cmdRightSet.Visible=false;
				}
				else if(strViewRight=="Read")
				{
					cmdRightSet.Visible=false;
					txtFileName.Enabled=false;
					txtKeyWord.Enabled=false;
					txtNote.Enabled=false;
					cmdFileIco.Enabled=false;
					cmdUpFile.Enabled=false;
				}
			}
		}
	
		private void  BindToDataGrid(int docid)
		{
			DataView mydataview;
			
			if(docid==0)
			{
				ralralix.Common.FileData FileCtrlData=new ralralix.DA.FileA().GetNullFileCont();
				mydataview =FileCtrlData.Tables["FileCont"].DefaultView;
			}
			else
			{
				ralralix.Common.FileData FileCtrlData=new ralralix.DA.FileA().ShowAllFileCont();
				mydataview =FileCtrlData.Tables["FileCont"].DefaultView;
				mydataview.RowFilter="DocId="+docid;
			}
			if(mydataview.Count==0)
			{
				dgdFileInf.Visible=false;
			}
			else
			{
				dgdFileInf.Visible=true;
				
				dgdFileInf.DataSource=mydataview;
				dgdFileInf.DataBind();
			}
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
			this.dgdFileInf.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgdFileInf_ItemCreated);
			this.dgdFileInf.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgdFileInf_DeleteCommand);
			this.dgdRight.ItemCreated += new System.Web.UI.WebControls.DataGridItemEventHandler(this.dgdRight_ItemCreated);
			this.dgdRight.DeleteCommand += new System.Web.UI.WebControls.DataGridCommandEventHandler(this.dgdRight_DeleteCommand);

		}
		#endregion

		protected void cmdRightSet_Click(object sender, System.EventArgs e)
		{
			dgdRight.Visible=!dgdRight.Visible;
			cmdRightAdd.Visible=!cmdRightAdd.Visible;
		}
		
		protected void cmdFileIco_Click(object sender, System.EventArgs e)
		{
			DIV1.Visible=!DIV1.Visible;
			rdoOther.Checked=true;
		}
        
		protected void cmdSaveExi_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			SaveDocRight();

			if(docid==0&&id==0&&type==-2)
			{
				Saveinfo(0,1);
				Response.Redirect("SecurityFMPage.aspx",true);
			}

			else if(docid==0&&id!=0&&type==-2)
			{
				Saveinfo(id,0);
				Response.Redirect("SecurityFMPage.aspx?Id="+id+"&type=-2",true);
			}
			else if(type==-1||type==-3)
			{
				Saveinfo(docid,1);
				if(id==0&&docid!=0)
				{					
					Response.Redirect("SecurityFMPage.aspx",true);
				}
				else
				{
					Response.Redirect("SecurityFMPage.aspx?Id="+id+"&type=-2",true);
				}
			}
		}

		private void Saveinfo(int foldid,int layer)
		{
			docname=txtFileName.Text;
			note=txtNote.Text;
			keyword=txtKeyWord.Text;
			DocType=GetFileTypeID();

			ralralix.DA.FileA MyFileA=new ralralix.DA.FileA();
			MyFileA.ChangDocInfo(foldid,docname,note,DateTime.Now,keyword,fm_empid,DocType,layer);
		}

		private DataView GetDoc(int docid)
		{
			ralralix.Common.FileData FileCtrlData=new ralralix.DA.FileA().SeachAllDocs(0);
			DataView UserView=FileCtrlData.Tables["fmDoc"].DefaultView;
			UserView.RowFilter="DocId="+docid;	
			return UserView;
		}

		private void Setrdo(int index)
		{
			switch(index)
			{
				case 1:
					rdoOther.Checked=true;
					break;
				case 2:
					rdoWord.Checked=true;
					break;
				case 3:
					rdoExcel.Checked=true;
					break;
				case 4:
					rdoBmp.Checked=true;
					break;
				case 5:
					rdoAccess.Checked=true;
					break;
				case 6:
					rdoPpt.Checked=true;
					break;
				case 7:
					rdoHtml.Checked=true;
					break;
				case 8:
					rdoNote.Checked=true;
					break;
				case 9:
					rdoExe.Checked=true;
					break;
				case 10:
					rdoPdf.Checked=true;
					break;
				case 11:
					rdoMedia.Checked=true;
					break;
				case 12:
					rdoZip.Checked=true;
					break;
			}
		}

		private int GetFileTypeID()
		{
			int FileType=1;
		
			if(rdoOther.Checked) FileType=1;
			else if(rdoWord.Checked)FileType=2;
			else if(rdoExcel.Checked)FileType=3;
			else if(rdoBmp.Checked)FileType=4;
			else if(rdoAccess.Checked)FileType=5;
			else if(rdoPpt.Checked)FileType=6;
			else if(rdoHtml.Checked)FileType=7;
			else if(rdoNote.Checked)FileType=8;
			else if(rdoExe.Checked)FileType=9;
			else if(rdoPdf.Checked)FileType=10;
			else if(rdoMedia.Checked)FileType=11;
			else if(rdoZip.Checked)FileType=12;
			return FileType;
		}

		protected void cmdUpFile_Click(object sender, System.EventArgs e)
		{
            string ymdFileName = null;
                
			try
			{
				string PostedFile=File1.PostedFile.FileName;
				string[] fname=PostedFile.Split('\\','/');
				string citeFilePath=this.MapPath(".")+"\\"+UpFilePath+"\\"+fname[fname.Length-1];
                if (File.Exists(citeFilePath))
				{
					Response.Write("<script language='javascript'>alert('该文件名已经存在！');</script>");
				}
				else
				{
					FileSize=File1.PostedFile.ContentLength;
					byte[] Buffer = new byte[FileSize]; 
				    if(FileSize >0)
				    { 
						string datetime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
						string[] strDateTime=datetime.Split(' ');
						string[] strYmd=strDateTime[0].Split('-');
						string[] strTime=strDateTime[1].Split(':');
						
                        for (int i = 0; i < 3; i++)
                        {
                            ymdFileName = ymdFileName + strYmd[i] + strTime[i];
                        }
                        ymdFileName = ymdFileName + fname[fname.Length - 1];

						FileName=fname[fname.Length-1];
						
						string[] type=FileName.Split('.');
						dType=type.Length>1?type[type.Length-1]:"";


                        FilePath = "\\" + UpFilePath + "\\" + ymdFileName;
						
						FileSize=File1.PostedFile.ContentLength; 
						FileType=File1.PostedFile.ContentType;
						Stream MyStream=File1.PostedFile.InputStream;
						MyStream.Read(Buffer,0,FileSize); 
						
						ralralix.DA.FileA MyFileA=new ralralix.DA.FileA();
						MyFileA.InsertFileCont(docid,FileName,FilePath,FileSize,FileType,Buffer,dType);		

						BindToDataGrid(docid);

                        File1.PostedFile.SaveAs(this.MapPath(".") + "\\" + UpFilePath + "\\" + ymdFileName);
						
						Response.Write("<script language='javascript'>alert('上传成功！');</script>");						
					}
					else
					{
						Response.Write("<script language='javascript'>alert('上传失败！');</script>");
					}
				}
			}
			catch
			{
				Response.Write("<script language='javascript'>alert('上传失败！');</script>");
			}
		}
           
		private void  dgdFileInf_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			if(new ralralix.BLL.FileBLL().GetRightInForce(1,docid,fm_empid)=="Read")
			{
				Response.Write("<script language='javascript'>alert('您没有权限进行此操作！');</script>");
				return;
			}
			int Id=Convert.ToInt32(e.Item.Cells[0].Text);
			ralralix.DA.FileA MyFileA=new ralralix.DA.FileA();
			MyFileA.DeleteFileCont(Id);
			BindToDataGrid(docid);
		}

		private string GetPath(int fid)
		{
			ralralix.DA.FileA MyFileA=new ralralix.DA.FileA();
			string path=MyFileA.GetDocPath(fid);	
			return path;
		}

		protected void cmdExit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			if(type==-2)
			{
				ralralix.DA.FileA UpdateA=new ralralix.DA.FileA();
				UpdateA.UpdateFileCont();
			}
			Response.Redirect("SecurityFMPage.aspx?Id="+id+"&type=-2",true);
		}	

		public void SaveDocRight()
		{
			int length=dgdRight.Items.Count;
			ralralix.DA.FileRight MyDocInfo=new ralralix.DA.FileRight();

			for(int i=0;i<length;i++)
			{
				int key=Convert.ToInt32(dgdRight.Items[i].Cells[0].Text,10);

				int EmpId=ralralix.DA.FileRight.GetEmpId(dgdRight.Items[i].Cells[1].Text.Trim());
				if(EmpId>0)
				{
					MyDocInfo.SaveDocRight(GetSaveData_emp(EmpId,i,key),2);
				}
				else
				{
					int depid=new ralralix.DA.FileRight().GetDepId(dgdRight.Items[i].Cells[1].Text.Trim());
					MyDocInfo.SaveDocRight(GetSaveData_dep(depid,i,key),6);
				}
			}
		}

		public ralralix.Common.FileData GetSaveData_dep(int DepId,int index,int key)
		{
			int folderid=ralralix.DA.FileRight.Right_GetDocFolderId(key);
			FileData MyDataSet=new FileData();
			DataTable MyDataTable=MyDataSet.Tables["fmDocFolderCtr"];
			DataRow MyDataRow=MyDataTable.NewRow();

			MyDataRow[0]=0;
			MyDataRow[1]=folderid;
			MyDataRow[2]=DepId;
			MyDataRow[3]=0;

			if(((RadioButton)dgdRight.Items[index].FindControl("radAdmin")).Checked)
				MyDataRow[4]=1;
			else
                MyDataRow[4] = 0;

			if(((RadioButton)dgdRight.Items[index].FindControl("radRead")).Checked)
				MyDataRow[5]=1;
			else
                MyDataRow[5] = 0;

			if(((RadioButton)dgdRight.Items[index].FindControl("radWrite")).Checked)
				MyDataRow[6]=1;
			else
                MyDataRow[6] = 0;

			MyDataRow[7]=DepId;
			MyDataTable.Rows.Add(MyDataRow);
			MyDataTable.AcceptChanges();
			MyDataSet.AcceptChanges();

			return MyDataSet;
		}
	
		public ralralix.Common.FileData GetSaveData_emp(int EmpId,int index,int key)
		{
			int folderid=ralralix.DA.FileRight.Right_GetDocFolderId(key);
			ralralix.Common.FileData MyDataSet=new ralralix.Common.FileData();
			DataTable MyDataTable=MyDataSet.Tables["fmDocFolderCtr"];
			DataRow MyDataRow=MyDataTable.NewRow();

			MyDataRow[0]=0;
			MyDataRow[1]=folderid;
			MyDataRow[2]=0;
			MyDataRow[3]=EmpId;
			
			if(((RadioButton)dgdRight.Items[index].FindControl("radAdmin")).Checked)
				MyDataRow[4]=1;
			else
				MyDataRow[4]=0;
			
			if(((RadioButton)dgdRight.Items[index].FindControl("radRead")).Checked)
				MyDataRow[5]=1;
			else
				MyDataRow[5]=0;
			
			if(((RadioButton)dgdRight.Items[index].FindControl("radWrite")).Checked)
				MyDataRow[6]=1;
			else 
				MyDataRow[6]=0;
			
			MyDataRow[7]=EmpId;
			MyDataTable.Rows.Add(MyDataRow);
			MyDataTable.AcceptChanges();
			MyDataSet.AcceptChanges();

			return MyDataSet;
		}
        
		private void dgdRight_DeleteCommand(object source, System.Web.UI.WebControls.DataGridCommandEventArgs e)
		{
			string power=new ralralix.BLL.FileBLL().GetRightInForce(1,docid,fm_empid);
			if(power=="Read"||power=="Write")
			{
				Response.Write("<script language='javascript'>alert('您没有权限进行此操作！');</script>");
				return;
			}
			int DRighttobeID=Convert.ToInt32(e.Item.Cells[0].Text);
			ralralix.DA.FileA MyFileA=new ralralix.DA.FileA();
			MyFileA.DeleteRight(DRighttobeID,1);
			this.WriteOptLog("删除文件权限信息："+DRighttobeID.ToString());
			filldgdRight(docid,fm_empid);
		}

		protected void cmdRightAdd_Click(object sender, System.EventArgs e)
		{
			if(Session["NewDoc"]!=null)
			{
				Session["NewDoc"]=null;
			}
		
			if(type==-2)//新建文档
			{
				DataTable MyDataTable=new DataTable();
				DataColumnCollection MyDataColumns=MyDataTable.Columns;
				MyDataColumns.Add("title",typeof(string));
				MyDataColumns.Add("location",typeof(string));
				MyDataColumns.Add("keyword",typeof(string));
				MyDataColumns.Add("note",typeof(string));
				MyDataColumns.Add("cdate",typeof(string));
				MyDataColumns.Add("filetype",typeof(int));

				DataRow dtRow=MyDataTable.NewRow();

				dtRow[0]=txtFileName.Text;
				dtRow[1]=lblFileLoc.Text;
				dtRow[2]=txtKeyWord.Text;
				dtRow[3]=txtNote.Text;
				dtRow[4]=lblCDate.Text;
				dtRow[5]=GetFileTypeID();

				MyDataTable.Rows.Add(dtRow);
				MyDataTable.AcceptChanges();

				Session["NewDoc"]=MyDataTable;
			}
			
			Response.Redirect("SetRightType.aspx?fid=0&did="+docid+"&type=5");
        }

        
		private void dgdFileInf_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{ 
		    if((e.Item.ItemType==ListItemType.Item) || (e.Item.ItemType==ListItemType.AlternatingItem) || (e.Item.ItemType==ListItemType.EditItem))
			{ 
				TableCell cell=e.Item.Cells[5];
				LinkButton btn=(LinkButton)cell.Controls[0];//由.net生成的代码中系统按列在前，操作按列在后生成（列的顺序反映在链接按钮的循环索引0-…）
				btn.Attributes.Add("onclick","return confirm('您真的要删除这个附件吗？');" );
			}
		}

		private void dgdRight_ItemCreated(object sender, System.Web.UI.WebControls.DataGridItemEventArgs e)
		{   
			if((e.Item.ItemType==ListItemType.Item) || (e.Item.ItemType==ListItemType.AlternatingItem) || (e.Item.ItemType==ListItemType.EditItem))
			{ 
				TableCell cell=e.Item.Cells[5];
				LinkButton btn=(LinkButton)cell.Controls[0];//由.net生成的代码中系统按列在前，操作按列在后生成（列的顺序反映在链接按钮的循环索引0-…）
				btn.Attributes.Add("onclick","return confirm('您真的要删除这条权限吗？');" );
			}
		}
	
	}
}
