/*
 * Tests the personnel pages: departments, employees and their tabs, function rights and stopped
 * accounts. Each test builds fixtures with Browser.Scalar, works the pages as the admin or as a
 * restricted account from PortalTests.Login, and checks the tables afterwards. ButtonIn finds the
 * image button in a grid row by text within that row, and the delete steps post it as a click
 * through Browser.Image.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MRTests
{
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    [Fact]
    public void DepartmentsAddListDelete()
    {
        var b = PortalTests.Login();
        var name = Unique("人事部");
        b.Get("MR/DepNew.aspx");
        // cmdSaveCon saves and stays on the entry page; cmdSaveExi saves and returns to the
        // department list.
        b.Post(Browser.Image("cmdSaveCon", new() { ["txtName"] = name, ["txtManager"] = "张三" }));
        Assert.Contains("MR/DepNew.aspx", b.Url.ToString());
        Assert.Equal("张三", Browser.Scalar("select manager from mrdep where depname=$1", name));
        var name2 = Unique("财务部");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtName"] = name2 }));
        Assert.EndsWith("MR/DepInf.aspx", b.Url.ToString());

        var used = Browser.Scalar("select depid from mrdep where depname=$1", name);
        // An employee in this department is expected to block its deletion; the second department
        // has none.
        Browser.Scalar("insert into mrbaseinf (loginid, empname, depid) values ($1, '部门员工', $2)", Unique("u"), used);
        var free = Browser.Scalar("select depid from mrdep where depname=$1", name2);
        Assert.Contains(name2, b.Get("MR/DepInf.aspx?x=" + free));
        // Clicks the delete button in the row whose id cell matches.
        b.Post(Browser.Image(ButtonIn(b.Html, $"<td>{used}</td>")));
        Assert.Contains("存在于此部门相关联的信息，不能删除！", b.Html);
        b.Get("MR/DepInf.aspx");
        b.Post(Browser.Image(ButtonIn(b.Html, $"<td>{free}</td>")));
        Assert.Contains("删除部门操作成功！", b.Html);
        Assert.Null(Browser.Scalar("select depid from mrdep where depid=$1", free));

        // the only department on the last page: the list steps back a page
        Browser.Scalar("delete from mrdep where depid<-1000");
        // extra brings the total to one past a multiple of ten; adding ten when it is below 11
        // keeps that and inserts at least eleven fixtures. Example: 23 departments give 8, raised
        // to 18, total 41, so five pages with one row on the fifth.
        var extra = Browser.ToOneOnTheLastPage(Browser.Scalar("select count(*) from mrdep"));
        if (extra < 11) extra += 10;
        var own = Browser.Scalar("insert into branch (branchname) values ($1) returning branchid", Unique("分页机构"));
        // Fixtures get ids -1001 down to -1000 - extra under a new branch; the test expects the
        // lowest one to be the single row on the last page.
        Browser.Scalar("insert into mrdep (depid, branchid, depname) select -1000 - i, $2, '分页部门' from generate_series(1, $1) i", extra, own);
        b.Get("MR/DepInf.aspx");
        string next;
        // Follows the > pager link until it no longer appears, which leaves the browser on the
        // last page.
        while ((next = Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\"[^>]*>&gt;<").Groups[1].Value) != "")
            b.Post(eventTarget: next);
        b.Post(Browser.Image(ButtonIn(b.Html, $"<td>{-1000 - extra}</td>")));
        // After the deletion the list must step back to the previous page, where the next fixture,
        // -999 - extra, is shown.
        Assert.Contains($"<td>{-999 - extra}</td>", b.Html);
        // Removes the paging fixtures again.
        Browser.Scalar("delete from mrdep where depid<-1000");
    }

    // The name of the first image button after the marker.
    static string ButtonIn(string html, string after) =>
        Regex.Match(html[html.IndexOf(after)..], "<input type=\"image\" name=\"([^\"]+)\"").Groups[1].Value;

    [Fact]
    public void NewEmployeeThenEditWithCascadeAndPhoto()
    {
        var bid = Browser.Scalar("insert into branch (branchname) values ($1) returning branchid", Unique("分公司"));
        var did = Browser.Scalar("insert into mrdep (branchid, depname) values ($1, '销售部') returning depid", bid);
        var login = Unique("li");
        var b = PortalTests.Login();
        b.Get("MR/EmpBase.aspx");
        // Posting the branch list as the event target reloads the department list for that branch.
        b.Post(new() { ["dropBranch"] = bid.ToString() }, eventTarget: "dropBranch");
        Assert.Contains($"value=\"{did}\">销售部", b.Html);
        b.Post(Browser.Image("cmdSaveCon", new() { ["txtLoginid"] = login, ["txtName"] = "李四", ["EmpSex"] = "男", ["dropPosition"] = "程序员" }));
        // The generated initial password is read from the success alert.
        var password = Regex.Match(b.Html, "新建人员操作成功！初始密码：(\\w+)'").Groups[1].Value;
        // The row must match the login, that password, the chosen department, a true sex flag for
        // the selected value and the position.
        var id = Browser.Scalar("select empid from mrbaseinf where loginid=$1 and password=$2 and depid=$3 and sex and position='程序员'", login, password, did);
        Assert.NotNull(id);
        Assert.NotEqual(login, password);
        // The new account must be able to log in with the generated password.
        Assert.Contains("李四", PortalTests.Login(login, password).Get("Right.aspx"));

        b.Get($"MR/EmpBase.aspx?EmpID={id}");
        Assert.Contains("logo2.jpg", b.Html);
        b.Post(Browser.Image("cmdSaveCon", new() { ["txtName"] = "李四改", ["txtMobile"] = "13900000000" }));
        Assert.Contains("修改人员操作成功！", b.Html);
        Assert.Equal("李四改", Browser.Scalar("select empname from mrbaseinf where empid=$1", id));
        // Editing other fields must leave the password unchanged.
        Assert.Equal(password, Browser.Scalar("select password from mrbaseinf where empid=$1", id));

        b.Post(eventTarget: "cmdAddPic");
        Assert.Contains("EmpPic.aspx?PARAM_EMPID=" + id, b.Url.ToString());
        // A few bytes beginning with the JPEG marker are uploaded; the stored photo must equal
        // them byte for byte.
        b.PostFile("Photo", "me.jpg", new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 });
        Assert.Contains($"EmpPicDown.aspx?empID={id}", b.Html);
        Assert.Equal(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 }, (byte[])Browser.Scalar("select photocont from mrbaseinf where empid=$1", id));
    }

    [Fact]
    public void EmployeeTabsSaveAndMove()
    {
        var id = Browser.Scalar("insert into mrbaseinf (loginid, empname, depid) values ($1, '王五', 1) returning empid", Unique("w"));
        var b = PortalTests.Login();
        b.Get($"MR/EmpBase.aspx?EmpID={id}");
        // Each tab button must land on its own page for the same employee, passed as PARAM_EMPID.
        b.Post(Browser.Image("cmdMR31"));
        Assert.EndsWith($"EmpPers.aspx?PARAM_EMPID={id}", b.Url.ToString());
        b.Post(Browser.Image("cmdSaveCon", new() { ["txtCity"] = "北京", ["txtBirthDay"] = "1980-5-1" }));
        Assert.Equal("北京", Browser.Scalar("select city from mrbaseinf where empid=$1", id));
        Assert.Equal(new DateTime(1980, 5, 1), Browser.Scalar("select birthday from mrbaseinf where empid=$1", id));

        b.Post(Browser.Image("cmdMr33"));
        Assert.EndsWith($"EmpEdu.aspx?PARAM_EMPID={id}", b.Url.ToString());
        b.Post(Browser.Image("cmdSaveCon", new() { ["txtSchool1"] = "北京大学", ["dropEduCat1"] = "本科", ["txtGerTime1"] = "2002-7-1" }));
        Assert.Equal("北京大学", Browser.Scalar("select school1 from mrbaseinf where empid=$1 and educat1='本科'", id));

        b.Post(Browser.Image("cmdMr34"));
        Assert.EndsWith($"EmpVisaInf.aspx?PARAM_EMPID={id}", b.Url.ToString());
        b.Get($"MR/EmpVita.aspx?empid={id}");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtFDate"] = "2002-8-1", ["txtTDate"] = "2005-6-30", ["txtCompany"] = "华星公司", ["txtPosition"] = "工程师" }));
        Assert.Contains("华星公司", b.Html);
        // Moves the new work-history row to a new id and reads that id back; the next steps open,
        // edit and delete the row under it.
        var visa = Browser.Scalar("update mrvisa set visaid=visaid+40000 where empid=$1 returning visaid", id);
        b.Get($"MR/EmpVita.aspx?visaID={visa}");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtCompany"] = "华星集团" }));
        Assert.Equal("华星集团", Browser.Scalar("select company from mrvisa where visaid=$1", visa));
        b.Get($"MR/EmpVisaInf.aspx?PARAM_EMPID={id}");
        // Deletes the row through the image button that follows its company text on the list.
        b.Post(Browser.Image(ButtonIn(b.Html, "华星集团")));
        Assert.Null(Browser.Scalar("select visaid from mrvisa where visaid=$1", visa));

        b.Post(Browser.Image("cmdMr36"));
        Assert.Contains($"EmpContInf.aspx?PARAM_EMPID={id}", b.Url.ToString());
        b.Get($"MR/EmpCont.aspx?empid={id}");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtFDate"] = "2006-1-1", ["txtTDate"] = "2008-12-31", ["txtAnnSala"] = "60000", ["dropCate"] = "固定期限" }));
        // The page must link to the saved contract by ConID.
        Assert.Contains("EmpCont.aspx?ConID=", b.Html);
        var con = Browser.Scalar("select conid from mrcontact where empid=$1 and annsala='60000'", id);
        b.Get($"MR/EmpCont.aspx?ConID={con}");
        b.Post(Browser.Image("cmdSaveExi", new() { ["dropStatus"] = "终止" }));
        Assert.Equal("终止", Browser.Scalar("select status from mrcontact where conid=$1", con));
    }

    [Fact]
    public void ClerkWithoutEditRightStaysOnTheTab()
    {
        var login = Unique("clerk");
        var emp = Browser.Scalar("insert into mrbaseinf (loginid, empname, password, depid, roleid) values ($1, '办事员', 'pw', 1, 1) returning empid", login);
        // Gives the new clerk right code 2 on personnel management; the tab must still load, but
        // the save must be refused.
        Browser.Scalar("insert into funcright (funcid, empid, rightcode) select funcid, $1, 2 from func where funcname='人员管理'", emp);
        var b = PortalTests.Login(login, "pw");
        b.Get($"MR/EmpEdu.aspx?PARAM_EMPID={emp}");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtSchool1"] = "夜校" }));
        Assert.Contains("您没有权限进行此操作！", b.Html);
        // The refusal keeps the browser on the education tab.
        Assert.Contains("EmpEdu.aspx", b.Url.ToString());
    }

    [Fact]
    public void StoppedAccountIsRevived()
    {
        var login = Unique("stop");
        // stopflag 1 marks the account as stopped, so it is listed on EmpDel.aspx.
        var id = Browser.Scalar("insert into mrbaseinf (loginid, empname, depid, stopflag) values ($1, '停用者', 1, 1) returning empid", login);
        var b = PortalTests.Login();
        b.Get("MR/EmpDel.aspx");
        Assert.Contains(login, b.Html);
        // Clicks the revive link in the row whose id cell matches.
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "复活"));
        Assert.Contains("复活用户帐号操作成功！", b.Html);
        Assert.Equal(0, Browser.Scalar("select stopflag from mrbaseinf where empid=$1", id));
        // The count label must equal the number of accounts still stopped after the revival.
        Assert.Contains($"<span id=\"lblEmpNum\">{Browser.Scalar("select count(*) from mrbaseinf where stopflag<>0")}</span>", b.Html);
        // The revived employee must appear again in the employee list.
        Assert.Contains($"EmpBase.aspx?EmpID={id}", b.Get("MR/EmpInf.aspx"));
    }
}
