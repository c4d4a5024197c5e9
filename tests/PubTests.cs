/*
 * Tests the publishing pages with a Browser that never logs in. Items are added through the form
 * or with SQL under the category picked by CatgID. They are then followed through the list, edit,
 * delete and public detail pages, and SQL queries confirm the stored category, content, deletion
 * and hit count.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PubTests
{
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    [Fact]
    public void AddThenEditAnItem()
    {
        var b = new Browser();
        var title = Unique("新闻标题");
        b.Get("Pub/PubInfo.aspx?CatgID=2");
        b.Post(new() { ["txtTitle"] = title, ["RtfBox1"] = "中文内容" }, "btnOK");
        Assert.Contains("ShowInfo.aspx?CatgID=2", b.Url.ToString());
        Assert.Contains(title, b.Html);
        // CatgID=2 must store this category text on the item.
        Assert.Equal("工作简报", Browser.Scalar("select pubcatg from pubinfo where pubtitle=$1", title));

        var id = Browser.Scalar("select pubid from pubinfo where pubtitle=$1", title);
        // The edit link carries the pubID and further parameters, and it is HTML-encoded in the
        // page, so it is decoded before the Get.
        var edit = Regex.Match(b.Html, $"href='(PubInfo.aspx\\?pubID={id}&[^']*)'").Groups[1].Value;
        b.Get("Pub/" + System.Net.WebUtility.HtmlDecode(edit));
        Assert.Contains(title, b.Html);
        b.Post(new() { ["txtTitle"] = title + "改", ["RtfBox1"] = "<b>新的内容</b>" }, "btnUpdate");
        Assert.Contains("ShowInfo.aspx?CatgID=2", b.Url.ToString());
        Assert.Equal("<b>新的内容</b>", Browser.Scalar("select pubcontent from pubinfo where pubid=$1", id));
    }

    [Fact]
    public void ListPagesTicksAllAndDeletes()
    {
        // Twelve new items make sure the category spans at least two pages of ten.
        for (int i = 0; i < 12; i++)
            Browser.Scalar("insert into pubinfo (pubcatg,pubtitle,pubcontent) values ('大事记',$1,'x')", Unique("事记"));
        var b = new Browser();
        b.Get("Pub/ShowInfo.aspx?CatgID=3");
        Assert.Contains("大事记", b.Html);
        var firstPage = Regex.Matches(b.Html, "<td>(\\d+)</td><td>\\s*<input").Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(10, firstPage.Count);

        // Follows the > pager link; its postback target is read from the page.
        var pager = Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">&gt;<").Groups[1].Value;
        b.Post(eventTarget: pager);
        var secondPage = Regex.Matches(b.Html, "<td>(\\d+)</td><td>\\s*<input").Select(m => m.Groups[1].Value).ToList();
        Assert.NotEmpty(secondPage);
        // The second page must hold ids that differ from every id on the first page.
        Assert.Empty(secondPage.Intersect(firstPage));

        b.Post(new() { ["CheckBox2"] = "on" }, eventTarget: "CheckBox2");
        // Tick-all must mark every row checkbox on the current page, one for each id found there.
        Assert.Equal(secondPage.Count, Regex.Matches(b.Html, "type=\"checkbox\" name=\"dgContent[^\"]*\" checked").Count);
        b.Post(new() { ["ImgBdel.x"] = "1", ["ImgBdel.y"] = "1" });
        Assert.Contains("删除成功", b.Html);
        foreach (var id in secondPage)
            Assert.Null(Browser.Scalar("select pubid from pubinfo where pubid=$1", int.Parse(id)));
        // A row from the first page must be untouched, so the delete reached only the second page.
        Assert.NotNull(Browser.Scalar("select pubid from pubinfo where pubid=$1", int.Parse(firstPage[0])));
    }

    [Fact]
    public void PublicListAndDetailCountsHits()
    {
        var title = Unique("公告");
        var id = Browser.Scalar("insert into pubinfo (pubcatg,pubtitle,pubcontent) values ('电子公告',$1,'公告内容') returning pubid", title);
        var b = new Browser();
        b.Get("Pub/PubMsg.aspx?CatgID=1");
        Assert.Contains($"PubDetail.aspx?pubID={id}\">{title}<", b.Html);
        b.Get($"Pub/PubDetail.aspx?pubID={id}");
        Assert.Contains("公告内容", b.Html);
        // The first view shows 0 and the second shows 1, so the counter displayed is the value
        // before this visit's increment.
        Assert.Contains("<span id=\"lblClick\">0</span>", b.Html);
        b.Get($"Pub/PubDetail.aspx?pubID={id}");
        Assert.Contains("<span id=\"lblClick\">1</span>", b.Html);
        // An unknown id still renders the page with its counter label.
        Assert.Contains("lblClick", b.Get("Pub/PubDetail.aspx?pubID=-1"));
    }
}
