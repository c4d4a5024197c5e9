/*
 * Drives the running site over HTTP the way a browser does, for the test classes that follow. Each
 * instance keeps its own cookie jar, so one Browser is one session. Get and the Post methods all
 * go through Send, which stores the decoded response in Html and the final address in Url. Fields,
 * Post, PostFile and Target read that stored page, so a page must be fetched before its form is
 * posted. Scalar and the other static helpers query the database or parse text and need no
 * instance.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Text;
using Npgsql;

// Uses the running site as a browser would: keeps the session cookie, reads a page's form and posts it back.
public class Browser
{
    /// <summary>
    /// The trailing slash matters: relative paths such as ExternalNet/Search.aspx are resolved
    /// under /oa/ instead of replacing its last segment.
    /// </summary>
    public static readonly Uri Site = new(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/oa/");
    /// <summary>
    /// Lets Encoding.GetEncoding in Send resolve legacy charsets such as GB2312, which .NET only
    /// offers once this provider is registered.
    /// </summary>
    static Browser() => Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
    /// <summary>
    /// The handler follows redirects by default, so after a post that redirects, Url holds the page
    /// finally shown.
    /// </summary>
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() });
    public string Html;
    public Uri Url;

    // The form fields of a click on an image button.
    public static Dictionary<string, string> Image(string button, Dictionary<string, string> set = null)
    {
        // Adds to the given dictionary in place and returns it, so the caller's other overrides go
        // out in the same post. ASP.NET recognises an image-button click by its .x and .y
        // coordinates.
        var d = set ?? new();
        d[button + ".x"] = "1"; d[button + ".y"] = "1";
        return d;
    }

    public string Get(string path) => Send(new HttpRequestMessage(HttpMethod.Get, new Uri(Site, path)));

    // Posts the page's form with its current values, the changed ones and the button (or __EVENTTARGET).
    public string Post(Dictionary<string, string> set = null, string button = null, string eventTarget = null)
    {
        // Starts from what the page itself would submit; overrides, then the button, then the
        // event target replace fields in that order. A button gets the dummy value x because it is
        // identified by its name being present.
        var form = Fields();
        foreach (var kv in set ?? new()) form[kv.Key] = kv.Value;
        if (button != null) form[button] = "x";
        if (eventTarget != null) form["__EVENTTARGET"] = eventTarget;
        // Takes the first form's action, HTML-decoded because query strings there are written with
        // &amp;, and resolves it against the current page. With no form the action is empty and
        // the post goes back to Url itself.
        var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        var req = new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = new FormUrlEncodedContent(form) };
        return Send(req);
    }

    // Posts the form as multipart/form-data with a file in the named file input.
    public string PostFile(string input, string fileName, byte[] data, Dictionary<string, string> set = null, string button = null)
    {
        // UTF-8 header encoding lets non-ASCII field and file names pass in the part headers.
        var form = new MultipartFormDataContent { HeaderEncodingSelector = (_, _) => Encoding.UTF8 };
        var fields = Fields();
        foreach (var kv in set ?? new()) fields[kv.Key] = kv.Value;
        if (button != null) fields[button] = "x";
        foreach (var kv in fields) form.Add(new StringContent(kv.Value), kv.Key);
        var file = new ByteArrayContent(data);
        // Content-Disposition is written by hand so the file name reaches the server exactly as
        // given, without quoting or encoding by the framework.
        file.Headers.TryAddWithoutValidation("Content-Disposition", $"form-data; name=\"{input}\"; filename=\"{fileName}\"");
        form.Add(file);
        var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value);
        return Send(new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action)) { Content = form });
    }

    // The __doPostBack target of the first link with this text after the marker.
    public string Target(string after, string text)
    {
        // The marker must occur in the page, since IndexOf gives -1 and the slice then throws. The
        // link text goes into the pattern unescaped, and an empty string comes back when no link
        // matches.
        var rest = Html[Html.IndexOf(after)..];
        return Regex.Match(rest, "__doPostBack\\(&#39;([^&]+)&#39;,&#39;&#39;\\)\"[^>]*>" + text + "<").Groups[1].Value;
    }

    public Dictionary<string, string> Fields()
    {
        var form = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(Html, "<input([^>]*)>"))
        {
            // Reads one attribute of the tag, HTML-decoded, or null when it is absent; a missing
            // type counts as text.
            string a(string n) => Regex.Match(m.Groups[1].Value, n + "=\"([^\"]*)\"") is { Success: true } x ? WebUtility.HtmlDecode(x.Groups[1].Value) : null;
            var type = a("type") ?? "text";
            if (a("name") == null || type == "submit" || type == "image") continue;
            // As in a browser, only checked boxes and radios are sent, and a checkbox without a
            // value sends on.
            if ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked")) continue;
            form[a("name")] = a("value") ?? (type == "checkbox" ? "on" : "");
        }
        foreach (Match m in Regex.Matches(Html, "<textarea[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
            form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
        foreach (Match m in Regex.Matches(Html, "<select[^>]*name=\"([^\"]*)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
        {
            // Only the attribute order selected="selected" value= is recognised; otherwise the
            // first option is taken, as a browser would, except for a multiple select, which then
            // sends nothing.
            var opt = Regex.Match(m.Groups[2].Value, "<option selected=\"selected\" value=\"([^\"]*)\"");
            if (!opt.Success && !m.Value.Contains("multiple")) opt = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"");
            if (opt.Success) form[m.Groups[1].Value] = WebUtility.HtmlDecode(opt.Groups[1].Value);
        }
        return form;
    }

    string Send(HttpRequestMessage req)
    {
        var res = http.Send(req);
        Url = res.RequestMessage.RequestUri;
        var bytes = res.Content.ReadAsByteArrayAsync().Result;
        // The charset comes from the Content-Type header, or else from a charset= in the body read
        // as Latin-1, which maps every byte to one char; with neither, UTF-8 is used.
        var charset = res.Content.Headers.ContentType?.CharSet ?? Regex.Match(Encoding.Latin1.GetString(bytes), "charset=([\\w-]+)").Groups[1].Value;
        Html = Encoding.GetEncoding(charset == "" ? "utf-8" : charset).GetString(bytes);
        // Url and Html are set before the status check, so a failing page is still stored and its
        // body goes into the exception message.
        if (!res.IsSuccessStatusCode) throw new Exception($"{(int)res.StatusCode} {Url}\n{Html}");
        return Html;
    }

    // A grid's page label: 当前为第N页 and 共M页.
    public static (int page, int pages) Pages(string html)
    {
        // The label uses full-width colons; a page without it makes int.Parse throw.
        var m = Regex.Match(html, "当前为第：(\\d+)页.*共：(\\d+)页", RegexOptions.Singleline);
        return (int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value));
    }

    // How many rows to add to a table of count rows so that its last page of ten holds one row and is not the first.
    public static int ToOneOnTheLastPage(object count)
    {
        // The result makes n + extra end in 1 and exceed 10. Example: 23 rows give (11 - 3) % 10 =
        // 8, total 31, four pages with one row on the fourth; 1 row gives 0, raised to 10, total
        // 11; 0 rows give 1, and 0 + 1 ≤ 10, so 11 is returned.
        var n = Convert.ToInt32(count);
        var extra = (11 - n % 10) % 10;
        if (extra == 0) extra = 10;
        return n + extra <= 10 ? extra + 10 : extra;
    }

    public static object Scalar(string sql, params object[] args)
    {
        // Each call opens its own connection, so statements share no transaction and each one
        // commits by itself.
        using var db = new NpgsqlConnection(Environment.GetEnvironmentVariable("PG_CONNECTION") ?? "Host=127.0.0.1;Username=oa;Password=oa;Database=oa");
        db.Open();
        using var cmd = new NpgsqlCommand(sql, db);
        // Parameters are positional: the first argument binds to $1, the next to $2, and so on.
        foreach (var v in args) cmd.Parameters.Add(new NpgsqlParameter { Value = v });
        // Returns the first column of the first row, or null when there is no row, as after a
        // delete or an update that matches nothing.
        return cmd.ExecuteScalar();
    }
}
