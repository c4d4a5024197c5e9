/*
 * Covers the external-site content pages: news items, headlines with pictures, portal feedback,
 * and the paging of their lists. Items are created through the forms or inserted with SQL, found
 * again by unique titles or by negative ids, and removed through each list's delete link. b.Target
 * locates that link's postback target from a row cell and the link text. The class shares the
 * login log collection with PortalTests so the two never run at the same time while PortalTests
 * moves headlines out of their category.
 */
using System.Text.RegularExpressions;
using Xunit;

// With PortalTests: the portal test hides the headlines for a moment.
[Collection("login log")]
public class OuterNetTests
{
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    [Fact]
    public void ItemCreatedListedEditedPreviewedDeleted()
    {
        var title = Unique("信息化会议召开");
        var b = PortalTests.Login();
        b.Get("OuterNet/OuterInfo.aspx");
        // Picking the top category reloads the subcategory list before the create post.
        b.Post(new() { ["bigCategory"] = "首页" }, eventTarget: "bigCategory");
        b.Post(new() { ["subCategory"] = "信息化推进", ["Title"] = title, ["Content"] = "<p>会议内容</p>" }, "Create");
        // The origin column is filled in by the page, not by the test, and must hold the fixed
        // unit name.
        var id = Browser.Scalar("select out_id from outernetinfo where out_title=$1 and out_category='信息化推进' and out_origin='示例单位'", title);
        Assert.NotNull(id);

        b.Get("OuterNet/QueryInfo.aspx");
        b.Post(new() { ["subCategory"] = "信息化推进" }, eventTarget: "subCategory");
        Assert.Contains($"OuterInfo.aspx?outID={id}", b.Html);
        Assert.Contains($"DetailInfo.aspx?id={id}", b.Html);

        b.Get($"OuterNet/OuterInfo.aspx?outID={id}");
        // Only the title is posted, so the stored content must survive the update unchanged.
        b.Post(new() { ["Title"] = title + "（更正）" }, "Update");
        Assert.Contains("alert('更新成功！');location.href='QueryInfo.aspx'", b.Html);
        Assert.Contains("<p>会议内容</p>", b.Get($"OuterNet/DetailInfo.aspx?id={id}"));
        Assert.Contains(title + "（更正）", b.Html);

        b.Get("OuterNet/QueryInfo.aspx");
        b.Post(new() { ["subCategory"] = "信息化推进" }, eventTarget: "subCategory");
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select out_id from outernetinfo where out_id=$1", id));
    }

    [Fact]
    public void HeadlineWithPictureShowsOnThePortal()
    {
        var title = Unique("头条新闻");
        var b = PortalTests.Login();
        b.Get("OuterNet/HeadLine.aspx");
        // Uploads a small picture together with the headline fields.
        b.PostFile("UpImage", "新闻.gif", Convert.FromBase64String("R0lGODlhAQABAIAAAP///wAAACH5BAEAAAAALAAAAAABAAEAAAICRAEAOw=="), new() { ["subcateg"] = "最新报道", ["Title"] = title, ["Content"] = "头条的内容" }, "Create");
        Assert.Contains("alert('添加成功！');location.href='QueryInfo.aspx'", b.Html);
        var pic = (string)Browser.Scalar("select h.hea_picpath from headline h join outernetinfo o on o.out_id=h.out_id where o.out_title=$1", title);
        // The saved file name is made of digits only, at least fifteen of them, followed by .gif.
        Assert.Matches("^\\d{14}\\d+\\.gif$", pic);
        var home = new Browser().Get("Index.aspx");
        Assert.Contains($"OuterNet/InfoImg/{pic}", home);
        Assert.Contains("头条的内容", home);
        b.Get("OuterNet/HeadLine.aspx");
        // A .bmp upload is refused with the image-format message.
        b.PostFile("UpImage", "x.bmp", new byte[] { 1 }, new() { ["Title"] = "错误图片" }, "Create");
        Assert.Contains("图片格式不正确！", b.Html);
    }

    [Fact]
    public void PortalFeedbackListedOpenedDeleted()
    {
        var title = Unique("意见");
        // The title and name contain markup, and the detail page must show it HTML-encoded rather
        // than rendered.
        Browser.Scalar("insert into sugstfeedback (fee_title, fee_content, fee_name, fee_datetime) values ($1, '<i>希望改进</i>', '<b>李女士</b>', now())", title);
        var id = Browser.Scalar("select fee_id from sugstfeedback where fee_title=$1", title);
        var b = PortalTests.Login();
        b.Get("OuterNet/QueryFeedback.aspx");
        Assert.Contains($"DetailFeedBack.aspx?id={id}", b.Html);
        Assert.Contains("&lt;i&gt;希望改进", b.Get($"OuterNet/DetailFeedBack.aspx?id={id}"));
        Assert.Contains("&lt;b&gt;李女士", b.Html);
        b.Get("OuterNet/QueryFeedback.aspx");
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select fee_id from sugstfeedback where fee_id=$1", id));
    }

    [Fact]
    public void ListsKeepTheirPageInRange()
    {
        // Rows with ids below -1000 belong to this test and are cleared first, so reruns start
        // from the same counts.
        Browser.Scalar("delete from sugstfeedback where fee_id<-1000");
        var extra = Browser.ToOneOnTheLastPage(Browser.Scalar("select count(*) from sugstfeedback"));
        // The extra rows are numbered from -1001 down to -1000-extra.
        Browser.Scalar("insert into sugstfeedback (fee_id, fee_title, fee_datetime) select -1000 - i, '分页', now() from generate_series(1, $1) i", extra);
        var b = PortalTests.Login();
        b.Get("OuterNet/QueryFeedback.aspx");
        b.Post(eventTarget: "btnLast");
        // A non-numeric page entry posted through btnGo must leave the list on a valid page.
        b.Post(new() { ["txtGoPage"] = "末" }, "btnGo");
        // After deleting the lowest-id row from the last page, the page shown must still be the
        // last existing page.
        b.Post(eventTarget: b.Target($"<td>{-1000 - extra}</td>", "删除"));
        var (page, pages) = Browser.Pages(b.Html);
        Assert.Equal(pages, page);
        Browser.Scalar("delete from sugstfeedback where fee_id<-1000");

        Browser.Scalar("delete from outernetinfo where out_id<-1000");
        // Eleven rows fill two pages. Deleting -1011 from the second page leaves one page, and the
        // view must fall back to page 1 of 1.
        Browser.Scalar("insert into outernetinfo (out_id, out_category, out_title) select -1000 - i, '对外合作', '合作项目' from generate_series(1, 11) i");
        b.Get("OuterNet/QueryInfo.aspx");
        b.Post(new() { ["bigCategory"] = "对外合作" }, eventTarget: "bigCategory");
        b.Post(eventTarget: "btnNext");
        b.Post(new() { ["txtGoPage"] = "末" }, "btnGo");
        b.Post(eventTarget: b.Target("<td>-1011</td>", "删除"));
        (page, pages) = Browser.Pages(b.Html);
        Assert.Equal((1, 1), (page, pages));
        // Adding a row back restores a second page, and switching the category while there must
        // reset to page 1.
        Browser.Scalar("insert into outernetinfo (out_id, out_category, out_title) values (-1012, '对外合作', '合作项目')");
        b.Post(eventTarget: "btnNext");
        b.Post(new() { ["bigCategory"] = "信息简报" }, eventTarget: "bigCategory");
        (page, pages) = Browser.Pages(b.Html);
        Assert.Equal(1, page);
        Browser.Scalar("delete from outernetinfo where out_id<-1000");
    }
}
