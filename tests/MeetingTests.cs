/*
 * Drives the meeting pages as a logged-in user and checks each outcome against the meeting tables.
 * Meeting inserts a meeting directly with SQL and returns its id. Tick then finds that meeting's
 * checkbox in the page already loaded in the Browser and posts it with a named button, so a page
 * must be fetched before every Tick. Each test gives its meetings unique titles so it can find its
 * own rows among shared data.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MeetingTests
{
    /// <summary>
    /// Appends the first six hex digits of a new GUID, so repeated or parallel runs get distinct
    /// titles.
    /// </summary>
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// The start date is now plus daysFromNow days: a negative value makes a past meeting and a
    /// positive one makes a coming meeting. The id comes back from the returning clause.
    /// </summary>
    static int Meeting(string title, int daysFromNow, string grade = "部门级") =>
        (int)Browser.Scalar("insert into meetingbaseinfo (mee_name, mee_title, mee_compere, mee_grade, mee_address, mee_publicity, mee_startdate) " +
            "values ('例会', $1, '张三', $2, '三楼会议室', '公开', now() + make_interval(days => $3)) returning mee_id", title, grade, daysFromNow);

    // Ticks the meeting's row and posts with the given fields and button.
    static void Tick(Browser b, int id, string button, Dictionary<string, string> set = null)
    {
        // The checkbox name is taken from the input that follows the cell holding the id. If no
        // row matches, Groups[1].Value is empty and an empty key goes into the form.
        var box = Regex.Match(b.Html, $"<td>{id}</td><td>\\s*<input[^>]*name=\"([^\"]+)\"").Groups[1].Value;
        // When set is given, that same dictionary gets the tick added, so the caller's fields and
        // the tick travel in one post.
        var form = set ?? new();
        form[box] = "on";
        b.Post(form, button);
    }

    [Fact]
    public void InboxListsTheMeetingsSentToTheUser()
    {
        var title = Unique("季度工作会");
        var id = Meeting(title, 3);
        // Links the meeting to employee 1 as a sent meeting, which is what puts it on the inbox
        // page checked next.
        Browser.Scalar("insert into sendarchives (empid, arc_id, sen_type) values (1, $1, '会议')", id);
        var b = PortalTests.Login();
        Assert.Contains(title, b.Get("MeetingInfo/CheckMeeting.aspx"));
        // A non-numeric page number posted through btnGo must still leave a page that lists the
        // meeting.
        b.Post(new() { ["txtGoPage"] = "一" }, "btnGo");
        Assert.Contains(title, b.Html);
        Assert.Contains("MeetingInfo/CheckMeeting.aspx", b.Get("Right.aspx"));
    }

    [Fact]
    public void PostponeAndCancelAComingMeeting()
    {
        var id = Meeting(Unique("推迟的会"), 10);
        var b = PortalTests.Login();
        b.Get("MeetingInfo/OperateMeetingInfo.aspx");
        // The first click opens the postpone fields, which is why putoffDate must appear before
        // the second Tick submits them with okputoff.
        Tick(b, id, "putoffbt");
        Assert.Contains("putoffDate", b.Html);
        // A non-digit hour must be refused with the numbers-only message, and nothing is saved.
        Tick(b, id, "okputoff", new() { ["putoffDate"] = "2030-1-5", ["hour"] = "十", ["muinit"] = "30" });
        Assert.Contains("具体时间必须为数字！", b.Html);
        // Reloads the list and reopens the postpone form, because the refused attempt left a page
        // without the list.
        b.Get("MeetingInfo/OperateMeetingInfo.aspx");
        Tick(b, id, "putoffbt");
        Tick(b, id, "okputoff", new() { ["putoffDate"] = "2030-1-5", ["hour"] = "1", ["muinit"] = "1" });
        Assert.Contains("开会推迟成功！", b.Html);
        // The stored start must be exactly the posted day with hour 1 and minute 1, which shows
        // that hour and muinit are combined into the time.
        Assert.Equal(new DateTime(2030, 1, 5, 1, 1, 0), Browser.Scalar("select mee_startdate from meetingbaseinfo where mee_id=$1", id));

        b.Get("MeetingInfo/OperateMeetingInfo.aspx");
        Tick(b, id, "cancelbt");
        // The cause text typed on the cancel form is what ends up in mee_cancelruslt.
        Tick(b, id, "okcancel", new() { ["cause"] = "领导出差" });
        Assert.Contains("会议取消成功！", b.Html);
        Assert.Equal("领导出差", Browser.Scalar("select mee_cancelruslt from meetingbaseinfo where mee_id=$1", id));
    }

    [Fact]
    public void AttendanceAndMinutesOfAPastMeeting()
    {
        var id = Meeting(Unique("开过的会"), -1);
        var b = PortalTests.Login();
        b.Get("MeetingInfo/OperateMeetingInfo.aspx");
        Tick(b, id, "presentbt");
        // heardRight moves the chosen name from the left list to the right list. The assertion
        // checks that it is the first option of rhtcompare.
        Tick(b, id, "heardRight", new() { ["lftcompare"] = "管理员" });
        Assert.Matches("<select[^>]*name=\"rhtcompare\"[^>]*>\\s*<option[^>]*>管理员", b.Html);
        // okpresent stores the names in the right-hand list as the actual attendees.
        Tick(b, id, "okpresent");
        Assert.Contains("会议出席考核完毕！", b.Html);
        Assert.Equal("管理员", Browser.Scalar("select mee_factpresenter from meetingbaseinfo where mee_id=$1", id));

        // two ticked meetings: neither gets the minutes
        var other = Meeting(Unique("另一个会"), -1);
        b.Get("MeetingInfo/OperateMeetingInfo.aspx");
        // summerybt is posted without a tick here, and the form built next ticks both meetings at
        // once.
        b.Post(button: "summerybt");
        // One form sets the checkboxes of both meetings to on. Each checkbox name is looked up by
        // its id cell in the current page.
        var form = new[] { id, other }.ToDictionary(m => Regex.Match(b.Html, $"<td>{m}</td><td>\\s*<input[^>]*name=\"([^\"]+)\"").Groups[1].Value, m => "on");
        form["summrybox"] = "两个会的纪要";
        b.Post(form, "oksummery");
        Assert.Contains("请选择一项进行操作！", b.Html);
        // count ignores nulls, so 0 means neither meeting received the minutes.
        Assert.Equal(0L, Browser.Scalar("select count(mee_summery) from meetingbaseinfo where mee_id in ($1, $2)", id, other));
        b.Get("MeetingInfo/OperateMeetingInfo.aspx");
        Tick(b, id, "summerybt");
        Tick(b, id, "oksummery", new() { ["summrybox"] = "会议决定下月检查" });
        Assert.Contains("会议纪要填写完毕！", b.Html);
        Assert.Equal("会议决定下月检查", Browser.Scalar("select mee_summery from meetingbaseinfo where mee_id=$1", id));
        // After saving, the list page shows the minutes in a cell of its own.
        Assert.Contains("<td>会议决定下月检查</td>", b.Get("MeetingInfo/OperateMeetingInfo.aspx"));
    }

    [Fact]
    public void DeleteTickedAndRefuseWithoutATick()
    {
        var id = Meeting(Unique("要删的会"), 5);
        Browser.Scalar("insert into sendarchives (empid, arc_id, sen_type) values (1, $1, '会议')", id);
        var b = PortalTests.Login();
        b.Get("MeetingInfo/OperateMeetingInfo.aspx");
        // Opening the cancel form and confirming without any tick must be refused with the
        // pick-one message.
        b.Post(button: "cancelbt");
        b.Post(new() { ["cause"] = "无" }, "okcancel");
        Assert.Contains("请选择一项进行操作！", b.Html);
        b.Get("MeetingInfo/OperateMeetingInfo.aspx");
        // deletebt deletes at once, with no confirm step. The sendarchives row for the meeting
        // must go too.
        Tick(b, id, "deletebt");
        Assert.Null(Browser.Scalar("select mee_id from meetingbaseinfo where mee_id=$1", id));
        Assert.Null(Browser.Scalar("select sen_id from sendarchives where arc_id=$1 and sen_type='会议'", id));
    }

    [Fact]
    public void SearchByTitleAndLevel()
    {
        var grade = Unique("级别");
        // A fresh level is registered under the meeting-level category so that the query page
        // offers it as an option.
        Browser.Scalar("insert into datamaintenance (mai_category, mai_content) values ('会议级别', $1)", grade);
        var title = Unique("安全会议");
        var id = Meeting(title, 2, grade);
        // This decoy has the same title but a different level, so only the level filter can tell
        // the two apart.
        Meeting(title, 2, "其他级别");
        var b = PortalTests.Login();
        b.Get("MeetingInfo/QueryMeetingInfos.aspx");
        Assert.Contains($"<option value=\"{grade}\">", b.Html);
        // Ten more decoys are added after the page has loaded, so the title-only search gives more
        // than one page.
        for (int i = 0; i < 10; i++) Meeting(title, 2, "其他级别");
        b.Post(new() { ["TitleCk"] = "on", ["Title"] = title }, "Create");
        // Moves to the second page of the title-only results. The later query with both title and
        // level must still show its single match rather than stay on page two.
        b.Post(eventTarget: "btnNext");
        b.Post(new() { ["TitleCk"] = "on", ["Title"] = title, ["GradeCk"] = "on", ["Grade"] = grade }, "Create");
        Assert.Contains($"<td>{id}</td>", b.Html);
        // Exactly one row shows the title, so the level filter excluded every decoy.
        Assert.Single(Regex.Matches(b.Html, $"<td>{title}</td>"));
    }
}
