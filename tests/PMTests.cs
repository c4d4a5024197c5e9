/*
 * Checks the project-management pages using managers built with SQL. Manager creates an employee
 * with password pw, grants the two functions by name with right code 2, and registers the employee
 * as a project user with role 2. It then adds count projects whose start dates rise by one day per
 * project, each with a single category holding one time entry of i+1 hours. Tests log in as that
 * manager to check paging, sorting, the report and access rules; the calendar popup is used
 * without logging in.
 */
using System.Text.RegularExpressions;
using Xunit;

public class PMTests
{
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    // A manager with his own projects; each project has one category and one time entry.
    static (string login, List<int> ids, List<string> names) Manager(int count)
    {
        var login = Unique("pm");
        var emp = Browser.Scalar("insert into mrbaseinf (loginid, empname, password, depid, roleid) values ($1, $1, 'pw', 1, 1) returning empid", login);
        Browser.Scalar("insert into funcright (funcid, empid, rightcode) select funcid, $1, 2 from func where funcname in ('项目管理','项目统计报告')", emp);
        var user = Browser.Scalar("insert into pmuser (empid, role) values ($1, '2') returning userid", emp);
        var ids = new List<int>();
        var names = new List<string>();
        for (int i = 0; i < count; i++)
        {
            // The zero-padded index keeps names in creation order, for example 项目00 through 项目10
            // for eleven projects.
            var name = $"项目{i:00}" + Unique("");
            var id = (int)Browser.Scalar("insert into pmproject (name, managerid, start, rate) values ($1, $2, '2006-1-1'::timestamp + make_interval(days => $3), 10) returning projectid", name, user, i);
            var cat = Browser.Scalar("insert into pmcategory (projectid, name) values ($1, '设计') returning categoryid", id);
            Browser.Scalar("insert into pmtimeentry (categoryid, userid, entrydate, duration, description) values ($1, $2, '2006-2-1', $3, '画图纸')", cat, user, (decimal)(i + 1));
            ids.Add(id);
            names.Add(name);
        }
        return (login, ids, names);
    }

    [Fact]
    public void ProjectListPagedAndSortedByEachColumn()
    {
        var (login, ids, names) = Manager(11);
        var b = PortalTests.Login(login, "pw");
        b.Get("PM/ProjectList.aspx");
        Assert.Contains(names[0], b.Html);
        // The eleventh project is not on the first page, so the list shows ten per page.
        Assert.DoesNotContain(names[10], b.Html);
        Assert.Contains("ProjectsGrid", PortalTests.Login().Get("PM/ProjectList.aspx"));

        // Clicking the first header sorts ascending. A second click reverses the order, bringing
        // names[10] to the first page and pushing names[0] off it.
        b.Post(eventTarget: "ProjectsGrid$ctl01$ctl00");
        Assert.True(b.Html.IndexOf(names[0]) < b.Html.IndexOf(names[1]));
        b.Post(eventTarget: "ProjectsGrid$ctl01$ctl00");
        Assert.Contains(names[10], b.Html);
        Assert.DoesNotContain(names[0], b.Html);
        b.Post(eventTarget: "ProjectsGrid$ctl01$ctl04");
        // The > 0 check makes sure names[10] is actually on the page, and not just ordered before
        // a missing name.
        Assert.True(b.Html.IndexOf(names[10]) < b.Html.IndexOf(names[9]) && b.Html.IndexOf(names[10]) > 0);
        // The > pager link is read from the page, and following it must reach the page that holds
        // names[0].
        var next = Regex.Match(b.Html, "__doPostBack\\(&#39;(ProjectsGrid\\$ctl\\d+\\$ctl\\d+)&#39;,&#39;&#39;\\)\">&gt;<").Groups[1].Value;
        b.Post(eventTarget: next);
        Assert.Contains(names[0], b.Html);
    }

    [Fact]
    public void ReportShowsCategoriesAndTimeEntries()
    {
        var (login, ids, names) = Manager(2);
        var b = PortalTests.Login(login, "pw");
        b.Get($"PM/ProjectReport.aspx?IDs={ids[0]},{ids[1]}");
        Assert.Contains(names[0], b.Html);
        Assert.Contains(names[1], b.Html);
        // The second project's entry is 2 hours, shown with four decimal places.
        Assert.Contains("设计：2.0000 小时", b.Html);
        Assert.Contains("画图纸", b.Html);
    }

    [Fact]
    public void UserWithoutAProjectRoleIsSentAwayAndTheDatePickerWorks()
    {
        var login = Unique("nopm");
        var emp = Browser.Scalar("insert into mrbaseinf (loginid, empname, password, depid, roleid) values ($1, $1, 'pw', 1, 1) returning empid", login);
        // This user has the project-management right but no pmuser row, so opening the list ends
        // in a redirect to the login page.
        Browser.Scalar("insert into funcright (funcid, empid, rightcode) select funcid, $1, 2 from func where funcname='项目管理'", emp);
        var b = PortalTests.Login(login, "pw");
        // Get throws in this case, and the exception message carries the login path.
        var error = Assert.Throws<Exception>(() => b.Get("PM/ProjectList.aspx"));
        Assert.Contains("/login.aspx", error.Message);

        var c = new Browser();
        c.Get("PM/Calendar.aspx?selected=2006-3-15&id=start&formname=Form1&postBack=false");
        Assert.Contains("window.opener.SetDate(&#39;Form1&#39;,&#39;start&#39;", c.Html);
        Assert.Contains("value=\"2006/3/15\"", c.Html);
        // The event argument is the number of days since the calendar's base date. After the
        // click, the page must show the newly chosen day in its value field.
        c.Post(new() { ["__EVENTARGUMENT"] = (new DateTime(2006, 3, 20) - new DateTime(2000, 1, 1)).Days.ToString() }, eventTarget: "Cal");
        Assert.Contains("value=\"2006/3/20\"", c.Html);
    }
}
