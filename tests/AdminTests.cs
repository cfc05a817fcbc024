/*
 * Drives the running site's admin pages through a Browser, signing in first where a test needs a
 * session. The tests check redirects to the sign-in page, the panels that buttons show and hide,
 * and that uploads which are not images are refused. They also count database sockets left open
 * after page loads, and run an add, change and delete round trip that must show on each public
 * page. They rely on seeded rows such as galeri-test.jpg and the admin account.
 */
using System.Text.RegularExpressions;

public class AdminTests
{
    readonly Browser browser = new();

    [Fact]
    public async Task AdministratorSignsInToTheGalleryPage()
    {
        await browser.SignIn();
        // After sign-in, browser.Url holds the address the redirects ended on, since Read takes it
        // from the final request.
        Assert.EndsWith("/yonetici/admin1.aspx", browser.Url);
        Assert.Contains("/anasayfaResim/galeri-test.jpg", browser.Html);
    }

    [Theory]
    [InlineData("admin", "yanlis")]
    [InlineData("duz", "duz")] // kept in the table as it is, not as its hash
    public async Task WrongPasswordIsRefused(string name, string password)
    {
        Assert.Contains("Hatalı giriş yaptınız..!!", await browser.SignIn(name, password));
        await browser.Get("/yonetici/admin1.aspx");
        // A refused sign-in must leave no session, so the admin page redirects back to sign-in.
        Assert.EndsWith("/yonetici/default.aspx", browser.Url);
    }

    [Theory]
    [InlineData("admin1.aspx")]
    [InlineData("merdivenDuzenle.aspx")]
    [InlineData("korkulukDuzenle.aspx")]
    [InlineData("referansDuzenleme.aspx")]
    public async Task AdminPageSendsAVisitorWithoutSessionToSignIn(string page)
    {
        await browser.Get("/yonetici/" + page);
        Assert.EndsWith("/yonetici/default.aspx", browser.Url);
    }

    [Fact]
    public async Task ButtonsShowAndHideTheAddFormAndTheList()
    {
        await browser.SignIn();
        // Each Click posts the page read last, so the order matters: Button2 shows the file box,
        // Button3 hides it, Button5 hides the gallery list and Button1 shows it again.
        Assert.DoesNotContain("fu_makaleDosya", browser.Html);
        Assert.Contains("fu_makaleDosya", await browser.Click("Button2"));
        Assert.DoesNotContain("fu_makaleDosya", await browser.Click("Button3"));
        Assert.DoesNotContain("galeri-test.jpg", await browser.Click("Button5"));
        Assert.Contains("galeri-test.jpg", await browser.Click("Button1"));
    }

    [Fact]
    public async Task SavingWithNoImageAsksForOne()
    {
        await browser.SignIn();
        await browser.Click("Button2");
        // Saving with no file leaves the add form with its "Resim Ekle!!" button on the page.
        Assert.Contains("value=\"Resim Ekle!!\"", await browser.Click("Button4"));
    }

    [Theory]
    [InlineData("admin1.aspx")]
    [InlineData("merdivenDuzenle.aspx")]
    [InlineData("korkulukDuzenle.aspx")]
    [InlineData("referansDuzenleme.aspx")]
    public async Task AFileThatIsNoImageIsNotSaved(string page)
    {
        await browser.SignIn();
        await browser.Get("/yonetici/" + page);
        await browser.Click("Button2");
        // Browser sends every upload as image/jpeg, so only the .txt extension marks this file as
        // no image, and the reloaded list must not name it.
        Assert.Contains("value=\"Resim Ekle!!\"", await browser.Click("Button4", null, "fu_makaleDosya", "notlar.txt"));
        Assert.DoesNotContain("notlar.txt", await browser.Get("/yonetici/" + page));
    }

    [Fact]
    public async Task AdminPagesGiveBackTheirDatabaseConnections()
    {
        // Client sockets to the database (port 14330 = 37FA) that are still open.
        static int Open() => File.ReadLines("/proc/net/tcp").Count(line => line.Split(' ', StringSplitOptions.RemoveEmptyEntries) is [_, _, var remote, "01", ..] && remote.EndsWith(":37FA"));
        await browser.SignIn();
        var before = Open();
        for (var i = 0; i < 20; i++) await browser.Get("/yonetici/admin1.aspx");
        // The count is taken relative to the sockets open before the loop, so a page that kept one
        // connection open per load would leave about 20 and fail.
        var left = Open() - before;
        Assert.True(left < 10, $"{left} connections left open");
    }

    [Theory]
    [InlineData("admin1.aspx", "anasayfaResimID", "/anasayfaResim/", "/", "", "")]
    [InlineData("merdivenDuzenle.aspx", "merdivenID", "/merdivenler/", "/kullanici/merdivenler.aspx?merdiven=5", "TextBox1=5;TextBox3=KOD-EKLENEN", "TextBox2=5;TextBox4=KOD-DEGISEN")]
    [InlineData("korkulukDuzenle.aspx", "korkulukID", "/korkuluklar/", "/kullanici/korkuluklar.aspx", "", "")]
    [InlineData("referansDuzenleme.aspx", "referansID", "/anasayfaResim/", "/kullanici/referans.aspx", "TextBox2=Eklenen Referans", "TextBox1=Degisen Referans")]
    public async Task AdminAddsChangesAndDeletesWhatThePublicPageShows(string page, string id, string folder, string publicPage, string addBoxes, string changeBoxes)
    {
        // For example, merdivenDuzenle.aspx gives merdivenDuzenle-eklenen.jpg and
        // merdivenDuzenle-degisen.jpg.
        var image = page.Replace(".aspx", "-eklenen.jpg");
        var changed = page.Replace(".aspx", "-degisen.jpg");
        // Boxes turns "TextBox1=5;TextBox3=KOD-EKLENEN" into two entries keyed by control ID, and
        // turns an empty string into an empty dictionary.
        Dictionary<string, string> Boxes(string boxes) =>
            boxes.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(box => box.Split('=')).ToDictionary(box => box[0], box => box[1]);
        await browser.SignIn();
        await browser.Get("/yonetici/" + page);
        await browser.Click("Button2");
        var list = await browser.Click("Button4", Boxes(addBoxes), "fu_makaleDosya", image);
        Assert.EndsWith("/yonetici/" + page, browser.Url);
        Assert.Contains(folder + image, list);
        // The file is served back with exactly the bytes Browser uploaded, "image " followed by
        // its name.
        Assert.Equal("image " + image, await browser.Get(folder + image));
        Assert.Contains(folder + image, await browser.Get(publicPage));
        // browser.Html still holds the public page read just above.
        Assert.All(Boxes(addBoxes).Values, text => Assert.Contains(text, browser.Html));

        // The row ID comes from the first edit link after the new image's name; the link is
        // HTML-encoded, hence &amp;, and Singleline lets .*? cross lines.
        var row = Regex.Match(list, Regex.Escape(image) + $".*?islem=degistir&amp;{id}=(\\d+)", RegexOptions.Singleline).Groups[1].Value;
        await browser.Get($"/yonetici/{page}?islem=degistir&{id}={row}");
        await browser.Click("Button7", Boxes(changeBoxes), "fuDosya", changed);
        var shown = await browser.Get(publicPage);
        Assert.Contains(folder + changed, shown);
        Assert.All(Boxes(changeBoxes).Values, text => Assert.Contains(text, shown));
        // After the change, the old image must be gone from the public page, not only joined by
        // the new one.
        Assert.DoesNotContain(image, shown);

        await browser.Get($"/yonetici/{page}?islem=sil&{id}={row}");
        Assert.DoesNotContain(changed, await browser.Get(publicPage));
    }
}
