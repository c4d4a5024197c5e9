/*
 * Exercises messaging and the schedule pages as several users. Recipient creates an extra employee
 * with password pw directly in mrbaseinf. Compose signs in as the default user, opens the compose
 * page and raises btnOK with a title, a body and an optional recipient. Tests then read both the
 * pages and the message, msgbox and schedule tables to see where a message or item ended up,
 * logging in again as the recipient when its view matters.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MsgTests
{
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    // A second user who receives the messages.
    static (int id, string login) Recipient()
    {
        var login = Unique("msg");
        var id = (int)Browser.Scalar("insert into mrbaseinf (loginid, empname, password, depid, roleid) values ($1, $1, 'pw', 1, 1) returning empid", login);
        return (id, login);
    }

    /// <summary>
    /// The query string is appended to the page URL as given. recipient is an empid string for the
    /// send list, and the field is left out entirely when it is null.
    /// </summary>
    static Browser Compose(string title, string recipient = null, string query = "flag=1")
    {
        var b = PortalTests.Login();
        b.Get("Msg/SendMessage.aspx?" + query);
        var form = new Dictionary<string, string> { ["txtTitle"] = title, ["RtfBox1"] = "会议通知内容" };
        if (recipient != null) form["uctrlResive$lstSend"] = recipient;
        // btnOK is raised as a postback event target rather than as a submit button.
        b.Post(form, eventTarget: "btnOK");
        return b;
    }

    [Fact]
    public void SentMessageReachesTheInboxAndTheSentFolder()
    {
        var (id, login) = Recipient();
        var title = Unique("周五开会");
        var b = Compose(title, id.ToString());
        // A successful send ends on MessageDo.aspx with flag=1 and lists the message in the
        // sender's sent folder.
        Assert.Contains("MessageDo.aspx?flag=1", b.Url.ToString());
        Assert.Contains(title, b.Get("Msg/MessageList.aspx?MsgBox=sendnote"));

        var r = PortalTests.Login(login, "pw");
        Assert.Contains(title, r.Get("Msg/MessageList.aspx?MsgBox=recnote"));
        // Exactly one new message is announced, which holds because Recipient makes a brand-new
        // user for every test.
        Assert.Contains("您有1封新信息需查阅", r.Get("Right.aspx"));
    }

    [Fact]
    public void NoRecipientSendsNothingAndAPastDateIsRefused()
    {
        var title = Unique("无人收");
        var b = Compose(title);
        // With no recipient, the browser stays on the compose page and no message row is stored.
        Assert.Contains("SendMessage.aspx", b.Url.ToString());
        Assert.Null(Browser.Scalar("select msgid from message where title=$1", title));
        // A calendar day click posts the number of days since the control's base date as its event
        // argument. Here that count points at yesterday, which must be refused.
        b.Post(new() { ["__EVENTARGUMENT"] = (DateTime.Today.AddDays(-1) - new DateTime(2000, 1, 1)).Days.ToString() }, eventTarget: "calSend");
        Assert.Contains("发送时间不能早于今天", b.Html);
    }

    [Fact]
    public void DraftWithAttachmentIsReopenedAndSent()
    {
        var (id, login) = Recipient();
        // This second user is named in the secret recipient list only, and must still receive the
        // sent draft.
        var (secret, secretLogin) = Recipient();
        var title = Unique("草稿");
        var b = PortalTests.Login();
        b.Get("Msg/SendMessage.aspx?flag=1");
        // Uploads a two-byte attachment before saving. The title is posted with it so that it
        // survives the upload postback.
        b.PostFile("uctrlAccessory$fileAccessory", "议程.txt", new byte[] { 65, 66 }, new() { ["txtTitle"] = title }, "uctrlAccessory$btnUpload");
        Assert.Contains("议程.txt", b.Html);
        // btnSave stores a draft marked important, ends on MessageDo.aspx with flag=2, and lists
        // the draft in the drafts folder.
        b.Post(new() { ["txtTitle"] = title, ["important"] = "radImportant", ["uctrlResive$lstSecret"] = secret.ToString() }, "btnSave");
        Assert.Contains("MessageDo.aspx?flag=2", b.Url.ToString());
        // Finds the draft by its title together with the attachment name, which shows that the
        // upload was kept with it.
        var msg = Browser.Scalar("select msgid from message where title=$1 and accessory='议程.txt'", title);
        Assert.Contains($"MessageID={msg}", b.Get("Msg/MessageList.aspx?MsgBox=caonote"));

        // another user who posts the draft's id saves nothing into it
        var other = PortalTests.Login(login, "pw");
        other.Get("Msg/SendMessage.aspx?flag=1");
        other.Html = other.Html.Replace("SendMessage.aspx?flag=1", $"SendMessage.aspx?flag=2&amp;MessageID={msg}");
        other.Post(new() { ["txtTitle"] = "改写" }, "btnSave");
        Assert.Equal(title, Browser.Scalar("select title from message where msgid=$1", msg));

        b.Get($"Msg/SendMessage.aspx?flag=2&MessageID={msg}");
        Assert.Contains($"value=\"{title}\"", b.Html);
        // Sending the reopened draft removes it from the drafts folder and delivers it to both the
        // listed recipient and the secret one.
        b.Post(new() { ["uctrlResive$lstSend"] = id.ToString() }, eventTarget: "btnOK");
        Assert.DoesNotContain($"MessageID={msg}", b.Get("Msg/MessageList.aspx?MsgBox=caonote"));
        var inbox = PortalTests.Login(login, "pw").Get("Msg/MessageList.aspx?MsgBox=recnote");
        Assert.Contains(title, inbox);
        // The inbox row shows the attachment icon.
        Assert.Contains("image/doc.gif", inbox);
        Assert.Contains(title, PortalTests.Login(secretLogin, "pw").Get("Msg/MessageList.aspx?MsgBox=recnote"));
        // bool_and is true only when every message row with this title has important set.
        Assert.Equal(true, Browser.Scalar("select bool_and(important) from message where title=$1", title));
    }

    [Fact]
    public void BinMoveRestoreAndDelete()
    {
        var (id, login) = Recipient();
        var title = Unique("要删的信");
        Compose(title, id.ToString());
        var r = PortalTests.Login(login, "pw");
        r.Get("Msg/MessageList.aspx?MsgBox=recnote");
        // Posting sel as an event target selects the listed message. btnMove then moves it to the
        // lanote folder.
        r.Post(new() { ["sel"] = "on" }, eventTarget: "sel");
        r.Post(button: "btnMove");
        Assert.DoesNotContain(title, r.Html);
        Assert.Contains(title, r.Get("Msg/MessageList.aspx?MsgBox=lanote"));
        r.Post(new() { ["sel"] = "on" }, eventTarget: "sel");
        // btnRemain moves the selected message back to the inbox, and btnDelete then removes it
        // for good.
        r.Post(button: "btnRemain");
        Assert.Contains(title, r.Get("Msg/MessageList.aspx?MsgBox=recnote"));
        r.Post(new() { ["sel"] = "on" }, eventTarget: "sel");
        r.Post(button: "btnDelete");
        Assert.DoesNotContain(title, r.Html);
        // No msgbox row is left for the recipient after the final delete.
        Assert.Equal(0L, Browser.Scalar("select count(*) from msgbox where empid=$1", id));
    }

    [Fact]
    public void ScheduleItemInTheWeekViewAndTheNotice()
    {
        var week = Unique("周会");
        var soon = Unique("出差");
        var b = PortalTests.Login();
        b.Get("Schedule/SchAddUp.aspx?reurl=depsch.aspx");
        // An impossible date must keep the browser on the add page and store no row.
        b.Post(new() { ["txtSubject"] = week, ["txtDate"] = "2026-13-45" }, "btnSave");
        Assert.Contains("SchAddUp.aspx", b.Url.ToString());
        Assert.Null(Browser.Scalar("select schid from schedule where subject=$1", week));
        // A valid date of today with time 00:01 saves the item and returns to the page named by
        // reurl.
        b.Post(new() { ["txtDate"] = DateTime.Today.ToString("yyyy-MM-dd"), ["txtTime"] = "00:01" }, "btnSave");
        Assert.EndsWith("Schedule/depsch.aspx", b.Url.ToString());
        var id = Browser.Scalar("select schid from schedule where subject=$1", week);
        // The week view links the item by id and shows only the first four characters of the
        // subject followed by "..".
        Assert.Contains($"SchAddUp.aspx?reurl=depsch.aspx&ID={id}>{week[..4]}..", b.Html);
        // Moving one step forward hides today's item, and moving back shows it again.
        b.Post(eventTarget: "cmdNextDay");
        Assert.DoesNotContain($"ID={id}>", b.Html);
        b.Post(eventTarget: "cmdLastDay");
        Assert.Contains($"ID={id}>", b.Html);

        // another user opening the week view leaves this user's browsed week alone
        b.Post(eventTarget: "cmdNextDay");
        PortalTests.Login().Get("Schedule/depsch.aspx");
        b.Post(eventTarget: "cmdNextDay");
        var twoWeeks = DateTime.Now.AddDays(14);
        Assert.Contains($"{twoWeeks.Year}年{twoWeeks.Month}月{twoWeeks.Day}日", b.Html);

        // an item whose id is above 32767
        Browser.Scalar("delete from schedule where schid=40000");
        Browser.Scalar("insert into schedule (schid, empid, subject, content, fdate) values (40000, 1, '大编号', '', now())");
        Assert.Contains("ID=40000>", b.Get("Schedule/depsch.aspx"));
        Browser.Scalar("delete from schedule where schid=40000");

        // Two hours ahead puts the item on today's notice page, which must link it with its id and
        // a day parameter.
        var later = DateTime.Now.AddHours(2);
        b.Get("Schedule/SchAddUp.aspx?reurl=depsch.aspx");
        b.Post(new() { ["txtSubject"] = soon, ["txtDate"] = later.ToString("yyyy-MM-dd"), ["txtTime"] = later.ToString("HH:mm") }, "btnSave");
        var soonId = Browser.Scalar("select schid from schedule where subject=$1", soon);
        Assert.Contains($"id={soonId}&day=", b.Get("Schedule/ScheduleNotice.aspx"));
        Assert.Contains($"value=\"{soon}\"", b.Get($"Schedule/SchAddUp.aspx?reurl=depsch.aspx&ID={soonId}"));
    }
}
