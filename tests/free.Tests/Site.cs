/*
 * Starts the whole site with start.sh against a new temporary database, then polls the catalogue
 * page until it answers. Dispose stops the site and deletes the database. SiteCollection makes one
 * Site shared by every test class marked with the site collection. The helpers use the real forms
 * to log in as admin, add experts and courses, register students and buy courses. Sql writes
 * straight to the database file for states no page reaches. Browser keeps cookies, follows no
 * redirect and resends ASP.NET hidden fields on each post.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Xunit;

namespace free.Tests;

// Starts the site with the README's command on a new database file, and stops it afterwards.
public sealed class Site : IDisposable
{
    /// <summary>
    /// Every Browser, and the direct HttpClient in the admin tests, resolves its paths against this
    /// root.
    /// </summary>
    public const string Root = "http://127.0.0.1:8080/";
    readonly Process process;
    /// <summary>
    /// A new file for each Site instance; it is passed to start.sh, opened directly by Sql and
    /// deleted in Dispose.
    /// </summary>
    readonly string database = Path.Combine(Path.GetTempPath(), "free-test-" + Guid.NewGuid().ToString("N") + ".db");
    /// <summary>
    /// Shared by all tests and incremented with Interlocked, so parallel calls to Unique never get
    /// the same number.
    /// </summary>
    static int counter;

    public Site()
    {
        string dir = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir)!;
        var start = new ProcessStartInfo("bash", new[] { "start.sh", database }) { WorkingDirectory = dir, RedirectStandardOutput = true, RedirectStandardError = true };
        process = Process.Start(start)!;
        // Both streams are read asynchronously and their lines discarded, so the process never
        // blocks on a full output pipe.
        process.OutputDataReceived += (_, _) => { };
        process.ErrorDataReceived += (_, _) => { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        var deadline = DateTime.Now.AddMinutes(3);
        while (true)
        {
            try
            {
                // A refused connection surfaces as AggregateException from .Result, and polling
                // simply continues.
                if (new Browser().Get("class_chengxu.aspx").Status == HttpStatusCode.OK) break;
            }
            catch (AggregateException) { }
            // The process is killed and the file deleted before throwing, because a constructor
            // that throws is never disposed.
            if (DateTime.Now > deadline || process.HasExited) { Dispose(); throw new Exception("the site did not start"); }
            Thread.Sleep(1000);
        }
    }

    public void Dispose()
    {
        // Kills the children that bash started as well as bash itself.
        process.Kill(entireProcessTree: true);
        process.WaitForExit();
        // Pooled connections opened by Sql would keep the file open; clearing the pools lets
        // File.Delete remove it.
        SqliteConnection.ClearAllPools();
        File.Delete(database);
    }

    /// <summary>
    /// For example, the third call of Unique("课程") at 14:03:07.123 gives 课程3140307123; the counter
    /// separates calls within one run, and the time separates runs.
    /// </summary>
    public static string Unique(string prefix) => prefix + Interlocked.Increment(ref counter) + DateTime.Now.ToString("HHmmssfff");

    // Sets up what no page does: activating a purchase, or an administrator without full rights.
    public void Sql(string sql, params object[] values)
    {
        using var db = new SqliteConnection("Data Source=" + database);
        db.Open();
        using var cmd = db.CreateCommand();
        cmd.CommandText = sql;
        // Values bind to the placeholders $0, $1 and so on, in the order they are passed.
        for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("$" + i, values[i]);
        cmd.ExecuteNonQuery();
    }

    public Browser Admin()
    {
        var admin = new Browser();
        // Asserts the redirect, so a failed admin login fails the calling test at this point.
        Assert.Equal("/admin/default.aspx", admin.Post("admin/denglu.aspx", ("yonghuming", "admin"), ("yonghumima", "admin"), ("queding", "确定")).Location);
        return admin;
    }

    public string AddExpert(Browser admin)
    {
        string name = Unique("专家");
        Assert.Contains("专家注册成功！", admin.Post("class_zhuanjia.aspx", ("xingming", name), ("xingbie", "女"), ("zhicheng", "讲师"), ("xueli", "硕士"), ("email", "e@x.cn"), ("jianli", name + "的简历"), ("Submit1", "注册")).Body);
        return name;
    }

    // Adds a course with its expert and returns the course's id from the catalogue.
    public string AddCourse(Browser admin, string name, string fee = "100", int questions = 0)
    {
        string expert = AddExpert(admin);
        Assert.Contains("书名录入成功！", admin.Post("class_jchshch.aspx", ("mingcheng", name), ("zhuanjia", expert), ("shixian", "10小时"), ("xuefei", fee), ("jieshao", name + "的介绍"), ("Button1", "提交")).Body);
        for (int i = 1; i <= questions; i++)
            Assert.Contains("问题录入成功！", admin.Post("class_jchshch1.aspx", ("mingcheng", name), ("xuhao", i.ToString()), ("neirong", "第" + i + "题"), ("Button2", "提交")).Body);
        // Returns the id from the catalogue link whose text is exactly the name, or an empty
        // string when no such link exists.
        return Regex.Match(new Browser().Get("class_chengxu.aspx").Body, @"jiaocheng_id=(\d+)'>" + name + "<").Groups[1].Value;
    }

    /// <summary>
    /// The form posted by class_register.aspx, with the repeated password equal to the first one;
    /// tijiao is the submit button.
    /// </summary>
    public static (string, string)[] Student(string name, string password = "mima1", string address = "北京路1号") => new[] {
        ("stu_name", name), ("stu_password", password), ("stu_repassword", password), ("stu_sex", "女"), ("stu_nian", "1990"), ("stu_yue", "05"), ("stu_ri", "12"),
        ("stu_city", "上海"), ("stu_idcard", "110101"), ("stu_phone", "5551234"), ("stu_qq", "10001"), ("stu_email", "s@x.cn"), ("stu_address", address), ("tijiao", "提交") };

    // Registers a student, who then holds the login cookie.
    public static Browser Register(string name, string password = "mima1")
    {
        var student = new Browser();
        Assert.Equal("/class_zhucetishi.aspx", student.Post("class_register.aspx", Student(name, password)).Location);
        return student;
    }

    public static Page Buy(Browser student, params string[] ids)
    {
        string grid = student.Get("class_bookinformation.aspx").Body;
        // For each id, finds the first checkbox named ...CheckBook after the cell holding that id;
        // Singleline lets .*? cross line breaks. An id with no row gives a field with an empty
        // name.
        var fields = ids.Select(id => (Regex.Match(grid, "<td>" + id + "</td>.*?name=\"([^\"]+CheckBook)\"", RegexOptions.Singleline).Groups[1].Value, "on")).ToList();
        fields.Add(("Button1", "购买"));
        return student.Post("class_bookinformation.aspx", fields.ToArray());
    }
}

/// <summary>
/// Location is null when the response is not a redirect, and Body is already HTML-decoded.
/// </summary>
public record Page(HttpStatusCode Status, string? Location, string Body);

// A browser: keeps its cookies, follows no redirect, and posts forms with the page's hidden fields.
public class Browser
{
    /// <summary>
    /// Each Browser owns its handler and so its own cookie store; two Browsers never share a login.
    /// </summary>
    readonly HttpClient client = new HttpClient(new SocketsHttpHandler
    {
        AllowAutoRedirect = false,
        // the login cookie holds the student's name as UTF-8 bytes, which a browser sends back as they came
        RequestHeaderEncodingSelector = (_, _) => Encoding.Latin1,
        ResponseHeaderEncodingSelector = (_, _) => Encoding.Latin1,
    }) { BaseAddress = new Uri(Site.Root) };

    public Page Get(string path) => Read(client.GetAsync(path).Result);

    public Page Post(string path, params (string Name, string Value)[] fields) => Post(path, null, fields);

    public Page Post(string path, (string Name, string FileName, byte[] Data)? file, params (string Name, string Value)[] fields)
    {
        // The pattern needs ASP.NET's attribute order type, name, id, value. The given fields
        // follow the hidden ones, so a name supplied both ways is sent twice.
        var values = Regex.Matches(Get(path).Body, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]*\" value=\"([^\"]*)\"")
            .Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, m.Groups[2].Value))
            .Concat(fields.Select(f => new KeyValuePair<string, string>(f.Name, f.Value))).ToList();
        HttpContent content = new FormUrlEncodedContent(values);
        if (file is var (fileField, fileName, data))
        {
            var form = new MultipartFormDataContent();
            // A file switches the post to multipart; every value becomes a text part, followed by
            // the file part.
            foreach (var v in values) form.Add(new StringContent(v.Value), v.Key);
            // as a browser sends it: a part with an empty file name where no file is chosen
            form.Add(new ByteArrayContent(data) { Headers = { ContentDisposition = new ContentDispositionHeaderValue("form-data") { Name = fileField, FileName = "\"" + fileName + "\"" } } });
            content = form;
        }
        return Read(client.PostAsync(path, content).Result);
    }

    /// <summary>
    /// Blocks on each task, and decodes entities so the tests can compare plain text.
    /// </summary>
    static Page Read(HttpResponseMessage response) =>
        new Page(response.StatusCode, response.Headers.Location?.OriginalString, WebUtility.HtmlDecode(response.Content.ReadAsStringAsync().Result));
}

/// <summary>
/// Binds Site as one fixture, created once for all classes in the site collection and disposed
/// after the last of them.
/// </summary>
[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }
