/*
 * End-to-end tests of the document module: each test logs in with PortalTests.Login, drives pages
 * through Browser.Get and Browser.Post, and checks both the returned HTML and rows read straight
 * from the database with Browser.Scalar. Write is shared by most tests: it posts the Document
 * fields to CreateBaseInfo and returns the new draft's id, looked up by a title that Unique makes
 * distinct. When a test needs a state the pages can't reach quickly, such as a nearly empty last
 * page, it seeds rows with SQL and removes them again by a marker value or id range.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ArchivesTests
{
    /// <summary>
    /// Appends the first six hex digits of a new GUID, so names from different runs don't collide;
    /// Write's lookup by title relies on this.
    /// </summary>
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// The print date and number here are the source of the 二○二六年十二月一日 and [2026]  12号 text
    /// asserted on the generated page.
    /// </summary>
    static Dictionary<string, string> Document(string title) => new()
    {
        ["Title"] = title, ["tbxHeadLine"] = "市政府文件", ["numberNO"] = "12", ["Department"] = "市政府办公室",
        ["Supervise"] = "财政局", ["Main"] = "各区政府", ["Sub"] = "市人大", ["Printing"] = "市政府办公室",
        ["PrintingDate"] = "2026-12-1", ["SecretGrade"] = "秘密", ["Person"] = "管理员",
        ["Content"] = "<p>正文内容</p>", ["AccessoryDesign"] = "无附件", ["DraftPerson"] = "管理员",
    };

    // Writes a draft through CreateBaseInfo and returns its id.
    static int Write(Browser b, string title)
    {
        b.Get("ArchivesMg/CreateBaseInfo.aspx");
        b.Post(Document(title), "Create");
        Assert.EndsWith("DraftArchies.aspx?draft=true", b.Url.ToString());
        Assert.Contains(title, b.Html);
        // arc_draftsign in the where clause limits the match to drafts, and the unique title makes
        // it a single row.
        return (int)Browser.Scalar("select arc_id from archivesbaseinfo where arc_title=$1 and arc_draftsign", title);
    }

    [Fact]
    public void WriteADocumentRendersItsPagesAndEditsIt()
    {
        var b = PortalTests.Login();
        // A name with double quotes checks that the page escapes them as \" inside its
        // depClass(...) script call; the row is deleted again right away.
        var dep = Browser.Scalar("insert into mrdep (depname, branchid) values ('\"引号\"科', 1) returning depid");
        Assert.Contains($"depClass(\"{dep}\",\"\\\"引号\\\"科\"", b.Get("ArchivesMg/CreateBaseInfo.aspx"));
        Browser.Scalar("delete from mrdep where depid=$1", dep);
        var title = Unique("关于开展安全检查的通知");
        var id = Write(b, title);
        var path = (string)Browser.Scalar("select arc_htmlpath from archivesbaseinfo where arc_id=$1", id);
        // The static page is named with _<id>.htm at the end; its preview copy inserts pre before
        // .htm, as the check below fetches.
        Assert.EndsWith($"_{id}.htm", path);
        var page = new Browser().Get("ArchivesMg/HtmlFd/" + path);
        Assert.Contains(title, page);
        Assert.Contains("二○二六年十二月一日", page);
        Assert.Contains("甲文办  [2026]  12号", page);
        Assert.Contains("<p>正文内容</p>", page);
        Assert.Contains(title, new Browser().Get("ArchivesMg/HtmlFd/" + path.Replace(".htm", "pre.htm")));

        b.Get($"ArchivesMg/CreateBaseInfo.aspx?arcID={id}");
        Assert.Contains($"value=\"{title}\"", b.Html);
        // Only Title and Person are posted; reading the same path afterwards shows that Update
        // rewrites the existing static file.
        b.Post(new() { ["Title"] = title + "（修订）", ["Person"] = "管理员" }, "Update");
        Assert.EndsWith("DraftArchies.aspx?draft=true", b.Url.ToString());
        Assert.Contains(title + "（修订）", new Browser().Get("ArchivesMg/HtmlFd/" + path));
    }

    [Fact]
    public void PublishFromDraftListThenFindAndDelete()
    {
        var b = PortalTests.Login();
        var title = Unique("公文草稿");
        var id = Write(b, title);
        // Opening the draft list with arcID publishes that draft by a GET alone, as the
        // arc_draftsign check confirms.
        b.Get($"ArchivesMg/DraftArchies.aspx?draft=true&arcID={id}");
        Assert.Equal(false, Browser.Scalar("select arc_draftsign from archivesbaseinfo where arc_id=$1", id));
        b.Get("ArchivesMg/DraftArchies.aspx?draft=false");
        Assert.Contains(title, b.Html);

        var q = PortalTests.Login();
        q.Get("ArchivesMg/QueryArchies.aspx");
        q.Post(new() { ["CheckBox6"] = "on", ["Title"] = title, ["Checkbox7"] = "on", ["SecretGrade"] = "秘密" }, "Search");
        Assert.Contains($"<td>{id}</td>", q.Html);
        // The search matches title and secret grade together: 秘密 finds the document, 绝密 does not.
        q.Post(new() { ["CheckBox6"] = "on", ["Title"] = title, ["Checkbox7"] = "on", ["SecretGrade"] = "绝密" }, "Search");
        Assert.DoesNotContain($"<td>{id}</td>", q.Html);

        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select arc_id from archivesbaseinfo where arc_id=$1", id));
    }

    [Fact]
    public void ApprovalInboxPublishesAndChecks()
    {
        var b = PortalTests.Login();
        var title = Unique("待批");
        var id = Write(b, title);
        // Two inbox rows for one document; approving it marks only the 公文 row checked (sen_check
        // 1), and the 会议 row stays 0 and is removed by hand.
        Browser.Scalar("insert into sendarchives (empid, arc_id, sen_type) values (1, $1, '公文'), (1, $1, '会议')", id);
        Assert.Contains(title, b.Get("ArchivesMg/CheckArchives.aspx"));
        Assert.DoesNotContain("您有0件公文", b.Get("Right.aspx"));
        b.Get($"ArchivesMg/CheckArchives.aspx?arcID={id}");
        Assert.DoesNotContain(title, b.Html);
        Assert.Equal(false, Browser.Scalar("select arc_draftsign from archivesbaseinfo where arc_id=$1", id));
        Assert.Equal(1, Browser.Scalar("select sen_check from sendarchives where arc_id=$1 and sen_type='公文'", id));
        Assert.Equal(0, Browser.Scalar("select sen_check from sendarchives where arc_id=$1 and sen_type='会议'", id));
        Browser.Scalar("delete from sendarchives where arc_id=$1 and sen_type='会议'", id);
    }

    [Fact]
    public void HtmlEditRewritesTheStaticPage()
    {
        var b = PortalTests.Login();
        var id = Write(b, Unique("HTML公文"));
        var path = (string)Browser.Scalar("select arc_htmlpath from archivesbaseinfo where arc_id=$1", id);
        b.Get($"ArchivesMg/HtmlUpdate.aspx?arcID={id}");
        Assert.Contains("正文内容", b.Html);
        // fileName is posted as other.htm, yet the check below reads the original arc_htmlpath, so
        // the stored file is what gets rewritten.
        b.Post(new() { ["FreeTextBox1"] = "<p>改过的正文</p>", ["fileName"] = "other.htm" }, "Create");
        Assert.Contains("更新成功", b.Html);
        Assert.Equal("<p>改过的正文</p>", Browser.Scalar("select arc_html from archivesbaseinfo where arc_id=$1", id));
        Assert.Contains("改过的正文", new Browser().Get("ArchivesMg/HtmlFd/" + path));
        b.Post(button: "Button1");
        Assert.Contains($"window.open('HtmlFd/{path.Replace(".htm", "pre.htm")}')", b.Html);
    }

    [Fact]
    public void OrgansAddEditDelete()
    {
        var b = PortalTests.Login();
        var organ = Unique("市财政局");
        b.Get("ArchivesMg/MaintenanceDepartment.aspx");
        b.Post(new() { ["txtName"] = organ }, "Button1");
        var id = Browser.Scalar("select dep_id from arcdepartment where dep_name=$1", organ);
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "编辑"));
        // After 编辑 the row's name becomes a text box; its generated name, which contains $, is
        // scraped so the update can post under it.
        var box = Regex.Match(b.Html, $"<input type=\"text\" value=\"{organ}\" name=\"([^\"]+\\$[^\"]+)\"").Groups[1].Value;
        b.Post(new() { [box] = organ + "改" }, eventTarget: b.Target($"<td>{id}</td>", "更新"));
        Assert.Equal(organ + "改", Browser.Scalar("select dep_name from arcdepartment where dep_id=$1", id));
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select dep_id from arcdepartment where dep_id=$1", id));
    }

    [Fact]
    public void PopupsAddWordsAndOrgans()
    {
        var b = PortalTests.Login();
        var word = Unique("人事");
        b.Get("ArchivesMg/MaintenanceCategory.aspx?selected=&id=droplst1&formname=Form1&postBack=false");
        Assert.Contains("SetIndexCategory(&#39;Form1&#39;,&#39;droplst1&#39;", b.Html);
        b.Post(new() { ["content"] = word }, "Create");
        Assert.Contains($"value=\"{word}\"", b.Html);
        Assert.Equal("类别词", Browser.Scalar("select mai_category from datamaintenance where mai_content=$1", word));

        var kind = Unique("任免");
        b.Get("ArchivesMg/AddDepart.aspx?selected=&id=droplst2&formname=Form1&postBack=false");
        b.Post(new() { ["departName"] = kind }, "Button1");
        Assert.Contains("ShowDepart.aspx", b.Url.ToString());
        Assert.Contains($"SetDepart('Form1','droplst2','{kind}',false)", b.Html);

        var organ = Unique("审计局");
        b.Get("ArchivesMg/AddDepart.aspx?selected=&id=Department&formname=Form1&postBack=false");
        b.Post(new() { ["departName"] = organ }, "Button1");
        Assert.Contains($"SetDepart('Form1','Department','{organ}',false)", b.Html);
    }

    [Theory]
    [InlineData("DataMaintenance/FileCategory.aspx?type=file", null, "文件类型")]
    [InlineData("DataMaintenance/ArcMainIndex.aspx", "类属词", "类属词")]
    public void WordListsAddEditDelete(string page, string category, string stored)
    {
        Browser.Scalar("delete from datamaintenance where mai_category=$1 and mai_content='分页'", stored);
        var b = PortalTests.Login();
        b.Get(page);
        // Pages with a category list switch to it first by a postback from the Category control.
        if (category != null) b.Post(new() { ["Category"] = category }, eventTarget: "Category");
        var word = Unique("词");
        b.Post(new() { ["Content"] = word }, "Create");
        var id = Browser.Scalar("select mai_id from datamaintenance where mai_content=$1 and mai_category=$2", word, stored);
        Assert.NotNull(id);
        // The grid is moved to its last page before the new row's links are looked up there.
        b.Post(eventTarget: "btnLast");
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "编辑"));
        var box = Regex.Match(b.Html, $"<input type=\"text\" value=\"{word}\" name=\"([^\"]+\\$[^\"]+)\"").Groups[1].Value;
        b.Post(new() { [box] = word + "改" }, eventTarget: b.Target($"<td>{id}</td>", "更新"));
        Assert.Equal(word + "改", Browser.Scalar("select mai_content from datamaintenance where mai_id=$1", id));
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select mai_id from datamaintenance where mai_id=$1", id));

        // Rows named 分页 are added in the number ToOneOnTheLastPage gives for the current count;
        // after the newest is deleted from the last page, the shown page must equal the page
        // count.
        var extra = Browser.ToOneOnTheLastPage(Browser.Scalar("select count(*) from datamaintenance where mai_category=$1", stored));
        Browser.Scalar("insert into datamaintenance (mai_category, mai_content) select $1, '分页' from generate_series(1, $2)", stored, extra);
        var last = Browser.Scalar("select max(mai_id) from datamaintenance where mai_category=$1 and mai_content='分页'", stored);
        b.Get(page);
        if (category != null) b.Post(new() { ["Category"] = category }, eventTarget: "Category");
        b.Post(eventTarget: "btnLast");
        b.Post(new() { ["txtGoPage"] = "末" }, "btnGo");
        b.Post(eventTarget: b.Target($"<td>{last}</td>", "删除"));
        var (shown, pages) = Browser.Pages(b.Html);
        Assert.Equal(pages, shown);
        Browser.Scalar("delete from datamaintenance where mai_category=$1 and mai_content='分页'", stored);
    }

    [Fact]
    public void PageStaysInRangeAfterDeletingTheLastRowOrANewSearch()
    {
        // Seeded documents use ids below -1000, so a range delete clears them at the start and
        // end.
        Browser.Scalar("delete from archivesbaseinfo where arc_id<-1000");
        var b = PortalTests.Login();
        var title = Unique("分页公文");
        var extra = Browser.ToOneOnTheLastPage(Browser.Scalar("select count(*) from archivesbaseinfo where arc_draftsign"));
        // Ids run from -1001 to -1000-extra; the row deleted below is -1000-extra, the lowest
        // seeded id.
        Browser.Scalar("insert into archivesbaseinfo (arc_id, arc_title, arc_secretdate, arc_printingdate, arc_draftsign) select -1000 - i, $1, now(), now(), true from generate_series(1, $2) i", title, extra);
        b.Get("ArchivesMg/DraftArchies.aspx?draft=true");
        b.Post(eventTarget: "btnLast");
        b.Post(eventTarget: b.Target($"<td>{-1000 - extra}</td>", "删除"));
        Assert.Null(Browser.Scalar("select arc_id from archivesbaseinfo where arc_id=$1", -1000 - extra));
        var (page, pages) = Browser.Pages(b.Html);
        Assert.Equal(pages, page);

        // Eleven published rows titled title+1 to title+11 (ids -2001 to -2011); after paging to
        // the second page, a narrower search for title+11 must still show -2011.
        Browser.Scalar("insert into archivesbaseinfo (arc_id, arc_title, arc_secretgrade, arc_draftsign) select -2000 - i, $1 || i, '秘密', false from generate_series(1, 11) i", title);
        var q = PortalTests.Login();
        q.Get("ArchivesMg/QueryArchies.aspx");
        q.Post(new() { ["CheckBox6"] = "on", ["Title"] = title }, "Search");
        q.Post(eventTarget: "btnNext");
        q.Post(new() { ["txtGoPage"] = "二" }, "btnGo");
        q.Post(new() { ["CheckBox6"] = "on", ["Title"] = title + "11" }, "Search");
        Assert.Contains("<td>-2011</td>", q.Html);
        Browser.Scalar("delete from archivesbaseinfo where arc_id<-1000");
    }

    [Fact]
    public void LowLevelUserIsRefused()
    {
        var login = Unique("clerk");
        // A new employee holding only the 撰写公文 and 正式公文 rights is refused document creation with
        // an alert and history.go(-1), and is refused entry to the organ page.
        var emp = Browser.Scalar("insert into mrbaseinf (loginid, empname, password, depid, roleid) values ($1, '办事员', 'pw', 1, 1) returning empid", login);
        Browser.Scalar("insert into funcright (funcid, empid, rightcode) select funcid, $1, 1 from func where funcname in ('撰写公文','正式公文')", emp);
        var b = PortalTests.Login(login, "pw");
        b.Get("ArchivesMg/CreateBaseInfo.aspx");
        b.Post(Document(Unique("越权")), "Create");
        Assert.Contains("alert('您没有权限进行此操作！');history.go(-1)", b.Html);
        Assert.Contains("您没有权限进入此模块", b.Get("ArchivesMg/MaintenanceDepartment.aspx"));
        // With 机关维护 granted the organ page opens, but adding an organ is still refused and no row
        // is written.
        Browser.Scalar("insert into funcright (funcid, empid, rightcode) select funcid, $1, 1 from func where funcname='机关维护'", emp);
        var organ = Unique("越权机关");
        b.Get("ArchivesMg/MaintenanceDepartment.aspx");
        b.Post(new() { ["txtName"] = organ }, "Button1");
        Assert.Contains("alert('您没有权限进行此操作！');history.go(-1)", b.Html);
        Assert.Null(Browser.Scalar("select dep_id from arcdepartment where dep_name=$1", organ));
    }
}
