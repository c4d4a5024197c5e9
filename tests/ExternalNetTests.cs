/*
 * Checks the public portal pages against rows written straight into the database with
 * Browser.Scalar. Each test seeds its own data with a random suffix on names, so repeated runs
 * against one database do not collide. It then reads pages anonymously with a new Browser, or
 * after logging in from a page header. Assertions look for the seeded text, for links carrying the
 * returned ids, or for the text's absence.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ExternalNetTests
{
    /// <summary>
    /// Appends the first six hex digits of a new GUID to keep names distinct across runs.
    /// </summary>
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// Seeds one item in the given category and returns its id; the int cast needs out_id to come
    /// back as a 32-bit integer.
    /// </summary>
    static int Item(string category, string title, string content = "正文") =>
        (int)Browser.Scalar("insert into outernetinfo (out_category, out_title, out_content, out_netaddress, out_origin) values ($1, $2, $3, '', '本站') returning out_id",
            category, title, content);

    [Fact]
    public void CategoryListPagesAndOpensOneItem()
    {
        // Eleven items overflow the first page: the last one inserted shows there, the first one
        // only after moving to the next page.
        var titles = Enumerable.Range(0, 11).Select(i => Unique("知识")).ToList();
        var ids = titles.Select(t => Item("信息知识", t)).ToList();
        var b = new Browser();
        b.Get("ExternalNet/DetailCategory.aspx?categ=InfoKnow");
        Assert.Contains("信息知识", b.Html);
        Assert.Contains(titles[10], b.Html);
        Assert.DoesNotContain(titles[0], b.Html);
        b.Post(eventTarget: "btnNext");
        Assert.Contains(titles[0], b.Html);
        // A non-numeric page number is posted with the go button; the test expects the list still
        // to show the first item inserted.
        b.Post(new() { ["txtGoPage"] = "一" }, "btnGo");
        Assert.Contains(titles[0], b.Html);

        b.Get($"ExternalNet/ModulInfo.aspx?id={ids[0]}");
        Assert.Contains(titles[0], b.Html);
        Assert.Contains("<td>正文</td>", b.Html);
    }

    [Fact]
    public void PartyPagesShowHeadlineListsAndDetails()
    {
        var title = Unique("学习心得");
        // The content carries markup, which the details page is expected to output unencoded.
        var id = Item("心得体会", title, "<b>体会</b>");
        var b = new Browser();
        b.Get("ExternalNet/PartyDefault.aspx");
        Assert.Contains("../OuterNet/InfoImg/welcome.gif", b.Html);
        Assert.Contains($"PartyDetails.aspx?id={id}", b.Html);
        Assert.Contains(title, b.Get("ExternalNet/PartyCategory.aspx?categ=Ideas"));
        Assert.Contains("<b>体会</b>", b.Get($"ExternalNet/PartyDetails.aspx?id={id}"));
        Assert.Contains("本单位设办公室等部门", b.Get("ExternalNet/FirmCategory.aspx?SubCateg=SetDepart"));
        Assert.Contains("对外合作", b.Get("ExternalNet/FirmCategory.aspx?SubCateg=UnionOut"));
    }

    [Fact]
    public void LawsListedByCategoryAndShown()
    {
        var name = Unique("软件产品管理办法");
        var id = Browser.Scalar("insert into lawconsultation (law_name, law_title, law_pubdepartment, law_pubdate, law_content, law_category) " +
            "values ($1, '', '信息产业部', '2005-3-1', '第一条', '软件业法规') returning law_id", name);
        var b = new Browser();
        Assert.Contains($"DetailPL.aspx?id={id}", b.Get("ExternalNet/PolicyLaw.aspx"));
        b.Get($"ExternalNet/DetailPL.aspx?id={id}");
        Assert.Contains(name, b.Html);
        Assert.Contains("第一条", b.Html);
    }

    [Fact]
    public void SearchFromTheHeaderInOneOrAllCategories()
    {
        var title = Unique("无线电频率");
        Item("无线电管理", title);
        var b = new Browser();
        b.Get("Index.aspx");
        // The first search is posted from the home page header, whose controls are prefixed
        // ExterHeader1; the result page's own header then uses the Header1 prefix.
        b.Post(new() { ["ExterHeader1$keys"] = title, ["ExterHeader1$category"] = "所有栏目" }, "ExterHeader1$Button1");
        Assert.Contains("ExternalNet/Search.aspx", b.Url.ToString());
        Assert.Contains(title, b.Html);
        b.Post(new() { ["Header1$keys"] = title, ["Header1$category"] = "无线电管理" }, "Header1$Button1");
        Assert.Contains(title, b.Html);
        b.Post(new() { ["Header1$keys"] = title, ["Header1$category"] = "综合新闻" }, "Header1$Button1");
        // Checked as an element's text, because the keyword still appears in the search box's
        // value.
        Assert.DoesNotContain($">{title}<", b.Html);
        // A category holding an ampersand must come back HTML-encoded.
        Assert.Contains("a&amp;b", b.Get("ExternalNet/Search.aspx?category=a%26b&key=x"));
    }

    [Fact]
    public void ServiceHallShowsGuidesAndDownloads()
    {
        var guide = Unique("办证流程");
        Item("办事指南", guide);
        var file = Unique("申请表");
        Browser.Scalar("insert into download (dow_name, dow_category, dow_filename) values ($1, '外网', 'form.doc')", file);
        var html = new Browser().Get("ExternalNet/Service.aspx");
        Assert.Contains(guide, html);
        Assert.Contains(file, html);
        // Removes the seeded download row once the page has been checked.
        Browser.Scalar("delete from download where dow_name=$1", file);
    }

    [Fact]
    public void FeedbackIsSaved()
    {
        var title = Unique("建议");
        var b = new Browser();
        b.Get("ExternalNet/Feedback.aspx");
        b.Post(new() { ["Title"] = title, ["Content"] = "网站很好", ["Name"] = "王先生", ["Phone"] = "010-1234", ["Email"] = "w@example.com" }, "Appeal");
        Assert.Contains("alert('反馈成功！');location.href='../Index.aspx'", b.Html);
        Assert.Equal("王先生", Browser.Scalar("select fee_name from sugstfeedback where fee_title=$1", title));
    }

    [Fact]
    public void LoginFromThePortalHeaderAndHomeLinks()
    {
        var b = new Browser();
        b.Get("ExternalNet/Service.aspx");
        // The Browser's session cookie carries this login on to Right.aspx.
        b.Post(new() { ["Header1$username"] = "admin", ["Header1$password"] = "admin" }, "Header1$btnlogin");
        Assert.Contains("/oa/Default.aspx", b.Html);
        Assert.Contains("管理员", b.Get("Right.aspx"));

        var home = new Browser().Get("Index.aspx");
        // Every numbered HyperLink on the home page is fetched by a fresh anonymous Browser; Send
        // throws on a non-success status, which fails the test. Each href is HTML-decoded and
        // resolved against Site.
        foreach (Match link in Regex.Matches(home, "id=\"HyperLink\\d\" href=\"([^\"]+)\""))
            new Browser().Get(System.Net.WebUtility.HtmlDecode(link.Groups[1].Value));
    }
}
