/*
 * Drives the SmartMenu and LawConsultation pages end to end. Each test seeds or reads rows with
 * SQL, walks the pages with a Browser by posting forms and postback targets, and then checks both
 * the returned HTML and the database. Paging checks insert filler rows with ids below -1000. Every
 * such row is deleted before and after each paging check, so leftovers from an aborted run are
 * cleared first.
 */
using System.Text.RegularExpressions;
using Xunit;

public class SmartMenuTests
{
    /// <summary>
    /// Appends the first six characters of the 32-digit hex GUID, so names stay distinct across
    /// runs. For example "abc" becomes something like "abc3f9a1c".
    /// </summary>
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    [Fact]
    public void BusinessGuideListAndItem()
    {
        var title = Unique("营业执照办理");
        // The guide is inserted directly and its generated id is read back. The list page must
        // link to DetailGuider with that id, and the detail page must render the stored HTML as
        // markup.
        var id = Browser.Scalar("insert into outernetinfo (out_category, out_title, out_content) values ('办事指南', $1, '<p>带身份证</p>') returning out_id", title);
        // A plain Browser is used rather than PortalTests.Login, so both pages are expected to
        // work without signing in.
        var b = new Browser();
        Assert.Contains($"DetailGuider.aspx?id={id}", b.Get("SmartMenu/BusinessGuider.aspx"));
        Assert.Contains("<p>带身份证</p>", b.Get($"SmartMenu/DetailGuider.aspx?id={id}"));
    }

    [Fact]
    public void SuggestionPostedRepliedDeleted()
    {
        var title = Unique("改进食堂");
        var b = PortalTests.Login();
        b.Get("SmartMenu/CreateSuggest.aspx");
        b.Post(new() { ["Title"] = title, ["Content"] = "增加菜品" }, "Create");
        // The lookup assumes the suggestion is stored under for_userid 1.
        var id = Browser.Scalar("select for_id from foruminfo where for_title=$1 and for_category='建议' and for_userid=1", title);
        Assert.Contains($"DetailSuggest.aspx?id={id}", b.Html);

        // Appending a literal <b> to the stored title means the page must show it as &lt;b&gt;,
        // which proves the detail page encodes titles instead of emitting them as markup.
        Browser.Scalar("update foruminfo set for_title=for_title || '<b>' where for_id=$1", id);
        // A second session opens the suggestion and posts the reply. The reply is expected to show
        // the administrator label beside its text.
        var d = PortalTests.Login();
        d.Get($"SmartMenu/DetailSuggest.aspx?id={id}");
        Assert.Contains("增加菜品", d.Html);
        Assert.Contains(title + "&lt;b&gt;", d.Html);
        d.Post(new() { ["content"] = "已采纳" }, "Create");
        Assert.Contains("管理员", d.Html);
        Assert.Contains("已采纳", d.Html);

        // Target pairs the row's id cell with the delete link text to find that row's postback
        // target.
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select for_id from foruminfo where for_id=$1", id));

        Browser.Scalar("delete from foruminfo where for_id<-1000");
        // Filler rows get ids -1001 down to -1000-extra, where extra is computed from the current
        // number of suggestions.
        var extra = Browser.ToOneOnTheLastPage(Browser.Scalar("select count(*) from foruminfo where for_category='建议'"));
        Browser.Scalar("insert into foruminfo (for_id, for_title, for_category, for_userid, for_date) select -1000 - i, '分页', '建议', 1, now() from generate_series(1, $1) i", extra);
        b.Get("SmartMenu/CreateSuggest.aspx");
        // The test reaches the last page both by the last-page button and by the go-to box. It
        // then deletes filler row -1000-extra, and the pager must end up on the last page that
        // still exists.
        b.Post(eventTarget: "btnLast");
        b.Post(new() { ["txtGoPage"] = "末" }, "btnGo");
        b.Post(eventTarget: b.Target($"<td>{-1000 - extra}</td>", "删除"));
        var (page, pages) = Browser.Pages(b.Html);
        Assert.Equal(pages, page);
        Browser.Scalar("delete from foruminfo where for_id<-1000");
    }

    [Fact]
    public void DownloadUploadedListedDownloadedDeleted()
    {
        var type = Unique("表格");
        // The file type is registered as a maintenance category first, so the upload form can
        // offer it as a Category.
        Browser.Scalar("insert into datamaintenance (mai_category, mai_content) values ('文件类型', $1)", type);
        var name = Unique("请假单");
        var b = PortalTests.Login();
        b.Get("SmartMenu/DownloadCenter.aspx");
        // Four bytes are uploaded under a .docx name. The stored filename must keep the .docx
        // extension.
        b.PostFile("fileUpload", "请假单.docx", new byte[] { 1, 2, 3, 4 }, new() { ["Category"] = type, ["Name"] = name, ["Introduction"] = "员工请假用" }, "Create");
        Assert.Contains("ShowDownload.aspx", b.Url.ToString());
        var id = Browser.Scalar("select dow_id from download where dow_name=$1 and dow_category=$2 and dow_person=1", name, type);
        Assert.EndsWith(".docx", (string)Browser.Scalar("select dow_filename from download where dow_id=$1", id));
        // One upload has no extension and one has an .aspx name holding a server expression. Each
        // stored file fetched from UploadFile must return exactly the uploaded text, for example
        // "<%= 6*7 %>" and not 42.
        foreach (var (upload, body) in new[] { ("ab", "2"), ("页.aspx", "<%= 6*7 %>") })
        {
            b.Get("SmartMenu/DownloadCenter.aspx");
            b.PostFile("fileUpload", upload, System.Text.Encoding.UTF8.GetBytes(body), new() { ["Category"] = type, ["Name"] = name + upload, ["Introduction"] = "说明" }, "Create");
            var stored = (string)Browser.Scalar("select dow_filename from download where dow_name=$1", name + upload);
            Assert.Equal(body, new Browser().Get("SmartMenu/UploadFile/" + stored));
            Browser.Scalar("delete from download where dow_name=$1", name + upload);
        }
        // Changing the Category list by postback must list the first upload's detail link.
        b.Post(new() { ["Category"] = type }, eventTarget: "Category");
        Assert.Contains($"DetailDownload.aspx?id={id}", b.Html);

        b.Get($"SmartMenu/DetailDownload.aspx?id={id}");
        Assert.Contains("员工请假用", b.Html);
        // Takes the first Download.aspx link from the detail page. The download must return
        // exactly as many characters as the four bytes uploaded.
        var file = Regex.Match(b.Html, "href=\"(Download.aspx\\?file=[^\"]+)\"").Groups[1].Value;
        b.Get("SmartMenu/" + file);
        Assert.Equal(4, b.Html.Length);

        b.Get("SmartMenu/ShowDownload.aspx");
        // ShowDownload needs the category selected before the uploaded row and its delete link
        // appear.
        b.Post(new() { ["Category"] = type }, eventTarget: "Category");
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select dow_id from download where dow_id=$1", id));
    }

    [Fact]
    public void LawCategoriesAddEditDelete()
    {
        var name = Unique("行政法规");
        var b = PortalTests.Login();
        b.Get("LawConsultation/LawCategoryMg.aspx");
        // The new row is then looked up by name among rows whose cat_avalible flag is true.
        b.Post(new() { ["Number"] = "0", ["Name"] = name }, "Create");
        var id = Browser.Scalar("select cat_id from lawcategory where cat_name=$1 and cat_avalible", name);
        Assert.NotNull(id);
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "编辑"));
        // In edit mode the name becomes a text box whose generated field name contains a $. The
        // regex finds that box by its current value, and the update postback sends the new name
        // under that key.
        var box = Regex.Match(b.Html, $"<input type=\"text\" value=\"{name}\" name=\"([^\"]+\\$[^\"]+)\"").Groups[1].Value;
        b.Post(new() { [box] = name + "改" }, eventTarget: b.Target($"<td>{id}</td>", "更新"));
        Assert.Equal(name + "改", Browser.Scalar("select cat_name from lawcategory where cat_id=$1", id));
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select cat_id from lawcategory where cat_id=$1", id));

        Browser.Scalar("delete from lawcategory where cat_id<-1000");
        var extra = Browser.ToOneOnTheLastPage(Browser.Scalar("select count(*) from lawcategory"));
        // Filler categories use ids from -1001 down and cat_number 9999.
        Browser.Scalar("insert into lawcategory (cat_id, cat_number, cat_name) select -1000 - i, '9999', '分页类型' from generate_series(1, $1) i", extra);
        b.Get("LawConsultation/LawCategoryMg.aspx");
        b.Post(eventTarget: "btnLast");
        b.Post(new() { ["txtGoPage"] = "末" }, "btnGo");
        // Takes the first negative id shown on the last page, which is a filler row, and deletes
        // it. The pager must stay on the final page that still exists.
        var last = Regex.Match(b.Html, "<td>(-\\d+)</td>").Groups[1].Value;
        b.Post(eventTarget: b.Target($"<td>{last}</td>", "删除"));
        var (page, pages) = Browser.Pages(b.Html);
        Assert.Equal(pages, page);
        Browser.Scalar("delete from lawcategory where cat_id<-1000");
    }

    [Fact]
    public void LawCreatedListedUpdatedShownOnPortalDeleted()
    {
        // Creates the category only if it is missing, so repeated runs don't add duplicates.
        if (Browser.Scalar("select cat_id from lawcategory where cat_name='软件业法规'") == null)
            Browser.Scalar("insert into lawcategory (cat_number, cat_name) values ('3', '软件业法规')");
        var name = Unique("软件登记办法");
        var b = PortalTests.Login();
        b.Get("LawConsultation/LawBaseInfo.aspx");
        b.Post(new() { ["Law_Name"] = name, ["Law_Category"] = "软件业法规", ["Law_PubDepartment"] = "版权局", ["Law_Content"] = "第一章" }, "Create");
        Assert.Contains("alert('添加成功！');location.href='LawListMg.aspx'", b.Html);
        var id = Browser.Scalar("select law_id from lawconsultation where law_name=$1 and law_category='软件业法规'", name);
        // The form sends no publication date, so the stored law_pubdate is expected to be today.
        Assert.Equal(DateTime.Today, Browser.Scalar("select law_pubdate from lawconsultation where law_id=$1", id));

        b.Get("LawConsultation/LawListMg.aspx");
        b.Post(new() { ["Law_Category"] = "软件业法规" }, eventTarget: "Law_Category");
        Assert.Contains($"LawBaseInfo.aspx?lawID={id}", b.Html);

        b.Get($"LawConsultation/LawBaseInfo.aspx?lawID={id}");
        b.Post(new() { ["Law_Content"] = "第一章 总则" }, "Update");
        Assert.Contains("更新成功", b.Html);
        // After the update, the public policy list must link to the law and its detail page must
        // show the new content.
        Assert.Contains($"DetailPL.aspx?id={id}", new Browser().Get("ExternalNet/PolicyLaw.aspx"));
        Assert.Contains("第一章 总则", new Browser().Get($"ExternalNet/DetailPL.aspx?id={id}"));

        b.Get("LawConsultation/LawListMg.aspx");
        b.Post(new() { ["Law_Category"] = "软件业法规" }, eventTarget: "Law_Category");
        b.Post(eventTarget: b.Target($"<td>{id}</td>", "删除"));
        Assert.Null(Browser.Scalar("select law_id from lawconsultation where law_id=$1", id));

        var category = Unique("分页法规");
        Browser.Scalar("delete from lawconsultation where law_id<-1000");
        Browser.Scalar("insert into lawcategory (cat_number, cat_name) values ('9998', $1)", category);
        // Eleven rows go into a fresh category. The test expects them to span two pages and ten of
        // them to fit on one.
        Browser.Scalar("insert into lawconsultation (law_id, law_name, law_pubdate, law_category) select -1000 - i, '分页', now(), $1 from generate_series(1, 11) i", category);
        b.Get("LawConsultation/LawListMg.aspx");
        b.Post(new() { ["Law_Category"] = category }, eventTarget: "Law_Category");
        b.Post(eventTarget: "btnNext");
        b.Post(new() { ["txtGoPage"] = "末" }, "btnGo");
        // Deleting -1011 from the second page leaves ten rows, so the pager must fall back to page
        // 1 of 1.
        b.Post(eventTarget: b.Target("<td>-1011</td>", "删除"));
        Assert.Equal((1, 1), Browser.Pages(b.Html));
        // Adding -1012 brings the count back to eleven. Paging forward and then switching category
        // must reset the list to page 1.
        Browser.Scalar("insert into lawconsultation (law_id, law_name, law_pubdate, law_category) values (-1012, '分页', now(), $1)", category);
        b.Post(eventTarget: "btnNext");
        b.Post(new() { ["Law_Category"] = "软件业法规" }, eventTarget: "Law_Category");
        Assert.Equal(1, Browser.Pages(b.Html).page);
        Browser.Scalar("delete from lawconsultation where law_id<-1000");
        Browser.Scalar("delete from lawcategory where cat_name=$1", category);
    }
}
