/*
 * These tests drive the running site over plain HTTP and read its HTML with regular expressions
 * instead of a browser. Post replays a WebForms postback by sending back every hidden and text
 * input and the selected option of each drop-down, then laying the chosen fields on top, so a
 * click or list change is sent as a browser would send it. Search chains two postbacks, because a
 * state's cities appear only after its list posts back. All tests share one client that does not
 * follow redirects, and the expected ads, states and cities come from the seeded data.
 */
using System.Net;
using System.Text.RegularExpressions;
using MySqlConnector;
using Xunit;

// Drives the site that start.sh runs, over HTTP as a browser would; the ads come from tests/ads.sql
public class SiteTests
{
    /// <summary>
    /// Redirects are not followed, so Response.Redirect answers can be checked through their
    /// Location header, as the More Info and Register tests do.
    /// </summary>
    static readonly HttpClient Http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri("http://127.0.0.1:8080/") };
    /// <summary>
    /// With four residential matches at three to a page, these fill page one and resi-4 sits alone
    /// on page two.
    /// </summary>
    static readonly string[] ResidentialMatches = { "resi-1", "resi-2", "resi-3" };

    /// <summary>
    /// Blocks on the task; GetStringAsync throws on a status that is not a success.
    /// </summary>
    static string Get(string url) => Http.GetStringAsync(url).Result;

    static string Attr(string tag, string name)
    {
        // The leading \b keeps a name like value from matching inside a longer attribute name
        // ending in it.
        Match m = Regex.Match(tag, $"\\b{name}=\"([^\"]*)\"");
        // An absent attribute gives "", so a field with no value is posted empty; decoding turns
        // HTML entities back into the raw characters a browser would post.
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : "";
    }

    /// <summary>
    /// Runs from the id to the nearest closing select or table, scoping a drop-down or a DataList's
    /// table; an unknown id gives "", so Options and Ads then return empty lists.
    /// </summary>
    static string Section(string html, string id) => Regex.Match(html, $"id=\"{id}\".*?</(select|table)>", RegexOptions.Singleline).Value;

    /// <summary>
    /// Placeholder entries such as "--Select State--" are included, in page order.
    /// </summary>
    static List<string> Options(string html, string id) => Regex.Matches(Section(html, id), ">([^<]*)</option>").Select(m => m.Groups[1].Value).ToList();

    // The ads a DataList shows, by their descriptions
    static List<string> Ads(string html, string id) => Regex.Matches(Section(html, id), @"\b(resi|com|lux)-\d").Select(m => m.Value).ToList();

    // The pager buttons shown, of the section whose buttons end in n
    static List<string> Pager(string html, string n) => Regex.Matches(html, $"name=\"(btn(first|prev|next|last){n})\"").Select(m => m.Groups[1].Value).ToList();

    // The name of the button with that text on an ad of a DataList
    static string Button(string html, string id, string ad, string text) => Regex.Match(Section(html, id), $"{ad}\\s*<input.*?name=\"([^\"]+)\" value=\"{text}\"").Groups[1].Value;

    // Posts the page back with every field as it stands, then the given name/value pairs; a drop-down's value is given by its text
    static HttpResponseMessage Post(string url, string html, params string[] fields)
    {
        // Keyed by field name, so a later write replaces an earlier one and the given fields win
        // over the page's own values.
        var form = new Dictionary<string, string>();
        // Submit inputs are not matched, so no button counts as clicked unless it is named in
        // fields.
        foreach (Match m in Regex.Matches(html, "<input type=\"(hidden|text)\"[^>]*>"))
            form[Attr(m.Value, "name")] = Attr(m.Value, "value");
        foreach (Match m in Regex.Matches(html, "<select name=\"(\\w+)\".*?</select>", RegexOptions.Singleline))
        {
            var options = Regex.Matches(m.Value, "<option[^>]*>").Select(o => o.Value).ToList();
            // As in a browser, the selected option is sent, or the first one when none is marked.
            form[m.Groups[1].Value] = Attr(options.FirstOrDefault(o => o.Contains("selected=")) ?? options.First(), "value");
        }
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Looks up an option with that text in the element of that id; when found its value is
            // posted, otherwise the text itself, which is how text boxes, buttons and
            // __EVENTTARGET get their values. Example: DropDownList2 with Maharashtra posts that
            // option's value, while Button1 with Search posts Search, which the server reads as
            // that button's click.
            Match option = Regex.Match(Section(html, fields[i]), $"<option[^>]*value=\"([^\"]*)\">{fields[i + 1]}</option>");
            form[fields[i]] = option.Success ? option.Groups[1].Value : fields[i + 1];
        }
        return Http.PostAsync(url, new FormUrlEncodedContent(form)).Result;
    }

    /// <summary>
    /// Every postback here goes to the search page and returns its body.
    /// </summary>
    static string PostPage(string html, params string[] fields) => Post("Buyer_Default.aspx", html, fields).Content.ReadAsStringAsync().Result;

    // Chooses a state, which posts back to fill the cities, then posts the given fields
    static string Search(string stateList, string state, params string[] fields)
    {
        // Setting __EVENTTARGET to the state list raises its change event as an auto postback
        // would; the second post then picks the city from the refreshed page, where its options
        // first appear.
        string page = PostPage(Get("Buyer_Default.aspx"), stateList, state, "__EVENTTARGET", stateList);
        return PostPage(page, fields);
    }

    [Fact]
    public void DetailsPageShowsTheAdOfItsPID()
    {
        // The ad shown depends only on the PID in the query.
        string residential = Get("Seller/Default.aspx?PID=101");
        string commercial = Get("Seller/Default.aspx?PID=201");
        Assert.Contains("Mumbai", residential);
        Assert.Contains("resi-1", residential);
        Assert.DoesNotContain("com-1", residential);
        Assert.Contains("Bengaluru", commercial);
        Assert.Contains("com-1", commercial);
        Assert.DoesNotContain("resi-1", commercial);
        // A missing or non-numeric PID shows no ad at all.
        Assert.DoesNotContain("Ad No", Get("Seller/Default.aspx") + Get("Seller/Default.aspx?PID=abc"));
    }

    [Fact]
    public void Default2AnswersWithItsForm()
    {
        // GetAsync is used instead of Get so the status code can be asserted.
        HttpResponseMessage answer = Http.GetAsync("Default2.aspx").Result;
        Assert.Equal(HttpStatusCode.OK, answer.StatusCode);
        Assert.Contains("<form", answer.Content.ReadAsStringAsync().Result);
    }

    [Fact]
    public void SearchPageOpensWithStatesCategoriesAndEveryAd()
    {
        string page = Get("Buyer_Default.aspx");
        foreach (string id in new[] { "DropDownList2", "DropDownList9", "DropDownList15" })
            Assert.Equal(new[] { "--Select State--", "Maharashtra", "Karnataka", "Gujarat" }, Options(page, id));
        Assert.Equal(new[] { "Select Category", "Apartment", "Independent House" }, Options(page, "DropDownList3"));
        Assert.Equal(new[] { "Select Category", "Office", "Shop" }, Options(page, "DropDownList11"));
        Assert.Equal(new[] { "Select Category", "Villa", "Penthouse" }, Options(page, "DropDownList17"));
        foreach (string id in new[] { "DataList1", "DataList2", "DataList3" })
            Assert.Equal(13, Ads(page, id).Distinct().Count());
    }

    [Fact]
    public void ChoosingAStateFillsItsCitiesOnly()
    {
        string page = Get("Buyer_Default.aspx");
        // Each post starts from the fresh page, so one state's choice cannot leak into the next.
        Assert.Equal(new[] { "--Select City--", "Mumbai", "Pune" }, Options(PostPage(page, "DropDownList2", "Maharashtra", "__EVENTTARGET", "DropDownList2"), "DropDownList1"));
        Assert.Equal(new[] { "--Select City--", "Bengaluru", "Mysuru" }, Options(PostPage(page, "DropDownList9", "Karnataka", "__EVENTTARGET", "DropDownList9"), "DropDownList10"));
        Assert.Equal(new[] { "--Select City--", "Ahmedabad", "Surat" }, Options(PostPage(page, "DropDownList15", "Gujarat", "__EVENTTARGET", "DropDownList15"), "DropDownList16"));
    }

    [Fact]
    public void ResidentialSearchShowsTheMatchesThreeToAPage()
    {
        string first = Search("DropDownList2", "Maharashtra", "DropDownList7", "Sale", "DropDownList1", "Mumbai", "DropDownList3", "Apartment",
            "DropDownList4", "2 BHK", "TextBox1", "5000000", "TextBox2", "2000000", "Button1", "Search");
        Assert.Equal(ResidentialMatches, Ads(first, "DataList1"));
        // Page one offers only Next and Last, and page two only First and Prev.
        Assert.Equal(new[] { "btnnext1", "btnlast1" }, Pager(first, "1"));

        string second = PostPage(first, "btnnext1", "Next");
        Assert.Equal(new[] { "resi-4" }, Ads(second, "DataList1"));
        Assert.Equal(new[] { "btnfirst1", "btnprev1" }, Pager(second, "1"));
        Assert.Equal(ResidentialMatches, Ads(PostPage(second, "btnprev1", "Prev"), "DataList1"));
        Assert.Equal(ResidentialMatches, Ads(PostPage(second, "btnfirst1", "First"), "DataList1"));
        // Last from page one goes straight to page two.
        Assert.Equal(new[] { "resi-4" }, Ads(PostPage(first, "btnlast1", "Last"), "DataList1"));

        // A new search opens at its first page; one without matches empties the list
        Assert.Equal(ResidentialMatches, Ads(PostPage(second, "Button1", "Search"), "DataList1"));
        // TextBox2 still holds 2000000 from the page, so 100 in TextBox1 leaves no ad in range.
        string none = PostPage(second, "TextBox1", "100", "Button1", "Search");
        Assert.Empty(Ads(none, "DataList1"));
        Assert.Empty(Pager(none, "1"));
        Assert.Contains("alert('No Property Found')", none);

        // Searches in the commercial list leave the residential pages as they were
        string commercial = PostPage(PostPage(first, "DropDownList9", "Karnataka", "__EVENTTARGET", "DropDownList9"),
            "DropDownList10", "Bengaluru", "DropDownList11", "Office", "TextBox5", "9000000", "TextBox6", "1000000", "Button2", "Search");
        // The residential page position is carried through the commercial postbacks, so Last still
        // reaches resi-4.
        string last = PostPage(commercial, "btnlast1", "Last");
        Assert.Equal(new[] { "resi-4" }, Ads(last, "DataList1"));
        // A commercial search from page two leaves the residential list there, so Prev returns to
        // page one.
        Assert.Equal(ResidentialMatches, Ads(PostPage(PostPage(last, "Button2", "Search"), "btnprev1", "Prev"), "DataList1"));
    }

    [Fact]
    public void CommercialAndLuxuriousSearchesFillTheirOwnLists()
    {
        string commercial = Search("DropDownList9", "Karnataka", "DropDownList8", "Sale", "DropDownList10", "Bengaluru", "DropDownList11", "Office",
            "TextBox5", "9000000", "TextBox6", "1000000", "Button2", "Search");
        Assert.Equal(new[] { "com-1" }, Ads(commercial, "DataList2"));
        // A single match fits one page, so no pager is drawn.
        Assert.Empty(Pager(commercial, "2"));

        string luxurious = Search("DropDownList15", "Gujarat", "DropDownList12", "Sale", "DropDownList16", "Ahmedabad", "DropDownList17", "Villa",
            "DropDownList18", "3 BHK", "TextBox3", "30000000", "TextBox4", "1000000", "Button3", "Search");
        Assert.Equal(new[] { "lux-1" }, Ads(luxurious, "DataList3"));
        // With an empty suffix only buttons named exactly btnfirst, btnprev, btnnext or btnlast
        // match, the names the luxurious pager uses.
        Assert.Empty(Pager(luxurious, ""));
    }

    [Fact]
    public void SearchWithoutStateCityOrPriceAsksForThem()
    {
        string page = Get("Buyer_Default.aspx");
        string noState = PostPage(page, "Button1", "Search");
        Assert.Contains("alert('Please Select Proper State,City')", noState);
        // A refused search leaves the list as it was.
        Assert.Equal(Ads(page, "DataList1"), Ads(noState, "DataList1"));
        Assert.Contains("alert('Please Select Proper State,City')", Search("DropDownList15", "Gujarat", "Button3", "Search"));
        Assert.Contains("alert('Please Enter Proper Price')", Search("DropDownList2", "Maharashtra", "DropDownList1", "Mumbai", "Button1", "Search"));
        Assert.Contains("alert('Please Enter Proper Price')", Search("DropDownList9", "Karnataka", "DropDownList10", "Bengaluru", "TextBox5", "abc", "TextBox6", "1", "Button2", "Search"));
        // A price counts as improper when a box is left empty or holds text that is not a number.
        Assert.Contains("alert('Please Enter Proper Price')", Search("DropDownList15", "Gujarat", "DropDownList16", "Surat", "TextBox3", "1000", "Button3", "Search"));
    }

    [Fact]
    public void MoreInfoOpensTheDetailsOfThatAd()
    {
        string page = Get("Buyer_Default.aspx");
        foreach (var (list, ad, id) in new[] { ("DataList1", "resi-2", 102), ("DataList2", "com-2", 202), ("DataList3", "lux-2", 40000) })
        {
            // Posting the button's name as a field acts as its click; the redirect is read from
            // Location, not followed.
            Uri details = Post("Buyer_Default.aspx", page, Button(page, list, ad, "More Info"), "More Info").Headers.Location;
            Assert.EndsWith("Seller/Default.aspx?PID=" + id, details.ToString());
            Assert.Contains(ad, Get(details.ToString()));
        }
    }

    [Fact]
    public void BookSendsTheBuyerToRegister()
    {
        string page = Get("Buyer_Default.aspx");
        foreach (var (list, ad) in new[] { ("DataList1", "resi-1"), ("DataList2", "com-1"), ("DataList3", "lux-1") })
            Assert.Contains("alert('You Need to Register For Book Property');if (r==undefined){window.location='Register.aspx';}", PostPage(page, Button(page, list, ad, "Book"), "Book"));
    }

    [Fact]
    public void RegisterSavesTheBuyerAndGoesBackToTheSearch()
    {
        // A fresh address lets this run's row be found however many rows earlier runs left.
        string email = Guid.NewGuid() + "@example.com";
        HttpResponseMessage answer = Post("Register.aspx", Get("Register.aspx"), "TextBox1", "Asha", "TextBox2", email, "TextBox3", "9876543210", "Button1", "Register");
        Assert.EndsWith("Buyer_Default.aspx", answer.Headers.Location.ToString());

        using var con = new MySqlConnection("Server=localhost;Database=propertydb;User ID=propertyuser;Password=propertypass");
        con.Open();
        // CONCAT joins name and mobile, so one scalar checks both columns.
        var cmd = new MySqlCommand("SELECT CONCAT(name, ' ', mobile) FROM buyer WHERE email=@email", con);
        cmd.Parameters.AddWithValue("@email", email);
        // ExecuteScalar gives the first column of the first row, or null when no row matched.
        Assert.Equal("Asha 9876543210", cmd.ExecuteScalar());
    }
}
