/*
 * Login is the shared entry point for the other test classes. It opens the home page, posts the
 * user name and password through the header login control, and returns the Browser on whatever
 * page that post produced. The tests here check the home page, a good login, and failed logins,
 * counting logininfo rows before and after to show that each attempt is recorded.
 */
using Xunit;

[Collection("login log")]
public class PortalTests
{
    public static Browser Login(string user = "admin", string password = "admin")
    {
        var b = new Browser();
        b.Get("Index.aspx");
        b.Post(new() { ["ExterHeader1$username"] = user, ["ExterHeader1$password"] = password }, "ExterHeader1$btnlogin");
        return b;
    }

    [Fact]
    public void PortalHomeShowsHeadlineAndLoginBox()
    {
        var b = new Browser();
        b.Get("Index.aspx");
        Assert.Matches("<img id=\"headimg\" src=\"OuterNet/InfoImg/[^\"]+\"", b.Html);
        Assert.Contains("<a href=\"ExternalNet/ModulInfo.aspx?id=", b.Html);
        Assert.Contains("ExterHeader1$btnlogin", b.Html);

        // no headline yet: the home page still opens
        Browser.Scalar("update outernetinfo set out_category='最新报道（暂）' where out_category='最新报道' and out_id in (select out_id from headline)");
        try
        {
            Assert.Contains("ExterHeader1$btnlogin", b.Get("Index.aspx"));
        }
        finally
        {
            Browser.Scalar("update outernetinfo set out_category='最新报道' where out_category='最新报道（暂）'");
        }
    }

    [Fact]
    public void GoodLoginOpensTheFramesWithTheUser()
    {
        // Counts successful admin logins before and after, so a strict increase shows that this
        // login was logged.
        var before = Convert.ToInt64(Browser.Scalar("select count(*) from logininfo where username='admin' and islogin='是'"));
        var b = Login();
        Assert.Contains("/oa/Default.aspx", b.Html);
        Assert.True(Convert.ToInt64(Browser.Scalar("select count(*) from logininfo where username='admin' and islogin='是'")) > before);
        Assert.Contains("name=\"main\" src=\"Main.aspx\"", b.Get("Default.aspx"));
        Assert.Contains("admin", b.Get("left.aspx"));
        b.Get("Right.aspx");
        Assert.Contains("<span id=\"userName\">管理员</span>", b.Html);
        Assert.Contains("<span id=\"brachName\">总部</span>", b.Html);
        Assert.Contains("<td style=\"white-space:nowrap;\"><a href='Pub/ShowInfo.aspx?CatgID=0'", b.Get("top.aspx?id=1"));
        // tabindex=1 redirects to the info list for CatgID=0, while a missing tabindex falls back
        // to desktop.aspx.
        b.Get("Content.aspx?tabindex=1");
        Assert.EndsWith("Pub/ShowInfo.aspx?CatgID=0", b.Url.ToString());
        b.Get("Content.aspx");
        Assert.EndsWith("desktop.aspx", b.Url.ToString());
    }

    [Theory]
    [InlineData("admin", "wrong", "密码错误！")]
    [InlineData("nobody", "x", "用户名不存在！")]
    public void FailedLoginShowsTheMessageAndIsLogged(string user, string password, string message)
    {
        // A failed attempt is logged with islogin '否' and the shown message, and exactly one row
        // must be added per attempt.
        var before = Convert.ToInt64(Browser.Scalar("select count(*) from logininfo where username=$1 and islogin='否' and message=$2", user, message));
        var b = Login(user, password);
        Assert.Contains($"window.alert('{message}')", b.Html);
        Assert.DoesNotContain("window.open", b.Html);
        Assert.Equal(before + 1, Convert.ToInt64(Browser.Scalar("select count(*) from logininfo where username=$1 and islogin='否' and message=$2", user, message)));
        // After a failed login, Right.aspx answers with a top.location script instead of the
        // user's page.
        Assert.Contains("top.location", b.Get("Right.aspx"));
    }
}
