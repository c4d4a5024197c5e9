/*
 * Backs a page for drafting and editing official documents: on first load it fills branch,
 * department, employee and index-word lists, and either prepares a blank form or, when an arcID
 * parameter is present, loads that record into the form. Create_Click and Update_Click copy the
 * posted fields into an Archives object and save it. They then reload the saved record and merge
 * its fields into text templates from the model folder. The merged HTML is stored on the record
 * and written as two static files under HtmlFd, a normal one and a preview suffixed "pre". The
 * document number is built as a fixed-layout string on save and split by character position on
 * edit, so both sides must keep the same layout.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IThn.WebModules.Archives.Business;
using IThn.WebModules.SmartMenu.Business;
using IThn.WebModules.DataMaintenance.Business;
using System.IO;
namespace ralralix.Webs.ArchivesMg
{
	/// <summary>
	/// CreateBaseInfo 的摘要说明。
	/// </summary>
	public class CreateBaseInfo : PageBase
	{
		protected FreeTextBoxControls.FreeTextBox Content;
		protected FreeTextBoxControls.FreeTextBox AccessoryDesign;
		protected System.Web.UI.WebControls.DropDownList droplst1;
		protected System.Web.UI.WebControls.DropDownList droplst2;
		protected System.Web.UI.WebControls.DropDownList droplst3;
		/// <summary>
		/// The department code, year and serial number are the three parts of the document number;
		/// in edit mode they are cut back out of Arc_Number.
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList numberDepart;
		protected System.Web.UI.WebControls.DropDownList numberYear;
		protected System.Web.UI.WebControls.TextBox numberNO;
		protected AspWebControl.Calendar PrintingDate;
		protected System.Web.UI.WebControls.Button Update;
		protected System.Web.UI.WebControls.TextBox Title;
		protected System.Web.UI.WebControls.TextBox DraftPerson;
		/// <summary>
		/// Filled in Page_Load with one item per branch, with the branch name as text and the
		/// branch ID as value.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlSelect nowprovince;
		protected System.Web.UI.HtmlControls.HtmlSelect loc_now;
		/// <summary>
		/// A plain HTML select, so the save handlers read its posted value through
		/// Request.Params["Person"] rather than from a server property.
		/// </summary>
		protected System.Web.UI.HtmlControls.HtmlSelect Person;
		protected AspWebControl.Calendar SecretDate;
		protected System.Web.UI.WebControls.DropDownList SecretGrade;
		protected System.Web.UI.WebControls.DropDownList InstancyDegree;
		protected System.Web.UI.WebControls.TextBox sign;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator2;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator3;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator4;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator5;
		protected System.Web.UI.WebControls.TextBox tbxHeadLine;
		protected System.Web.UI.WebControls.TextBox Department;
		protected System.Web.UI.WebControls.TextBox Supervise;
		protected System.Web.UI.WebControls.TextBox Printing;
		protected System.Web.UI.WebControls.TextBox Main;
		protected System.Web.UI.WebControls.TextBox Sub;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator6;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator7;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator8;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator9;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator10;
		protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator11;		
		protected System.Web.UI.WebControls.Button Create;
			
		private void Page_Load(object sender, System.EventArgs e)
		{
			PageBegin("撰写公文",true);


			// All list filling and record loading happens only on the first request; on postback
			// the controls keep their view-state values, so the click handlers read what the user
			// edited.
			if(!this.Page.IsPostBack){
				AddressList address=new AddressList();
				DataSet dsBranch=address.SelectBranchs();
				for(int i=0;i<dsBranch.Tables[0].Rows.Count;i++){
					// Column 1 of each branch row is shown as text and column 0 becomes the item
					// value.
					nowprovince.Items.Add(new ListItem(dsBranch.Tables[0].Rows[i][1].ToString(),dsBranch.Tables[0].Rows[i][0].ToString()));
				}
				// The department and employee rows are written straight into the response between
				// WriteJsTop and WriteJsBottom as script that fills the depList and empList
				// arrays, and each value is passed through JavaScriptStringEncode so quotes in
				// names cannot break the generated script.
				ralralix.Common.JScript.WriteJsTop();
				DataSet dsDep=address.SelectAllDepartments();
				DataSet dsEmp=address.SelectAllBaseInfs();
				for(int i=0;i<dsDep.Tables[0].Rows.Count;i++)
				{
					// Each department entry takes the first three columns of its row; the employee
					// entries below take only the first two.
					string str="depList["+i+"] = new  depClass(\""+HttpUtility.JavaScriptStringEncode(dsDep.Tables[0].Rows[i][0].ToString())+"\",\""+HttpUtility.JavaScriptStringEncode(dsDep.Tables[0].Rows[i][1].ToString())+"\",\""+HttpUtility.JavaScriptStringEncode(dsDep.Tables[0].Rows[i][2].ToString())+"\");"+"\n";
					Response.Write(str);
				}
				// depCount and empCount give the client script the number of entries written to
				// each array.
				Response.Write("depCount="+dsDep.Tables[0].Rows.Count.ToString()+"\n");
				for(int i=0;i<dsEmp.Tables[0].Rows.Count;i++)
				{
					string str="empList["+i+"] = new  empClass(\""+HttpUtility.JavaScriptStringEncode(dsEmp.Tables[0].Rows[i][0].ToString())+"\",\""+HttpUtility.JavaScriptStringEncode(dsEmp.Tables[0].Rows[i][1].ToString())+"\");"+"\n";
					Response.Write(str);
				}
				Response.Write("empCount="+dsEmp.Tables[0].Rows.Count.ToString()+"\n");
				ralralix.Common.JScript.WriteJsBottom();
				string arcID="";
				try{
					// A missing arcID makes ToString throw a NullReferenceException, which is
					// caught and turned into an empty ID, so no parameter means create mode.
					arcID=Request.Params["arcID"].ToString().Trim();
				}
				catch (NullReferenceException)
				{
					arcID="";
				}

				// Create mode hides the Update button and defaults the drafter to the logged-in
				// employee; edit mode hides the Create button instead, so only one save path is
				// offered.
				if(arcID=="")
				{
					this.Update.Visible=false;
					AddressList address1=new AddressList();
					// Empid comes from the page base and must parse as an int.
					DataRow dr=address1.SelectName(int.Parse(Empid));
					this.DraftPerson.Text=dr["EmpName"].ToString();
					mainIndexdgDataBind(droplst1,"类别词");
					mainIndexdgDataBind(droplst2,"类属词");
					mainIndexdgDataBind(droplst3,"形式词");
					YearDataBind(this.numberYear);
				}
					
				else
				{
					this.Create.Visible=false;
					// The drop-downs are bound before the stored values are selected, because
					// SelectDorplst can only pick items that already exist.
					mainIndexdgDataBind(droplst1,"类别词");
					mainIndexdgDataBind(droplst2,"类属词");
					mainIndexdgDataBind(droplst3,"形式词");
					YearDataBind(this.numberYear);
					IThn.WebModules.Archives.Business.Archives baseinf=new IThn.WebModules.Archives.Business.Archives(int.Parse(arcID));
					this.tbxHeadLine.Text=baseinf.Arc_HeardLine;
					this.Department.Text=baseinf.Arc_MainDepartment;
					this.Supervise.Text=baseinf.Arc_SuperviseDepartment;
					this.Main.Text=baseinf.Arc_MainRiceiver;
					this.Sub.Text=baseinf.Arc_SubRiceiver;
					this.Printing.Text=baseinf.Arc_PrintingDepartment;
					this.SelectDorplst(InstancyDegree,baseinf.Arc_InstancyDegree);
					this.SelectDorplst(SecretGrade,baseinf.Arc_SecretGrade);				
					DropDownList[] dpLst={droplst1,droplst2,droplst3};
					// Arc_MainIndex is stored as three comma-joined values, one for each of
					// droplst1 to droplst3, in the same order Create_Click joins them.
					this.SelectDorplst(dpLst,baseinf.Arc_MainIndex);
					string strNumber=baseinf.Arc_Number;
					// The number has the fixed layout built in Create_Click: two prefix
					// characters, the department at index 2, two spaces and "[" , the year at
					// indexes 6 to 9, "]" and two spaces, the serial from index 13, and a
					// one-character suffix. For example, "甲文A  [2015]  15号" has length 16, so the
					// serial is Substring(13, 2) = "15". A department code longer than one
					// character or a year not four digits would shift these offsets.
					string numberDep=strNumber.Substring(2,1);
					string numberyear=strNumber.Substring(6,4);
					string numberno=strNumber.Substring(13,strNumber.Length-14);
					this.SelectDorplst(this.numberDepart,numberDep);
					this.SelectDorplst(this.numberYear,numberyear);
					this.numberNO.Text=numberno;
					SecretDate.Value=baseinf.Arc_SecretDate.ToString();
					PrintingDate.Value=baseinf.Arc_PrintingDate.ToString();
					this.DraftPerson.Text=baseinf.Arc_DraftPerson;
					Title.Text = baseinf.Arc_Title;
					Content.Text=baseinf.Arc_Content;
					this.AccessoryDesign.Text=baseinf.Arc_AccessoryDesign;
					// The stored signer replaces all options, so the select shows only that one
					// name until the client script repopulates it.
					this.Person.Items.Clear();			
					this.Person.Items.Add(baseinf.Arc_UnderwirtePerson);
				}
			}

		}

		/// <summary>
		/// Splits a comma-separated string and selects the i-th part in the i-th drop-down by
		/// value, so the number of parts must not exceed the number of lists.
		/// </summary>
		public void SelectDorplst(DropDownList[] dropLst,string strInput)
		{
			string str=strInput;
			string[] sArray=str.Split(',');
			for(int i=0;i<sArray.Length;i++)
			{
				dropLst[i].SelectedIndex=dropLst[i].Items.IndexOf(dropLst[i].Items.FindByValue(sArray[i]));
			}
		}
		public void SelectDorplst(DropDownList dropLst,string strInput)
		{
			
			// Selects the item whose value equals strInput; matching is by value, not displayed
			// text.
			dropLst.SelectedIndex=dropLst.Items.IndexOf(dropLst.Items.FindByValue(strInput));
			
		}
		/// <summary>
		/// Fills a list box from a comma-separated string and marks every item selected; with no
		/// comma the whole string becomes a single selected item, including when it is empty.
		/// </summary>
		public void AddLstBox(ListBox lstBox,string strInput)
		{
			if(strInput.IndexOf(",")!=-1)
			{
				string str=strInput;
				string[] sArray=str.Split(',');
				// The box is cleared first so that Items[i] refers to the item just added in this
				// loop.
				lstBox.Items.Clear();
				for(int i=0;i<sArray.Length;i++)
				{
					
					lstBox.Items.Add(sArray[i].ToString());
					lstBox.Items[i].Selected=true;
				}
			}
			else
			{
				lstBox.Items.Clear();
				lstBox.Items.Add(strInput);
				lstBox.Items[0].Selected=true;
			}
		}
		public void BranchslstboxDataBind(ListBox lstbox)
		{
			AddressList branchs=new AddressList();
			// Branch name is used as both text and value, unlike BranchsDplistDataBind, which uses
			// the branch ID as value.
			lstbox.DataSource=branchs.SelectBranchs().Tables[0].DefaultView ;
			lstbox.DataTextField="BranchName";
			lstbox.DataValueField="BranchName";
			lstbox.DataBind();
		}
		public void BranchsDplistDataBind(DropDownList dplist)
		{
			AddressList branchs=new AddressList();
			dplist.DataSource=branchs.SelectBranchs().Tables[0].DefaultView ;
			dplist.DataTextField="BranchName";
			dplist.DataValueField="BranchID";
			dplist.DataBind();
		}
		public void DepartmentDplist(DropDownList dplist,string strBranchID)
		{
			// A blank branch ID leaves the list as it was; any other value must parse as an int or
			// int.Parse throws.
			if(strBranchID.Trim()!="")
			{
				AddressList data=new AddressList();
				data.Branch_ID=int.Parse(strBranchID);
				dplist.DataSource=data.SelectDepartments().Tables[0].DefaultView ;
				dplist.DataTextField="DepName";
				dplist.DataValueField="DepID";
				dplist.DataBind();
			}
		}
		public void PersonDplist(DropDownList dplist,string strDeparment)
		{
			// Same rule as DepartmentDplist: a blank department ID skips binding; the employee
			// name serves as both text and value.
			if(strDeparment.Trim()!="")
			{
				AddressList data=new AddressList();
				data.Dep_ID =int.Parse(strDeparment);
				dplist.DataSource=data.SelectBaseInfs().Tables[0].DefaultView ;
				dplist.DataTextField="EmpName";
				dplist.DataValueField="EmpName";
				dplist.DataBind();
			}		
		}
		/// <summary>
		/// Binds the index words of one category; text and value are both Mai_Content, so the saved
		/// Arc_MainIndex holds the words themselves and SelectDorplst can match them by value.
		/// </summary>
		public void mainIndexdgDataBind(DropDownList dplist,string category)
		{
			IThn.WebModules.DataMaintenance.Business.DataMaintenance data=new IThn.WebModules.DataMaintenance.Business.DataMaintenance();
			data.Mai_Category=category;
			dplist.DataSource=data.SelectCategoryMainIndexs().Tables[0].DefaultView;
			dplist.DataTextField="Mai_Content";
			dplist.DataValueField="Mai_Content";
			dplist.DataBind();
		}

		public void YearDataBind(DropDownList dplist)
		{
			// Produces 29 years, from the current year minus 9 to the current year plus 19, and
			// selects the current year, which always lands at index 9 because it is added when i
			// is 10.
			int yearMinus=DateTime.Now.Year-10;
			dplist.Items.Clear();
			for(int i=1;i<30;i++)
			{
				int data=yearMinus+i;
				dplist.Items.Add(data.ToString());
				if(data==DateTime.Now.Year)
				{
					dplist.Items[i-1].Selected=true;
				}
			}
		}

		
		/// <summary>
		/// Copies each selected item of the left box into the right box unless the right box
		/// already contains it; items stay in the left box.
		/// </summary>
		public void LeftToRight(ListBox left,ListBox right)
		{
			int count=left.Items.Count;
			for(int i=0;i<count;i++)
			{
				if(left.Items[i].Selected)
				{
					// An empty right box takes the item without the Contains check.
					if(right.Items.Count !=0)
					{
						if(!right.Items.Contains(left.Items[i]))
						{
							right.Items.Add(left.Items[i]);
						}
					}
					else
					{
						right.Items.Add(left.Items[i]);
					}
				}
			}
		}

		
		/// <summary>
		/// Removes the selected items from the right box only; the left box is not changed.
		/// </summary>
		public void RightToLeft(ListBox right,ListBox left)
		{
			int count=right.Items.Count;
			// Walks backward so that removing an item does not shift the indexes of items not yet
			// visited.
			for(int i=count-1;i>=0;i--)
			{
				if(right.Items[i].Selected && right.Items.Count!=0)
				{
					right.Items.Remove(right.Items[i]);
				}

			}
		
		}
		
		/// <summary>
		/// strInput and strWarn are parallel arrays; the first empty input triggers an alert naming
		/// its matching label, sets Sign to 1 and stops, otherwise Sign stays 0.
		/// </summary>
		public void Warning(string[] strInput,string[] strWarn,out int Sign)
		{
			Sign=0;
			for(int i=0;i<strInput.Length;i++)
			{
				if(strInput[i]=="")
				{
					Xgcnet.WebModules.JScript.Alert(strWarn[i]+"不能为空！",-1);
					Sign=1;
					return;

				}
			}
		}
		/// <summary>
		/// Reads each named posted field and treats the value "无" as not filled in; like Warning,
		/// it alerts on the first such field, sets flag to 1 and returns.
		/// </summary>
		public void Warninglist(string[] strListBox,string[] strName,out int flag)
		{
			flag=0;
			
			for(int i=0;i<strListBox.Length;i++)
			{
				if(Request.Params[strListBox[i]].ToString()=="无")
				{
					
					Xgcnet.WebModules.JScript.Alert(strName[i]+"不能为空！",-1);
					flag=1;
					return;
					
				}

				
			}
			
		}
		
		/// <summary>
		/// Spells a digit string in Chinese numerals. A two-digit string uses the tens form: "10"
		/// gives "十", "12" gives "十二", "20" gives "二十". Any other length is spelled digit by digit,
		/// with zero as "○", so "7" gives "七" and a four-digit year gives four numerals.
		/// </summary>
		public string NumberToChina(string startIntStr)
		{
			string returnStr="";
			
			string[] NNumber={"○","一","二","三","四","五","六","七","八","九"};
			if(startIntStr.Length==2)
				return (startIntStr[0]=='1'?"":NNumber[startIntStr[0]-'0'])+"十"+(startIntStr[1]=='0'?"":NNumber[startIntStr[1]-'0']);

			for(int i=0;i<startIntStr.Length;i++)
			{
				returnStr=returnStr+NNumber[int.Parse(startIntStr[i].ToString())];
			}
			return returnStr;
		
		}

		#region Web 窗体设计器生成的代码
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			// InitializeComponent runs before base.OnInit so the Load and Click handlers are
			// attached before the page raises those events.
			base.OnInit(e);
		}
		
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.Create.Click +=new System.EventHandler(this.Create_Click);
			this.Update.Click +=new System.EventHandler(this.Update_Click);
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
		

	
		private void Create_Click(object sender, System.EventArgs e)
		{
			// Creating needs a right code of at least 2, while Update_Click needs at least 3.
			if (EmpRightCode >=2)
			{
				int flag=0;
				int language=0;
				if(flag!=1 && language !=1)
				{
					IThn.WebModules.Archives.Business.Archives b=new IThn.WebModules.Archives.Business.Archives();
					// Text boxes are read from Request.Params by control name, while drop-downs,
					// calendars and rich-text fields are read from their controls.
					b.Arc_HeardLine=Request.Params["tbxHeadLine"].ToString();
					b.Arc_MainDepartment=Request.Params["Department"].ToString();
					b.Arc_SuperviseDepartment=Request.Params["Supervise"].ToString();
					b.Arc_MainRiceiver=Request.Params["Main"].ToString();
					b.Arc_SubRiceiver=Request.Params["Sub"].ToString();
					b.Arc_PrintingDepartment=Request.Params["Printing"].ToString();
					b.Arc_SecretGrade=this.SecretGrade.SelectedValue;				
					b.Arc_SecretDate=Convert.ToDateTime(SecretDate.Value);
					b.Arc_InstancyDegree=InstancyDegree.SelectedValue;
					b.Arc_DraftPerson=DraftPerson.Text.Trim();
					b.Arc_UnderwirtePerson=Request.Params["Person"].ToString();
					b.Arc_Title=Title.Text.Trim();
					b.Arc_Content=Content.Text;
					b.Arc_MainIndex=this.droplst1.SelectedValue+","+this.droplst2.SelectedValue+","+this.droplst3.SelectedValue;
					// Builds the number in the fixed layout that Page_Load splits by position:
					// prefix, department code, two spaces, the year in brackets, two spaces, the
					// serial and a closing character.
					b.Arc_Number="甲文"+this.numberDepart.SelectedValue+"  ["+this.numberYear.SelectedValue+"]  "+numberNO.Text.Trim()+"号";
					b.Arc_PrintingDate=Convert.ToDateTime(PrintingDate.Value);
					b.Arc_AccessoryDesign=AccessoryDesign.Text;
					// Create returns -1 on failure; any other value is treated as the new record's
					// ID and used to reload it and name its files.
					int data=b.Create();
					if(data != -1)
					{
						WriteOptLog("添加公文"+Title.Text+"信息");
						int days=0;
						string strSecretDate="";
						// The skeleton holds [head] and [body]; [body] is replaced first with the
						// model template so the field placeholders inside that template exist
						// before the replacements below run.
						StringBuilder sdHtm=new StringBuilder("[head] [body] </body></html>");
						IThn.WebModules.Archives.Business.Archives newbase=new IThn.WebModules.Archives.Business.Archives(data);
						sdHtm.Replace("[body]",ReadModel("model"));
						// A grade of "无" blanks both the grade and the secrecy period. Otherwise
						// the period is shown as the difference to the secret date: a later year
						// gives years, for example three years ahead gives "★三年". The same year
						// with a later month gives months. An earlier date, or one in the current
						// month, leaves days at 0 and blanks the field.
						if(newbase.Arc_SecretGrade!="无")
						{
							sdHtm.Replace("[SecretGrade]",HttpUtility.HtmlEncode(newbase.Arc_SecretGrade));
							if(newbase.Arc_SecretDate.Year > DateTime.Now.Year)
							{
								days=newbase.Arc_SecretDate.Year-DateTime.Now.Year;
								strSecretDate="★"+NumberToChina(days.ToString())+"年";
							}
							else if(newbase.Arc_SecretDate.Year == DateTime.Now.Year && newbase.Arc_SecretDate.Month > DateTime.Now.Month)
							{
								days=newbase.Arc_SecretDate.Month - DateTime.Now.Month;
								strSecretDate="★"+NumberToChina(days.ToString())+"月";
							}
							if(days !=0)
							{
								sdHtm.Replace("[SecretDate]",strSecretDate);
							}
							else
							{
								sdHtm.Replace("[SecretDate]","&nbsp;");
							}
						}
						else
						{
							sdHtm.Replace("[SecretGrade]","&nbsp;");
							sdHtm.Replace("[SecretDate]","&nbsp;");
						}
						if(newbase.Arc_InstancyDegree!="无")
						{
							sdHtm.Replace("[InstancyDegree]",HttpUtility.HtmlEncode(newbase.Arc_InstancyDegree));
						}
						else
						{
							sdHtm.Replace("[InstancyDegree]","&nbsp");
						}
						sdHtm.Replace("[HeardLine]",HttpUtility.HtmlEncode(newbase.Arc_HeardLine));
						sdHtm.Replace("[Number]",HttpUtility.HtmlEncode(newbase.Arc_Number));
						sdHtm.Replace("[UnderwirtePerson]",HttpUtility.HtmlEncode(newbase.Arc_UnderwirtePerson));
						sdHtm.Replace("[Title]",HttpUtility.HtmlEncode(newbase.Arc_Title));
						sdHtm.Replace("[MainRiceiver]",HttpUtility.HtmlEncode(newbase.Arc_MainRiceiver));
						// Content and AccessoryDesign come from rich-text editors and are inserted
						// as HTML without encoding, while every other field is HTML-encoded.
						sdHtm.Replace("[Content]",newbase.Arc_Content);
						sdHtm.Replace("[AccessoryDesign]",newbase.Arc_AccessoryDesign);
						sdHtm.Replace("[MainIndex]",HttpUtility.HtmlEncode(newbase.Arc_MainIndex));
						sdHtm.Replace("[MainDepartment]",HttpUtility.HtmlEncode(newbase.Arc_MainDepartment));
						sdHtm.Replace("[SuperviseDepartment]",HttpUtility.HtmlEncode(newbase.Arc_SuperviseDepartment));
						sdHtm.Replace("[SubRiceiver]",HttpUtility.HtmlEncode(newbase.Arc_SubRiceiver));
						sdHtm.Replace("[PrintingDepartment]",HttpUtility.HtmlEncode(newbase.Arc_PrintingDepartment));
						sdHtm.Replace("[PrintingDate]",newbase.Arc_PrintingDate.Year.ToString()+"年"+newbase.Arc_PrintingDate.Month.ToString()+"月"
							+newbase.Arc_PrintingDate.Day.ToString()+"日");
						// [EndDate] spells the printing date in Chinese numerals through
						// NumberToChina, for example month "11" becomes "十一" and day "31" becomes
						// "三十一".
						sdHtm.Replace("[EndDate]",NumberToChina(newbase.Arc_PrintingDate.Year.ToString())+"年"+NumberToChina(newbase.Arc_PrintingDate.Month.ToString())+"月"
							+NumberToChina(newbase.Arc_PrintingDate.Day.ToString())+"日");
						// The two copies share the merged body and differ only in the head
						// template, which gives the normal and preview versions.
						StringBuilder common=new StringBuilder(sdHtm.ToString());
						StringBuilder preinf=new StringBuilder(sdHtm.ToString());
						common.Replace("[head]",ReadModel("Common"));
						preinf.Replace("[head]",ReadModel("Preview"));

						string year=DateTime.Now.Year.ToString();
						string month=DateTime.Now.Month.ToString();
						string day=DateTime.Now.Day.ToString();
						string hour=DateTime.Now.Hour.ToString();
						string minute=DateTime.Now.Minute.ToString();
						string second=DateTime.Now.Second.ToString();
						// Month, day, hour, minute and second are padded to two digits, so the
						// name is a fourteen-digit timestamp followed by "_" and the record ID,
						// which keeps names of different records distinct.
						string FileName=year+month.PadLeft(2,'0')+day.PadLeft(2,'0')+hour.PadLeft(2,'0')+minute.PadLeft(2,'0')+second.PadLeft(2,'0')+"_"+data;

						IThn.WebModules.Archives.Business.Archives basenew=new IThn.WebModules.Archives.Business.Archives(data);
						//dynamic
						basenew.Arc_Html=common.ToString();
						basenew.Arc_HtmlPath=FileName+".htm";
						basenew.UpdateHtmlArchives();
						//static
						//创新静态网文件
						AddStaticWeb(common,FileName);
						//创新预览静态网文件
						AddStaticWeb(preinf,FileName+"pre");
						Response.Redirect("DraftArchies.aspx?draft=true");


					}
					else
					{
						Xgcnet.WebModules.JScript.Alert("添加失败！",-1);
					}
				}
				
			}
			else
			{
				Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
			}
		}

		private void Update_Click(object sender, System.EventArgs e)
		{

			if (EmpRightCode >=3)
			{
				// Unlike Page_Load, this path expects arcID in the request and parses it without a
				// fallback.
				string arcID=Request.Params["arcID"].ToString().Trim();
				int baseinfoID=int.Parse(arcID);
				int flag=0;
				int language=0;
				if(flag!=1 && language !=1)
				{
					IThn.WebModules.Archives.Business.Archives c=new IThn.WebModules.Archives.Business.Archives(baseinfoID);
					c.Arc_HeardLine=Request.Params["tbxHeadLine"].ToString();
					c.Arc_MainDepartment=Request.Params["Department"].ToString();
					c.Arc_SuperviseDepartment=Request.Params["Supervise"].ToString();
					c.Arc_MainRiceiver=Request.Params["Main"].ToString();
					c.Arc_SubRiceiver=Request.Params["Sub"].ToString();
					c.Arc_PrintingDepartment=Request.Params["Printing"].ToString();
					c.Arc_SecretGrade=this.SecretGrade.SelectedValue;			
					c.Arc_SecretDate=Convert.ToDateTime(SecretDate.Value);
					c.Arc_InstancyDegree=InstancyDegree.SelectedValue;
					c.Arc_DraftPerson=DraftPerson.Text.Trim();
					c.Arc_UnderwirtePerson=Request.Params["Person"].ToString();
					c.Arc_Title=Title.Text.Trim();
					c.Arc_Content=Content.Text;
					c.Arc_MainIndex=this.droplst1.SelectedValue+","+this.droplst2.SelectedValue+","+this.droplst3.SelectedValue;
					c.Arc_Number="甲文"+this.numberDepart.SelectedValue+"  ["+this.numberYear.SelectedValue+"]  "+numberNO.Text.Trim()+"号";
					c.Arc_PrintingDate=Convert.ToDateTime(PrintingDate.Value);
					c.Arc_AccessoryDesign=AccessoryDesign.Text;
					// Update reports success as a bool, and the page is rebuilt only when it
					// returns true.
					bool data=c.Update();

					if(data)
					{
						WriteOptLog("修改公文"+Title.Text+"信息");
						int days=0;
						string strSecretDate="";
						StringBuilder sdHtm=new StringBuilder("[head] [body] </body></html>");
						IThn.WebModules.Archives.Business.Archives newbase=new IThn.WebModules.Archives.Business.Archives(baseinfoID);
						sdHtm.Replace("[body]",ReadModel("model"));

						if(newbase.Arc_SecretGrade!="无")
						{
							sdHtm.Replace("[SecretGrade]",HttpUtility.HtmlEncode(newbase.Arc_SecretGrade));
							if(newbase.Arc_SecretDate.Year > DateTime.Now.Year)
							{
								days=newbase.Arc_SecretDate.Year-DateTime.Now.Year;
								strSecretDate="★"+NumberToChina(days.ToString())+"年";
							}
							else if(newbase.Arc_SecretDate.Year == DateTime.Now.Year && newbase.Arc_SecretDate.Month > DateTime.Now.Month)
							{
								days=newbase.Arc_SecretDate.Month - DateTime.Now.Month;
								strSecretDate="★"+NumberToChina(days.ToString())+"月";
							}
							if(days !=0)
							{
								sdHtm.Replace("[SecretDate]",strSecretDate);
							}
							else
							{
								sdHtm.Replace("[SecretDate]","&nbsp;");
							}
						}
						else
						{
							sdHtm.Replace("[SecretGrade]","&nbsp;");
							sdHtm.Replace("[SecretDate]","&nbsp;");
						}
						if(newbase.Arc_InstancyDegree!="无")
						{
							sdHtm.Replace("[InstancyDegree]",HttpUtility.HtmlEncode(newbase.Arc_InstancyDegree));
						}
						else
						{
							sdHtm.Replace("[InstancyDegree]","&nbsp");
						}
						sdHtm.Replace("[HeardLine]",HttpUtility.HtmlEncode(newbase.Arc_HeardLine));
						sdHtm.Replace("[Number]",HttpUtility.HtmlEncode(newbase.Arc_Number));
						sdHtm.Replace("[UnderwirtePerson]",HttpUtility.HtmlEncode(newbase.Arc_UnderwirtePerson));
						sdHtm.Replace("[Title]",HttpUtility.HtmlEncode(newbase.Arc_Title));
						sdHtm.Replace("[MainRiceiver]",HttpUtility.HtmlEncode(newbase.Arc_MainRiceiver));
						sdHtm.Replace("[Content]",newbase.Arc_Content);
						sdHtm.Replace("[AccessoryDesign]",newbase.Arc_AccessoryDesign);
						sdHtm.Replace("[MainIndex]",HttpUtility.HtmlEncode(newbase.Arc_MainIndex));
						sdHtm.Replace("[MainDepartment]",HttpUtility.HtmlEncode(newbase.Arc_MainDepartment));
						sdHtm.Replace("[SuperviseDepartment]",HttpUtility.HtmlEncode(newbase.Arc_SuperviseDepartment));
						sdHtm.Replace("[SubRiceiver]",HttpUtility.HtmlEncode(newbase.Arc_SubRiceiver));
						sdHtm.Replace("[PrintingDepartment]",HttpUtility.HtmlEncode(newbase.Arc_PrintingDepartment));
						sdHtm.Replace("[PrintingDate]",newbase.Arc_PrintingDate.Year.ToString()+"年"+newbase.Arc_PrintingDate.Month.ToString()+"月"
							+newbase.Arc_PrintingDate.Day.ToString()+"日");
						sdHtm.Replace("[EndDate]",NumberToChina(newbase.Arc_PrintingDate.Year.ToString())+"年"+NumberToChina(newbase.Arc_PrintingDate.Month.ToString())+"月"
							+NumberToChina(newbase.Arc_PrintingDate.Day.ToString())+"日");
						StringBuilder common=new StringBuilder(sdHtm.ToString());
						StringBuilder preinf=new StringBuilder(sdHtm.ToString());
						common.Replace("[head]",ReadModel("Common"));
						preinf.Replace("[head]",ReadModel("Preview"));


						// The record's existing HTML path is reused, so the rebuilt pages
						// overwrite the same two files instead of creating new ones.
						string DelFile=newbase.Arc_HtmlPath;
						IThn.WebModules.Archives.Business.Archives basenew=new IThn.WebModules.Archives.Business.Archives(baseinfoID);
						//dynamic
						basenew.Arc_Html=common.ToString();
						basenew.Arc_HtmlPath=DelFile;
						basenew.UpdateHtmlArchives();
						//static
						AddStaticWeb(common,DelFile.Substring(0,DelFile.Length-4));
						AddStaticWeb(preinf,DelFile.Substring(0,DelFile.Length-4)+"pre");
						Response.Redirect("DraftArchies.aspx?draft=true");
					}
					else
					{
						Xgcnet.WebModules.JScript.Alert("更新失败！",-1);
					}


				
				}
			}
			else
			{
				Xgcnet.WebModules.JScript.Alert("您没有权限进行此操作！",-1);
			}

		}

		//读取模板
		public static string ReadModel(string FileName)
		{
			string strReturn="";
			// Templates are read from the model folder relative to the current request's page, as
			// "<name>.txt" in GB2312 encoding, and the reader is closed in finally whether or not
			// the read succeeds.
			string uri=System.Web.HttpContext.Current.Server.MapPath("model/");
			StreamReader sr=new StreamReader(uri+FileName+".txt",System.Text.Encoding.GetEncoding("gb2312"));
			try
			{
				strReturn=sr.ReadToEnd();
			}
			catch(Exception E)
			{
				throw E;
			}
			finally
			{
				sr.Close();
			}
			return strReturn;
		}
		
		public static void AddStaticWeb(System.Text.StringBuilder sb,string FileName)
		{
			
			string uri=System.Web.HttpContext.Current.Server.MapPath("HtmlFd/");
			// Writes "<name>.htm" into the HtmlFd folder in GB2312, replacing any existing file
			// because append is false, and closes the writer in finally.
			StreamWriter write=new StreamWriter(uri+FileName+".htm",false,System.Text.Encoding.GetEncoding("gb2312"));
			try
			{
				write.Write(sb.ToString());
			}
			catch(Exception E)
			{
				throw E;
			}
			finally
			{
				write.Close();
			}
		}

		private void initHeardLine_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}

	}
}
