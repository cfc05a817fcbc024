using System.Net;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;

// Uses the site that the test command started, as a browser does: cookies, redirects, and form posts
// that carry back the page's hidden fields and the name of the button clicked.
sealed class Browser
{
    readonly HttpClient http = new(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = new Uri("http://127.0.0.1:8080") };
    public string Url { get; private set; } = "";
    public string Html { get; private set; } = "";

    public async Task<string> Get(string url) => await Read(await http.GetAsync(url));

    public async Task<string> SignIn(string name = "admin", string password = "admin")
    {
        await Get("/yonetici/default.aspx");
        return await Click("Button1", new() { ["TextBox1"] = name, ["TextBox2"] = password });
    }

    // Clicks the button with that ID on the page last read, with these text boxes and, if named, a file chosen in fileBox.
    public async Task<string> Click(string button, Dictionary<string, string>? boxes = null, string? fileBox = null, string? fileName = null)
    {
        var form = new MultipartFormDataContent();
        void Add(HttpContent content, string name, string? file = null)
        {
            if (file == null) form.Add(content, $"\"{name}\"");
            else form.Add(content, $"\"{name}\"", $"\"{file}\"");
        }
        foreach (Match hidden in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
            Add(new StringContent(WebUtility.HtmlDecode(hidden.Groups[2].Value)), hidden.Groups[1].Value);
        foreach (var (id, text) in boxes ?? [])
            Add(new StringContent(text), Name(id));
        Add(new StringContent("x"), Name(button));
        if (fileBox != null)
        {
            var image = new ByteArrayContent(System.Text.Encoding.ASCII.GetBytes("image " + fileName));
            image.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
            Add(image, Name(fileBox), fileName);
        }
        var action = WebUtility.HtmlDecode(Regex.Match(Html, "<form method=\"post\" action=\"([^\"]*)\"").Groups[1].Value);
        return await Read(await http.PostAsync(new Uri(new Uri(Url), action), form));
    }

    string Name(string id) => Regex.Match(Html, $"name=\"([^\"]*\\${id})\"") is { Success: true } m ? m.Groups[1].Value : throw new InvalidOperationException($"no {id} on {Url}");

    async Task<string> Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage!.RequestUri!.ToString();
        Html = await response.Content.ReadAsStringAsync();
        Assert.True(response.IsSuccessStatusCode, $"{Url}: {(int)response.StatusCode}\n{Html}");
        return Html;
    }
}
