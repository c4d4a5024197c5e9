/*
 * Covers catalog registration, password change, module rights, the login log, the address book and
 * a captcha test page. Most tests log in through PortalTests.Login and seed by SQL any rows a page
 * depends on. They check the page HTML and, where a row changes, the database.
 */
using System.Text.RegularExpressions;
using Xunit;

// Shares the login log with PortalTests, so the two never run side by side.
[Collection("login log")]
public class SysSecurityTests
{
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    [Fact]
    public void CatalogEntryAddedListedAndInTheTabStrip()
    {
        var name = Unique("新页签");
        var b = PortalTests.Login();
        b.Get("sysSecurity/AddCatalog.aspx");
        // A non-numeric tabid must be rejected with the message that both catalog codes must be
        // digits. Numeric codes then save, redirect to RegCatalog, and make the entry appear in
        // top.aspx for tab 90.
        b.Post(Browser.Image("cmdSaveCon", new() { ["tabid"] = "九十", ["indexid"] = "1", ["name"] = name }));
        Assert.Contains("目录一级代码或目录二级代码必须为数字", b.Html);
        b.Post(Browser.Image("cmdSaveExi", new() { ["tabid"] = "90", ["indexid"] = "7", ["name"] = name, ["url"] = "desktop.aspx" }));
        Assert.EndsWith("sysSecurity/RegCatalog.aspx", b.Url.ToString());
        Assert.Contains(name, b.Html);
        Assert.Contains(name, b.Get("top.aspx?id=90"));
    }

    [Fact]
    public void PasswordChangedOnlyWithTheRightOldOne()
    {
        var login = Unique("pw");
        // Creates a user with password old and grants that user the change-password function, so
        // the page is reachable under that login.
        Browser.Scalar("insert into mrbaseinf (loginid, empname, password, depid, roleid) values ($1, '改密码者', 'old', 1, 1)", login);
        Browser.Scalar("insert into funcright (funcid, empid, rightcode) select f.funcid, e.empid, 1 from func f, mrbaseinf e where f.funcname='修改密码' and e.loginid=$1", login);
        var b = PortalTests.Login(login, "old");
        b.Get("sysSecurity/ChangePassword.aspx");
        b.Post(new() { ["old_password"] = "wrong", ["new_password"] = "new", ["repeat_password"] = "new" }, "btnOK");
        Assert.Contains("旧密码不正确！", b.Html);
        b.Post(new() { ["old_password"] = "old", ["new_password"] = "new", ["repeat_password"] = "new" }, "btnOK");
        Assert.EndsWith("desktop.aspx", b.Url.ToString());
        // After the change, the old password must fail and the new one must reach the Default.aspx
        // redirect.
        Assert.Contains("密码错误", PortalTests.Login(login, "old").Html);
        Assert.Contains("/oa/Default.aspx", PortalTests.Login(login, "new").Html);
    }

    [Fact]
    public void ModulesAddedRightsSetAndDeleted()
    {
        var name = Unique("新模块");
        var b = PortalTests.Login();
        b.Get("sysSecurity/Moduleadmin.aspx");
        b.Post(new() { ["FuncName"] = name, ["FuncDescription"] = "说明" }, eventTarget: "AddFuncBtn");
        Assert.Contains("添加成功", b.Html);
        var id = Browser.Scalar("select funcid from func where funcname=$1", name);
        b.Post(eventTarget: b.Target(name, "编辑"));
        Assert.Contains($"FuncRightSet.aspx?funcid={id}", b.Url.ToString());
        // Posting empid 1 with rightcode 3 stores right 3. A non-numeric code makes the post throw
        // and must leave the stored 3 unchanged.
        b.Post(new() { ["empid"] = "1", ["rightcode"] = "3" });
        Assert.Equal(3, Browser.Scalar("select rightcode from funcright where funcid=$1 and empid=1", id));
        Assert.Throws<Exception>(() => b.Post(new() { ["empid"] = "1", ["rightcode"] = "四" }));
        Assert.Equal(3, Browser.Scalar("select rightcode from funcright where funcid=$1 and empid=1", id));

        b.Get("sysSecurity/Moduleadmin.aspx");
        // The delete button is taken as the first image input after the module's name, found by
        // slicing the HTML at that name. Posting its .x and .y values clicks it.
        var button = Regex.Match(b.Html[b.Html.IndexOf(name)..], "<input type=\"image\" name=\"([^\"]+)\"").Groups[1].Value;
        b.Post(new() { [button + ".x"] = "1", [button + ".y"] = "1" });
        Assert.Contains("删除成功", b.Html);
        Assert.Null(Browser.Scalar("select funcid from func where funcid=$1", id));
    }

    [Fact]
    public void LoginLogNumberedAndDeleted()
    {
        var user = Unique("nobody");
        // A login with an unknown user is expected to add a log row. The log view numbers its rows
        // from 1.
        PortalTests.Login(user, "x");
        var b = PortalTests.Login();
        b.Get("sysSecurity/UserLog.aspx");
        Assert.Contains("<td>1</td>", b.Html);
        Assert.Contains(user, b.Html);
        b.Post(new() { ["CheckBox2"] = "on" }, eventTarget: "CheckBox2");
        b.Post(Browser.Image("ImgBdel"));
        Assert.Contains("删除成功", b.Html);
        Assert.Null(Browser.Scalar("select logid from logininfo where username=$1", user));
    }

    [Fact]
    public void AddressBookBranchDepartmentEmployees()
    {
        var branch = Unique("分所");
        var bid = Browser.Scalar("insert into branch (branchname) values ($1) returning branchid", branch);
        var did = Browser.Scalar("insert into mrdep (branchid, depname) values ($1, '通讯部') returning depid", bid);
        var emp = Unique("张");
        Browser.Scalar("insert into mrbaseinf (loginid, empname, depid, officetel) values ($1, $1, $2, '8888')", emp, did);
        var b = PortalTests.Login();
        var big = Browser.Scalar("insert into branch (branchname) values ($1) returning branchid", Unique("大分所"));
        // Eleven departments under one branch force a second page in the department grid. The
        // regex picks the &gt; link's postback target to move there, and switching to the small
        // branch must still show its only department.
        Browser.Scalar("insert into mrdep (branchid, depname) select $1, '科室' from generate_series(1, 11)", big);
        b.Get("Helper/Addresslist.aspx");
        Assert.Contains("总部", b.Html);
        b.Post(new() { ["Branchs"] = big.ToString() }, eventTarget: "Branchs");
        b.Post(eventTarget: Regex.Match(b.Html, "__doPostBack\\(&#39;(Departmentsdg[^&]+)&#39;,&#39;&#39;\\)\">&gt;<").Groups[1].Value);
        b.Post(new() { ["Branchs"] = bid.ToString() }, eventTarget: "Branchs");
        Assert.Contains("<td>通讯部</td>", b.Html);
        b.Post(new() { ["Departments"] = did.ToString() }, eventTarget: "Departments");
        Assert.Contains($"<td>{emp}</td><td>8888</td>", b.Html);
    }

    [Fact]
    public void CaptchaTestPage()
    {
        var b = new Browser();
        b.Get("test.aspx");
        // Accepts the valdate attribute in either order relative to its value. Whichever group
        // matched supplies the number.
        var code = Regex.Match(b.Html, "name=\"valdate\"[^>]*value=\"(\\d+)\"|value=\"(\\d+)\"[^>]*name=\"valdate\"");
        var number = code.Groups[1].Success ? code.Groups[1].Value : code.Groups[2].Value;
        b.Post(new() { ["TextBox2"] = number + "9" }, "Button1");
        Assert.Contains("<span id=\"Label1\">NO</span>", b.Html);
        // Keeps a copy of the page from before the correct answer. Replaying that copy afterwards
        // with the same number must give NO, so a code is accepted only once.
        var expired = new Browser { Html = b.Html, Url = b.Url };
        b.Post(new() { ["TextBox2"] = number }, "Button1");
        Assert.Contains("<span id=\"Label1\">OK</span>", b.Html);
        expired.Post(new() { ["TextBox2"] = number }, "Button1");
        Assert.Contains("<span id=\"Label1\">NO</span>", expired.Html);
    }
}
