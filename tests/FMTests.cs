/*
 * Exercises the document management pages: folders, documents with attachments, access rights,
 * moving and searching. Tests work through the Browser returned by PortalTests.Login and then
 * check the fm tables with Browser.Scalar. NewFolder creates a folder through its page and reads
 * the id back by name and parent, so later steps can address it in query strings. In these tests
 * the type query value is -2 when a page creates a new item and -3 when it opens an existing one.
 */
using System.Text.RegularExpressions;
using Xunit;

public class FMTests
{
    static string Unique(string s) => s + Guid.NewGuid().ToString("N")[..6];

    static int NewFolder(Browser b, int parent, string name)
    {
        // The page is loaded first so that Post sends its view state and hidden fields.
        b.Get($"FM/fmNewFolder.aspx?id={parent}&type=-2");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtFolderName"] = name, ["txtNote"] = "说明" }));
        // A successful save ends on SecurityFMPage.aspx.
        Assert.Contains("SecurityFMPage.aspx", b.Url.ToString());
        // The lookup by name and parent expects one row, which the unique name ensures.
        return (int)Browser.Scalar("select folderid from fmfolder where name=$1 and hifolderid=$2", name, parent);
    }

    [Fact]
    public void FoldersInTheTreeThenEdited()
    {
        var b = PortalTests.Login();
        Assert.Contains("name=\"frmEditor\"", b.Get("FM/FileManage.aspx"));
        var top = NewFolder(b, 0, Unique("制度汇编"));
        var sub = NewFolder(b, top, Unique("人事制度"));
        b.Get("FM/fmDocTree.aspx");
        // The tree links the sub-folder with its parent as fid and type -4.
        Assert.Contains($"SecurityFMPage.aspx?fid={top}&id={sub}&type=-4", b.Html);
        Assert.Contains($"fmNewFolder.aspx?id={sub}&docid={top}&type=-3", b.Get($"FM/SecurityFMPage.aspx?Id={top}"));

        b.Get($"FM/fmNewFolder.aspx?id={sub}&docid={top}&type=-3");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtFolderName"] = "人事制度（新）" }));
        Assert.Equal("人事制度（新）", Browser.Scalar("select name from fmfolder where folderid=$1", sub));

        var marked = Unique("规章<b>");
        Browser.Scalar("insert into fmfolder (name, note, empid) values ($1, '说明', 1)", marked);
        // A folder name holding markup must be shown HTML-encoded in the folder picker.
        Assert.Contains(marked.Replace("<b>", "&lt;b&gt;"), b.Get($"FM/fmSelFolder.aspx?DocId=0&FolderId={sub}"));
    }

    [Fact]
    public void ReaderCannotChangeAFolderOrDeleteAnAttachment()
    {
        var folder = NewFolder(PortalTests.Login(), 0, Unique("只读资料"));
        var doc = (int)Browser.Scalar("insert into fmdoc (folderid, docname, doctype, layer, empid) values ($1, '只读文档', 2, 0, 1) returning docid", folder);
        var file = Browser.Scalar("insert into filecont (docid, filename, filepath, filesize, ext) values ($1, 'a.txt', '\\UpFiles\\a.txt', 1, 'txt') returning id", doc);
        var login = Unique("reader");
        var emp = Browser.Scalar("insert into mrbaseinf (loginid, empname, password, depid, roleid) values ($1, '读者', 'pw', 1, 1) returning empid", login);
        // Grants the new account right code 1 on the document function, then read-only fmright
        // rows for the folder (kind 0) and the document (kind 1); $3 binds the account into both
        // rows.
        Browser.Scalar("insert into funcright (funcid, empid, rightcode) select funcid, $1, 1 from func where funcname='文档管理'", emp);
        Browser.Scalar("insert into fmright (kind, objid, empid, read) values (0, $1, $3, true), (1, $2, $3, true)", folder, doc, emp);
        var r = PortalTests.Login(login, "pw");
        r.Get($"FM/fmNewFolder.aspx?id={folder}&type=-3");
        // The rename is posted by the reader, and the folder name must stay unchanged.
        r.Post(Browser.Image("cmdSaveExi", new() { ["txtFolderName"] = "改名" }));
        Assert.NotEqual("改名", Browser.Scalar("select name from fmfolder where folderid=$1", folder));
        r.Get($"FM/fmNewFile.aspx?did={doc}&fid={folder}&type=-3");
        // Deleting the attachment must be refused with the no-permission message and leave its row
        // in place.
        r.Post(eventTarget: r.Target(">a.txt<", "删除"));
        Assert.Contains("您没有权限进行此操作", r.Html);
        Assert.NotNull(Browser.Scalar("select id from filecont where id=$1", file));
    }

    [Fact]
    public void DocumentWithAttachmentRightsMoveAndSearch()
    {
        var b = PortalTests.Login();
        var folder = NewFolder(b, 0, Unique("项目资料"));
        var target = NewFolder(b, folder, Unique("归档"));
        var file = Unique("计划") + ".txt";
        b.Get($"FM/fmNewFile.aspx?fid={folder}&type=-2");
        b.PostFile("File1", file, System.Text.Encoding.UTF8.GetBytes("计划内容"), button: "cmdUpFile");
        Assert.Contains("上传成功", b.Html);
        Assert.Contains(file, b.Html);
        var page = Unique("页") + ".aspx";
        // A name starting with ../ and ending in .aspx, holding a server expression, is uploaded;
        // fetching the stored path must return the literal text, not the evaluated 42.
        b.PostFile("File1", "../" + page, System.Text.Encoding.UTF8.GetBytes("<%= 6*7 %>"), button: "cmdUpFile");
        Assert.Contains("上传成功", b.Html);
        // filepath is stored with backslashes; turned into slashes and appended to FM, it is
        // expected to start with a separator and so form a path under Site.
        var stored = ((string)Browser.Scalar("select filepath from filecont where filename=$1", page)).Replace('\\', '/');
        Assert.Equal("<%= 6*7 %>", new Browser().Get("FM" + stored));
        var bare = Unique("说明");
        b.PostFile("File1", bare, System.Text.Encoding.UTF8.GetBytes("无扩展名"), button: "cmdUpFile");
        // A file without an extension is stored with an empty ext.
        Assert.Equal("", Browser.Scalar("select ext from filecont where filename=$1", bare));
        var name = Unique("年度计划");
        // a department right before the first save: the new document stays in its folder
        b.Post(new() { ["txtFileName"] = name }, eventTarget: "cmdRightSet");
        b.Post(eventTarget: "cmdRightAdd");
        b.Get("FM/ShowBranch.aspx");
        b.Post(new() { ["DepartmentDropList"] = "1" }, "cmdAdd");
        b.Post(Browser.Image("cmdFinish"));
        Assert.Contains($"fid={folder}", b.Url.ToString());
        b.Post(eventTarget: "cmdFileIco");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtFileName"] = name, ["txtKeyWord"] = "计划", ["ico"] = "rdoWord" }));
        // The attachment was uploaded before the document existed; this save is expected to link
        // it to the new document.
        var doc = (int)Browser.Scalar("select docid from fmdoc where docname=$1 and folderid=$2 and doctype=2", name, folder);
        Assert.Equal(doc, Browser.Scalar("select docid from filecont where filename=$1", file));

        // a department right through SetRightType and ShowBranch
        b.Get($"FM/fmNewFile.aspx?did={doc}&fid={folder}&type=-3");
        Assert.Contains(file, b.Html);
        b.Post(eventTarget: "cmdRightSet");
        b.Post(eventTarget: "cmdRightAdd");
        Assert.Contains("SetRightType.aspx", b.Url.ToString());
        b.Get("FM/ShowBranch.aspx");
        // An empty department selection is posted first and must not stop the valid one that
        // follows.
        b.Post(new() { ["DepartmentDropList"] = "" }, "cmdAdd");
        b.Post(new() { ["DepartmentDropList"] = "1" }, "cmdAdd");
        b.Post(Browser.Image("cmdFinish"));
        Assert.Contains($"fmNewFile.aspx?did={doc}", b.Url.ToString());
        b.Post(eventTarget: "cmdRightSet");
        Assert.Contains("<td>办公室</td>", b.Html);
        // The department right added above must grant write on the document.
        Assert.Equal(true, Browser.Scalar("select write from fmright where kind=1 and objid=$1 and depid=1", doc));

        // delete the attachment
        b.Post(eventTarget: b.Target($">{file}<", "删除"));
        Assert.Null(Browser.Scalar("select id from filecont where filename=$1", file));

        // move into the sub-folder
        b.Get($"FM/SecurityFMPage.aspx?Id={folder}");
        b.Get($"FM/fmSelFolder.aspx?DocId={doc}&FolderId={folder}");
        // Picks the target folder's row in the picker by its id cell, then confirms with OK.
        b.Post(eventTarget: b.Target($"<td>{target}</td>", "选择"));
        b.Post(Browser.Image("cmdOK"));
        Assert.Equal(target, Browser.Scalar("select folderid from fmdoc where docid=$1", doc));

        // search by name, then by type
        b.Get("FM/FileSearch.aspx");
        b.Post(Browser.Image("imgSearch", new() { ["txtFileFolder"] = name }));
        Assert.Contains(name, b.Html);
        Assert.Contains($"fmNewFile.aspx?type=-1&amp;did={doc}&amp;fid={target}", b.Html);
        b.Post(eventTarget: "cmdOption");
        // Each option is posted as its own postback first, as an auto-postback control in a
        // browser would, before the search itself.
        b.Post(new() { ["chkType"] = "on" }, eventTarget: "chkType");
        b.Post(Browser.Image("imgSearch", new() { ["chkType"] = "on", ["dropType"] = "2", ["txtFileFolder"] = "" }));
        Assert.Contains(name, b.Html);
        // The document was saved with type 2, so a search for type 3 must not list it.
        b.Post(Browser.Image("imgSearch", new() { ["chkType"] = "on", ["dropType"] = "3" }));
        Assert.DoesNotContain(name, b.Html);
        b.Post(new() { ["chkDate"] = "on" }, eventTarget: "chkDate");
        b.Post(new() { ["chkDate"] = "on", ["date"] = "rdoDay" }, eventTarget: "rdoDay");
        // An empty day count must give the too-large-number message in a normal page, since an
        // error status would make Send throw.
        b.Post(Browser.Image("imgSearch", new() { ["chkDate"] = "on", ["date"] = "rdoDay", ["txtDay"] = "" }));
        Assert.Contains("不支持如此大的数字", b.Html);

        // two users on the document page at once: each saves his own document
        b.Get($"FM/fmNewFile.aspx?did={doc}&fid={target}&type=-3");
        // A second session opens a new-document page in between; the test expects b's save still
        // to rename b's own document.
        PortalTests.Login().Get($"FM/fmNewFile.aspx?fid={folder}&type=-2");
        b.Post(Browser.Image("cmdSaveExi", new() { ["txtFileName"] = name + "（二）" }));
        Assert.Equal(name + "（二）", Browser.Scalar("select docname from fmdoc where docid=$1", doc));
    }
}
