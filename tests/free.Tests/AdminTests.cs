/*
 * Drives the administrator pages over HTTP through Browser and the shared Site fixture. The tests
 * cover logins at both admin login pages and redirects of visitors away from admin pages. They
 * also cover the forms that enter courses, questions, lesson content with pictures, and experts.
 * Names come from Site.Unique, so rows written by one test never match another test's assertions
 * on the shared database.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace free.Tests;

[Collection("site")]
public class AdminTests(Site site)
{
    /// <summary>
    /// Returns the inner text of the span with id tishi, or an empty string when the page has no
    /// such span.
    /// </summary>
    static string Tishi(Page page) => Regex.Match(page.Body, "<span id=\"tishi\"[^>]*>(.*?)</span>").Groups[1].Value;

    [Theory]
    [InlineData("admin/denglu.aspx", "/admin/default.aspx")]
    [InlineData("class_guanli_denglu.aspx", "/class_guanli.aspx")]
    public void Admin_login_checks_name_and_password(string page, string home)
    {
        var browser = new Browser();
        // Each call fetches the page again first, so every post carries that page's current hidden
        // fields.
        Page Login(string name, string password) => browser.Post(page, ("yonghuming", name), ("yonghumima", password), ("queding", "确定"));
        Assert.Contains("请输入您用户名", Login("", "admin").Body);
        Assert.Contains("请输入您的密码", Login("admin", "").Body);
        var wrong = Login("admin", "wrong");
        // A wrong password gives no redirect, only the alert script in the page body.
        Assert.Null(wrong.Location);
        Assert.Contains("alert('您无权使用！！')", wrong.Body);
        Assert.Equal(home, Login("admin", "admin").Location);
        // The session cookie kept by this Browser lets the home page load with 200 instead of a
        // redirect.
        Assert.Equal(HttpStatusCode.OK, browser.Get(home.TrimStart('/')).Status);
    }

    [Fact]
    public void Admin_pages_send_a_visitor_to_the_login()
    {
        var visitor = new Browser();
        Assert.Equal("/admin/denglu.aspx", visitor.Get("admin/default.aspx").Location);
        Assert.Equal("/class_guanli_denglu.aspx", visitor.Get("class_guanli.aspx").Location);
        Assert.Equal("/class_guanli_denglu.aspx", visitor.Get("class_zhuanjia.aspx").Location);
        var admin = site.Admin();
        Assert.Contains("class_jchshch.aspx", admin.Get("admin/default.aspx").Body);
        Assert.Contains("class_jchshch.aspx", admin.Get("class_guanli.aspx").Body);
    }

    [Fact]
    public void Adding_a_course_needs_full_rights()
    {
        // A visitor who is not logged in is sent to the admin home, which in turn requires a
        // login.
        Assert.Equal("/admin/default.aspx", new Browser().Get("class_jchshch.aspx").Location);
        string limited = Site.Unique("编辑");
        // quanxian '1' gives an administrator who can log in but, as the next lines check, is
        // still kept out of the course form.
        site.Sql("INSERT INTO admin (yonghuming, yonghumima, quanxian) VALUES ($0, 'pw', '1')", limited);
        var editor = new Browser();
        editor.Post("admin/denglu.aspx", ("yonghuming", limited), ("yonghumima", "pw"), ("queding", "确定"));
        Assert.Equal("/admin/default.aspx", editor.Get("class_jchshch.aspx").Location);

        var admin = site.Admin();
        string expert = site.AddExpert(admin);
        Assert.Contains("<option value=\"" + expert + "\">", admin.Get("class_jchshch.aspx").Body);
        string name = Site.Unique("新课");
        string id = site.AddCourse(admin, name);
        Assert.NotEqual("", id);
        // A freshly registered student's catalogue lists the new course by name.
        Assert.Contains("<td>" + name + "</td>", Site.Register(Site.Unique("看课")).Get("class_bookinformation.aspx").Body);
    }

    [Fact]
    public void Added_questions_show_in_the_lesson_list()
    {
        var admin = site.Admin();
        string name = Site.Unique("问题课");
        string id = site.AddCourse(admin, name);
        Assert.Contains("<option value=\"" + name + "\">", admin.Get("class_jchshch1.aspx").Body);
        // The text starts with a literal &nbsp;. Because Browser.Read HTML-decodes bodies, finding
        // &nbsp; in the decoded body means the page sent it encoded as &amp;nbsp;.
        var added = admin.Post("class_jchshch1.aspx", ("mingcheng", name), ("xuhao", "1"), ("neirong", "&nbsp;和空格有什么不同"), ("Button2", "提交"));
        Assert.Contains("alert('问题录入成功！')", added.Body);
        // The course name appears exactly once among the options after the post.
        Assert.Single(Regex.Matches(added.Body, ">" + name + "</option>"));
        // the question's text is shown as it was typed, not read as markup
        Assert.Contains("wenti_id=1'>&nbsp;和空格有什么不同</a>", new Browser().Get("class_wenti.aspx?jiaocheng_id=" + id).Body);
        Assert.Contains("<h3>&nbsp;和空格有什么不同</h3>", new Browser().Get("class_neirong.aspx?jiaocheng_id=" + id + "&wenti_id=1").Body);
    }

    [Fact]
    public void Lesson_content_is_shown_with_its_uploaded_picture()
    {
        var admin = site.Admin();
        string name = Site.Unique("图片课");
        string id = site.AddCourse(admin, name, questions: 1);
        byte[] picture = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 };
        var withPicture = admin.Post("class_jchshch2.aspx", ("tupian", "tu.png", picture), ("mingcheng", name), ("xuhao", "1"), ("neirong", "有图的内容"), ("Button4", "提交"));
        Assert.Contains("alert('内容录入成功！')", withPicture.Body);
        // An empty file name adds content without a picture instead of refusing the post.
        admin.Post("class_jchshch2.aspx", ("tupian", "", new byte[0]), ("mingcheng", name), ("xuhao", "1"), ("neirong", "没有图的内容"), ("Button4", "提交"));
        Assert.Contains("alert('只能上传图片文件！')", admin.Post("class_jchshch2.aspx", ("tupian", "讲义.doc", picture), ("mingcheng", name), ("xuhao", "1"), ("neirong", "讲义"), ("Button4", "提交")).Body);
        // another lesson's picture of the same name leaves this one as it was
        admin.Post("class_jchshch2.aspx", ("tupian", "tu.png", new byte[] { 0x89, 0x50, 9 }), ("mingcheng", name), ("xuhao", "2"), ("neirong", "第二课的图"), ("Button4", "提交"));
        string lesson = new Browser().Get("class_neirong.aspx?jiaocheng_id=" + id + "&wenti_id=1").Body;
        Assert.Contains("有图的内容", lesson);
        Assert.Contains("没有图的内容", lesson);
        var sources = Regex.Matches(lesson, "src='([^']*)'").Select(m => m.Groups[1].Value).ToList();
        // Only one picture tag is rendered for lesson 1: the first upload, under the course's own
        // folder.
        Assert.Equal(new[] { "网上课堂/" + name + "/tu.png" }, sources);
        var client = new HttpClient { BaseAddress = new Uri(Site.Root) };
        // Each path segment is escaped separately, so the slashes between them stay as separators.
        Assert.Equal(picture, client.GetByteArrayAsync(Uri.EscapeDataString("网上课堂") + "/" + Uri.EscapeDataString(name) + "/tu.png").Result);
    }

    [Fact]
    public void Expert_registration_refuses_a_name_twice_and_resets()
    {
        var admin = site.Admin();
        string expert = site.AddExpert(admin);
        Assert.Contains("<td>" + expert + "</td>", new Browser().Get("class_zhuanjiaziliao.aspx?zhuanjia=" + Uri.EscapeDataString(expert)).Body);
        var again = admin.Post("class_zhuanjia.aspx", ("xingming", expert), ("xingbie", "男"), ("zhicheng", "教授"), ("xueli", "博士"), ("email", "x@x.cn"), ("jianli", "再次"), ("Submit1", "注册"));
        // The duplicate name is refused with the message placed in the tishi span.
        Assert.Equal("该专家已经注册，请重新输入！", Tishi(again));
        // Button1 resets the form. The posted name must not come back, and the radio button and
        // list fall back to 男 and 教授.
        var reset = admin.Post("class_zhuanjia.aspx", ("xingming", "某专家"), ("xingbie", "女"), ("zhicheng", "讲师"), ("xueli", "硕士"), ("email", "r@x.cn"), ("Button1", "重填"));
        Assert.Equal(HttpStatusCode.OK, reset.Status);
        Assert.DoesNotContain("某专家", reset.Body);
        Assert.Matches("value=\"男\" checked", reset.Body);
        Assert.Matches("selected=\"selected\" value=\"教授\"", reset.Body);
    }
}
