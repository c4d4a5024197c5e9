/*
 * Tests the car, asset, claim and general-info pages under otherMg, each opened with a new Browser
 * that never logs in. AddListTickDelete is the shared path. It adds a record through a form, pads
 * the table with ten filler rows so the list spans more than one page, and walks to the last page
 * through the > pager link. It then ticks every row there, deletes them, and checks in the
 * database that exactly those ids are gone while other rows remain.
 */
using System.Text.RegularExpressions;
using Xunit;

public class OtherMgTests
{
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    // Adds a row through the page, then in the list pages to the last page, ticks all and deletes them.
    static void AddListTickDelete(string addPage, Dictionary<string, string> fields, string listPage, string table, string key, string shown)
    {
        var b = new Browser();
        b.Get("otherMg/" + addPage);
        b.Post(fields, "btnOK");
        Assert.EndsWith("otherMg/" + listPage, b.Url.ToString());
        Assert.Contains(shown, b.Html);

        for (int i = 0; i < 10; i++)
            Browser.Scalar($"insert into {table} (empname) values ('填充')");
        b.Get("otherMg/" + listPage);
        var ids = new List<string>();
        // Each pass records the ids of the current page. The loop stops on the first page without
        // a > link, so ids ends up holding the rows of the last page.
        while (true)
        {
            ids = Regex.Matches(b.Html, "<td>(\\d+)</td><td>\\s*<input").Select(m => m.Groups[1].Value).ToList();
            var next = Regex.Match(b.Html, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\">&gt;<");
            if (!next.Success) break;
            b.Post(eventTarget: next.Groups[1].Value);
        }
        // CheckBox2 posted as its own event target ticks every row on the page.
        b.Post(new() { ["CheckBox2"] = "on" }, eventTarget: "CheckBox2");
        // Image-button coordinates make the post count as a click on ImgBdel.
        b.Post(new() { ["ImgBdel.x"] = "1", ["ImgBdel.y"] = "1" });
        Assert.Contains("删除成功", b.Html);
        // Rows are still listed after the delete, since only the last page was ticked.
        Assert.Matches("<td>\\d+</td><td>\\s*<input", b.Html);
        foreach (var id in ids)
            Assert.Null(Browser.Scalar($"select {key} from {table} where {key}=$1", int.Parse(id)));
        // At least the ten fillers' worth of rows must remain, so the delete did not reach the
        // earlier pages.
        Assert.True(Convert.ToInt64(Browser.Scalar($"select count(*) from {table}")) >= 10);
    }

    [Fact]
    public void AddCarWithCascadingListsThenListAndDelete()
    {
        var branch = Unique("分部");
        var bid = Browser.Scalar("insert into branch (branchname) values ($1) returning branchid", branch);
        var did = Browser.Scalar("insert into mrdep (branchid, depname) values ($1, '车队') returning depid", bid);
        var emp = Unique("司机");
        Browser.Scalar("insert into mrbaseinf (loginid, empname, depid) values ($1, $1, $2)", emp, did);

        var b = new Browser();
        b.Get("otherMg/AddCarInfo.aspx");
        // Choosing the branch reloads the department list with the new department selected, along
        // with its employee.
        b.Post(new() { ["dropBranch"] = bid.ToString() }, eventTarget: "dropBranch");
        Assert.Contains($"<option selected=\"selected\" value=\"{did}\">车队", b.Html);
        Assert.Contains(emp, b.Html);
        var car = Unique("京A");
        b.Post(new() { ["Manufacturer"] = "红旗", ["CarNum"] = car, ["BuyDate"] = "2006-3-1", ["EmpGetDate"] = "2006-3-2" }, "btnOK");
        Assert.EndsWith("otherMg/CarMg.aspx", b.Url.ToString());
        // The car row stores the branch and department names and the employee name as text. The
        // purchase date is stored in normalized form.
        Assert.Equal(emp, Browser.Scalar("select empname from car where carnum=$1 and branchname=$2 and department='车队' and buydate='2006-03-01'", car, branch));

        AddListTickDelete("AddCarInfo.aspx", new() { ["Manufacturer"] = "上汽", ["CarNum"] = Unique("沪B"), ["BuyDate"] = "2006-1-1", ["EmpGetDate"] = "2006-1-2" },
            "CarMg.aspx", "car", "carid", "上汽");
    }

    [Fact]
    public void AddAssetThenListAndDelete()
    {
        var name = Unique("打印机");
        AddListTickDelete("AddAssetsInfo.aspx", new() { ["Manufacturer"] = name, ["CarNum"] = "3000", ["BuyDate"] = "2006-5-1", ["EmpGetDate"] = "2006-5-2" },
            "AssetsMg.aspx", "assets", "assetsid", name);
    }

    [Fact]
    public void AddClaimThenListAndDelete()
    {
        var cause = Unique("出差");
        AddListTickDelete("AddReimb.aspx", new() { ["ReimbAffect"] = cause, ["ReimbMoney"] = "120", ["ReimbDate"] = "2006-6-1" },
            "ReimbMg.aspx", "reimb", "reimbid", cause);

        // a branch without departments
        var lone = Browser.Scalar("insert into branch (branchname) values ($1) returning branchid", Unique("空分部"));
        var b = new Browser();
        b.Get("otherMg/AddReimb.aspx");
        b.Post(new() { ["dropBranch"] = lone.ToString() }, eventTarget: "dropBranch");
        b.Post(new() { ["ReimbAffect"] = cause + "2", ["ReimbMoney"] = "50", ["ReimbDate"] = "2006-6-2" }, "btnOK");
        Assert.EndsWith("otherMg/ReimbMg.aspx", b.Url.ToString());
        Assert.Equal("", Browser.Scalar("select department from reimb where reimbaffect=$1", cause + "2"));
    }

    [Fact]
    public void OtherInfoAddListDetailDelete()
    {
        var title = Unique("日常通知");
        var b = new Browser();
        // CatgID=1 opens the daily-info category, and its name is shown on the page and stored on
        // the item.
        b.Get("otherMg/AddOthrModuel.aspx?CatgID=1");
        Assert.Contains("日常信息", b.Html);
        b.Post(new() { ["txtTitle"] = title, ["RtfBox1"] = "<p>通知内容</p>" }, "btnOK");
        Assert.EndsWith("othrModuelMg.aspx?othrID=1", b.Url.ToString());
        var id = Browser.Scalar("select othrid from othrinfo where othrtitle=$1 and othrcatg='日常信息'", title);
        Assert.Contains($"CarModDetail.aspx?othrID={id}\">{title}<", b.Html);
        // The item must not be listed under another category id.
        Assert.DoesNotContain(title, new Browser().Get("otherMg/othrModuelMg.aspx?othrID=2"));

        Assert.Contains("<p>通知内容</p>", new Browser().Get($"otherMg/CarModDetail.aspx?othrID={id}"));

        // Ticks the item by its id cell and clicks the delete image button in a single post.
        b.Post(new() { [Regex.Match(b.Html, $"<td>{id}</td><td>\\s*<input[^>]*name=\"([^\"]+)\"").Groups[1].Value] = "on",
            ["ImgBdel.x"] = "1", ["ImgBdel.y"] = "1" });
        Assert.Contains("删除成功", b.Html);
        Assert.Null(Browser.Scalar("select othrid from othrinfo where othrid=$1", id));
    }
}
