/// <summary>
/// Checks that public pages, read without signing in, show their seeded rows along with the
/// layout's link to stair category 5. The stairs page filtered by merdiven=4 must show that
/// category's code and not KOD-BIR; without the filter it must show bir.jpg and KOD-IKI but not the
/// fourth category's code.
/// </summary>
public class PublicPagesTests
{
    readonly Browser browser = new();

    [Theory]
    [InlineData("/", "/anasayfaResim/galeri-test.jpg")]
    [InlineData("/kullanici/korkuluklar.aspx", "/korkuluklar/korkuluk-test.jpg")]
    [InlineData("/kullanici/referans.aspx", "Test Referans")]
    [InlineData("/kullanici/iletisim.aspx", "İletişim")]
    public async Task PageShowsItsRowsInTheSiteLayout(string page, string shown)
    {
        var html = await browser.Get(page);
        Assert.Contains(shown, html);
        Assert.Contains("merdivenler.aspx?merdiven=5", html);
    }

    [Fact]
    public async Task StairsShowTheCategoryAskedForOrElseTheFirstThree()
    {
        var fourth = await browser.Get("/kullanici/merdivenler.aspx?merdiven=4");
        Assert.Contains("KOD-DORT", fourth);
        Assert.DoesNotContain("KOD-BIR", fourth);
        var all = await browser.Get("/kullanici/merdivenler.aspx");
        Assert.Contains("/merdivenler/bir.jpg", all);
        Assert.Contains("KOD-IKI", all);
        Assert.DoesNotContain("KOD-DORT", all);
    }
}
