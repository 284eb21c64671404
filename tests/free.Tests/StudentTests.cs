/*
 * Tests the student side of the site through the shared Site fixture. The tests cover the
 * catalogue, course and expert pages, lesson lists and lesson content, registration and both login
 * forms. They also cover buying, the student's course list, the profile view and edit pages, and
 * the password change. No page activates a purchase, so tests set sign='1' through Site.Sql and
 * check behaviour before and after. Dates are parsed with the zh-CN culture, so comparisons are
 * made on DateTime values.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace free.Tests;

[Collection("site")]
public class StudentTests(Site site)
{
    /// <summary>
    /// Parsing with one fixed culture makes date checks independent of the machine running the
    /// tests.
    /// </summary>
    static readonly System.Globalization.CultureInfo China = new("zh-CN");
    /// <summary>
    /// Returns the inner text of the span with the given id, or an empty string when none is found.
    /// </summary>
    static string Span(Page page, string id) => Regex.Match(page.Body, "<span id=\"" + id + "\"[^>]*>(.*?)</span>").Groups[1].Value;
    static Page Login(Browser browser, string name, string password) => browser.Post("class_denglu.aspx", ("xingming", name), ("mima", password), ("Button1", "登录"));

    // Checks what class_chakanziliao.aspx shows of a student's profile.
    static void AssertProfile(Page view, string sex, DateTime birthday, string city, string address)
    {
        Assert.Equal(sex, Span(view, "Label2"));
        // Compared as a DateTime, so the page's date format only has to parse under zh-CN.
        Assert.Equal(birthday, DateTime.Parse(Span(view, "Label4"), China));
        Assert.Equal(city, Span(view, "Label5"));
        Assert.Equal(address, Span(view, "Label9"));
    }

    [Fact]
    public void Catalogue_lists_each_course_with_its_links()
    {
        var admin = site.Admin();
        string first = Site.Unique("课程"), second = Site.Unique("课程");
        string id1 = site.AddCourse(admin, first), id2 = site.AddCourse(admin, second);
        string body = new Browser().Get("class_chengxu.aspx").Body;
        foreach (var (id, name) in new[] { (id1, first), (id2, second) })
        {
            // Each course name links to its summary, and each course has a free-trial link to its
            // lesson list.
            Assert.Contains("href='class_jiaocheng.aspx?jiaocheng_id=" + id + "'>" + name + "</a>", body);
            Assert.Contains("href='class_wenti.aspx?jiaocheng_id=" + id + "'>免费试学</a>", body);
        }
        // Expert names come from Unique("专家"), so they start with 专家; the ? is escaped for the
        // regex.
        Assert.Matches("href='class_zhuanjiaziliao.aspx\\?zhuanjia=专家", body);
        Assert.Contains("href='class_zhucegoumai.aspx'>立即购买</a>", body);
        Assert.Contains("xingming", body); // the quick-login control
    }

    [Fact]
    public void Course_summary_shows_name_and_introduction()
    {
        string name = Site.Unique("概要");
        string id = site.AddCourse(site.Admin(), name);
        string body = new Browser().Get("class_jiaocheng.aspx?jiaocheng_id=" + id).Body;
        Assert.Contains(name, body);
        Assert.Contains(name + "的介绍", body);
    }

    [Fact]
    public void Expert_profile_shows_what_was_registered()
    {
        string expert = site.AddExpert(site.Admin());
        string body = new Browser().Get("class_zhuanjiaziliao.aspx?zhuanjia=" + Uri.EscapeDataString(expert)).Body;
        Assert.Contains("<td>" + expert + "</td>", body);
        Assert.Contains("<td>讲师</td>", body);
        Assert.Contains("<td>e@x.cn</td>", body);
        Assert.Contains(expert + "的简历", body);
    }

    [Fact]
    public void Lesson_list_shows_ten_lessons_until_the_purchase_is_activated()
    {
        string name = Site.Unique("试学");
        string id = site.AddCourse(site.Admin(), name, questions: 12);
        // Counts links to this course's lesson pages; other courses' links do not match because
        // the id is in the pattern.
        int Lessons(Browser b) => Regex.Matches(b.Get("class_wenti.aspx?jiaocheng_id=" + id).Body, "class_neirong.aspx\\?jiaocheng_id=" + id + "&wenti_id=\\d+").Count;
        // A visitor sees 10 of the 12 lessons.
        Assert.Equal(10, Lessons(new Browser()));
        string student = Site.Unique("学员");
        var browser = Site.Register(student);
        Site.Buy(browser, id);
        // Buying alone changes nothing while the purchase is not activated.
        Assert.Equal(10, Lessons(browser));
        // Activates every purchase by this student, so all 12 lessons appear.
        site.Sql("UPDATE class_student_buybook SET sign='1' WHERE stu_name=$0", student);
        Assert.Equal(12, Lessons(browser));
        Assert.Contains(name, browser.Get("class_wenti.aspx?jiaocheng_id=" + id).Body);
    }

    [Fact]
    public void Lesson_shows_its_content_and_the_lessons_beside_it()
    {
        var admin = site.Admin();
        string name = Site.Unique("内容");
        string id = site.AddCourse(admin, name, questions: 3);
        admin.Post("class_jchshch2.aspx", ("mingcheng", name), ("xuhao", "2"), ("neirong", "第二课正文"), ("Button4", "提交"));
        // Lesson 2 has neighbours on both sides, so it shows both a previous link and a next link.
        string middle = new Browser().Get("class_neirong.aspx?jiaocheng_id=" + id + "&wenti_id=2").Body;
        Assert.Contains("第2题", middle);
        Assert.Contains("第二课正文", middle);
        Assert.Contains("wenti_id=1\">上一节：第1题</a>", middle);
        Assert.Contains("wenti_id=3\">下一节：第3题</a>", middle);
        string first = new Browser().Get("class_neirong.aspx?jiaocheng_id=" + id + "&wenti_id=1").Body;
        // The first lesson has no previous link.
        Assert.DoesNotContain("上一节", first);
        Assert.Contains("下一节：第2题", first);
    }

    [Fact]
    public void Registration_checks_its_input_and_stores_the_student()
    {
        string name = Site.Unique("注册");
        var browser = new Browser();
        // An empty address alone is enough to be refused, with the message in the span with id
        // wrong.
        Assert.Equal("用户名或联系地址不能为空！", Span(browser.Post("class_register.aspx", Site.Student(name, address: "")), "wrong"));
        // A copy of the form with only the repeated password changed.
        var differ = Site.Student(name).Select(f => f.Item1 == "stu_repassword" ? (f.Item1, "other") : f).ToArray();
        Assert.Equal("两次输入密码不一致，请重新输入！", Span(browser.Post("class_register.aspx", differ), "wrong"));
        var done = browser.Post("class_register.aspx", Site.Student(name));
        Assert.Equal("/class_zhucetishi.aspx", done.Location);
        Assert.Contains("class_bookinformation.aspx", browser.Get("class_zhucetishi.aspx").Body);
        // The same name from a new Browser is refused, so the check is against stored students,
        // not the session.
        Assert.Equal("该用户已经存在，请重新输入！", Span(new Browser().Post("class_register.aspx", Site.Student(name)), "wrong"));
        // chongtian resets the form; the posted name and address must not be echoed back.
        var reset = browser.Post("class_register.aspx", ("stu_name", "某人"), ("stu_address", "某地"), ("chongtian", "重填"));
        Assert.DoesNotContain("某人", reset.Body);
        Assert.DoesNotContain("某地", reset.Body);
    }

    [Fact]
    public void Login_needs_the_right_password_and_an_activated_purchase()
    {
        string id = site.AddCourse(site.Admin(), Site.Unique("登录"));
        string name = Site.Unique("登录者");
        Site.Buy(Site.Register(name), id);
        var browser = new Browser();
        Assert.Contains("用户名或密码不能为空", Login(browser, name, "").Body);
        Assert.Contains("alert('对不起，您的用户名或密码有误！')", Login(browser, name, "wrong").Body);
        // The right password is still refused while the purchase is not activated.
        Assert.Contains("还未激活", Login(browser, name, "mima1").Body);
        site.Sql("UPDATE class_student_buybook SET sign='1' WHERE stu_name=$0", name);
        Assert.Equal("/class_study.aspx", Login(browser, name, "mima1").Location);
        Assert.Contains(name, browser.Get("class_study.aspx").Body);
    }

    [Fact]
    public void Quick_login_on_the_catalogue_follows_the_same_rules()
    {
        string id = site.AddCourse(site.Admin(), Site.Unique("快速"));
        string name = Site.Unique("快速者");
        Site.Buy(Site.Register(name), id);
        var browser = new Browser();
        (string, string)[] Login(string password) => new[] { ("Kuaisudenglu1$xingming", name), ("Kuaisudenglu1$mima", password), ("Kuaisudenglu1$denglu", "登录") };
        Assert.Contains("alert('用户名或密码不能为空')", browser.Post("class_chengxu.aspx", Login("")).Body);
        Assert.Contains("alert('对不起，您的用户名或密码有误！')", browser.Post("class_chengxu.aspx", Login("wrong")).Body);
        Assert.Contains("还未激活", browser.Post("class_chengxu.aspx", Login("mima1")).Body);
        site.Sql("UPDATE class_student_buybook SET sign='1' WHERE stu_name=$0", name);
        Assert.Equal("/class_study.aspx", browser.Post("class_chengxu.aspx", Login("mima1")).Location);
    }

    [Fact]
    public void Buying_courses_fills_the_cart_once_per_course()
    {
        // A visitor without the login cookie is redirected to the error page.
        Assert.Equal("/class_error.aspx", new Browser().Get("class_bookinformation.aspx").Location);
        var admin = site.Admin();
        string first = Site.Unique("购买"), second = Site.Unique("购买");
        string id1 = site.AddCourse(admin, first, "100"), id2 = site.AddCourse(admin, second, "99.5");
        var student = Site.Register(Site.Unique("买家"));
        var cart = Site.Buy(student, id1, id2);
        Assert.Equal("已购教程信息", Span(cart, "Label1"));
        Assert.Contains("<td>" + first + "</td><td>100</td>", cart.Body);
        Assert.Contains("<td>" + second + "</td><td>99.5</td>", cart.Body);
        // The total is 100 + 99.5 = 199.5.
        Assert.Equal("199.5", Span(cart, "Label3"));
        // Buying a course already in the cart is refused.
        Assert.Contains("alert('对不起，您已经购买了该课程！')", Site.Buy(student, id1).Body);
    }

    [Fact]
    public void My_courses_lists_only_activated_purchases()
    {
        var admin = site.Admin();
        string active = Site.Unique("已激活"), waiting = Site.Unique("未激活");
        string id1 = site.AddCourse(admin, active), id2 = site.AddCourse(admin, waiting);
        string name = Site.Unique("学习者");
        var student = Site.Register(name);
        Site.Buy(student, id1, id2);
        // Activates only the first course; the second stays waiting and must not be listed.
        site.Sql("UPDATE class_student_buybook SET sign='1' WHERE stu_name=$0 AND book_id=$1", name, int.Parse(id1));
        var page = student.Get("class_study.aspx");
        Assert.Equal(name, Span(page, "name"));
        Assert.Contains("<a href=\"class_wenti.aspx?jiaocheng_id=" + id1 + "\">" + active + "</a>", page.Body);
        Assert.DoesNotContain(waiting, page.Body);
    }

    [Fact]
    public void Profile_shows_what_the_student_registered()
    {
        Assert.Equal("/class_error.aspx", new Browser().Get("class_chakanziliao.aspx").Location);
        string name = Site.Unique("资料");
        var view = Site.Register(name).Get("class_chakanziliao.aspx");
        Assert.Equal(name, Span(view, "Label1"));
        // The expected values are Site.Student's defaults.
        AssertProfile(view, "女", new DateTime(1990, 5, 12), "上海", "北京路1号");
    }

    [Fact]
    public void Profile_edit_loads_and_saves_the_values()
    {
        Assert.Equal("/class_error.aspx", new Browser().Get("ziliaogenggai.aspx").Location);
        var student = Site.Register(Site.Unique("改资料"));
        var edit = student.Get("ziliaogenggai.aspx");
        // The saved address is loaded into TextBox9; the pattern needs the value attribute before
        // name.
        Assert.Matches("value=\"北京路1号\"[^>]*name=\"TextBox9\"", edit.Body);
        string birthday = Regex.Match(edit.Body, "value=\"([^\"]*)\"[^>]*name=\"TextBox4\"").Groups[1].Value;
        Assert.Equal(new DateTime(1990, 5, 12), DateTime.Parse(birthday, China));
        // The birthday is entered as 1991/3/4 and read back on the profile as 4 March 1991.
        var saved = student.Post("ziliaogenggai.aspx", ("RadioButtonList1", "男"), ("TextBox3", "220202"), ("TextBox4", "1991/3/4"), ("TextBox5", "广州"),
            ("TextBox6", "666"), ("TextBox7", "20002"), ("TextBox8", "new@x.cn"), ("TextBox9", "新地址"), ("Button1", "保存"));
        Assert.Equal("资料更改成功", Span(saved, "tishi"));
        AssertProfile(student.Get("class_chakanziliao.aspx"), "男", new DateTime(1991, 3, 4), "广州", "新地址");
    }

    [Fact]
    public void Password_change_checks_old_and_new_passwords()
    {
        Assert.Equal("/class_error.aspx", new Browser().Get("class_mimagenggai.aspx").Location);
        string id = site.AddCourse(site.Admin(), Site.Unique("密码"));
        string name = Site.Unique("改密者");
        var student = Site.Register(name);
        Site.Buy(student, id);
        site.Sql("UPDATE class_student_buybook SET sign='1' WHERE stu_name=$0", name);
        Page Change(string old, string first, string second) => student.Post("class_mimagenggai.aspx", ("TextBox1", old), ("TextBox2", first), ("TextBox3", second), ("Button1", "修改"));
        Assert.Equal("新密码不能为空!", Span(Change("mima1", "", ""), "tishi"));
        // The refused change leaves the old password working.
        Assert.Equal("/class_study.aspx", Login(new Browser(), name, "mima1").Location);
        Assert.Equal("新密码不一致!", Span(Change("mima1", "a", "b"), "tishi"));
        Assert.Equal("旧密码错误!", Span(Change("wrong", "new2", "new2"), "tishi"));
        Assert.Equal("密码修改成功!", Span(Change("mima1", "new2", "new2"), "tishi"));
        Assert.Equal("/class_study.aspx", Login(new Browser(), name, "new2").Location);
        // After the change, the old password gives no redirect.
        Assert.Null(Login(new Browser(), name, "mima1").Location);
    }
}
