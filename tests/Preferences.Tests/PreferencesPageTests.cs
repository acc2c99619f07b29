/*
 * Tests the preferences page end to end over HTTP. Each test first writes the SystemSettings and
 * BrowserExtensionURLs rows it needs straight into the database, then requests the page and checks
 * the returned HTML with regular expressions. Postbacks are rebuilt from the previous response's
 * markup, so they carry its view state and event fields as a browser would. xUnit runs the tests
 * of one class one after another, and each test rewrites the shared rows it reads first. The
 * decryption test calls SiteSpecific_Encryption in process instead.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using Xunit;

// Runs against the page that `./run start` serves, and the database behind it.
public class PreferencesPageTests
{
    private const string PageUrl = "http://127.0.0.1:8091/preferences/default.aspx";

    // "Secret-1", encrypted with openssl (README) for web.config's SiteSecret and RandomNumber 4242.
    private const string EncryptedSecret = "A5jSgXzmlZLmaaYBZVbJgUYXilE/nEyCaEUDXZ8bUiI=";

    /// <summary>
    /// One static client is reused for every request, as HttpClient is designed to be shared.
    /// </summary>
    private static readonly HttpClient Client = new HttpClient();

    private static object Execute(string sql, params object[] values)
    {
        using (NpgsqlConnection connection = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SiteDatabase"].ConnectionString))
        {
            connection.Open();
            using (NpgsqlCommand command = new NpgsqlCommand(sql, connection))
            {
                for (int index = 0; index < values.Length; index++)
                    command.Parameters.AddWithValue("p" + index, values[index]);
                return command.ExecuteScalar();
            }
        }
    }

    private static void WriteSettings(bool adAuthentication, bool mobileAccess)
    {
        // Deleting first leaves exactly one settings row. @p3 fills both Password and
        // SessionLauncherPassword, so both hold the secret that decrypts only with RandomNumber
        // 4242.
        Execute("DELETE FROM \"SystemSettings\"; INSERT INTO \"SystemSettings\" (\"ADAuthentication\", \"ADDomain\", \"RandomNumber\", \"Password\", \"MobileAccess\", \"ColorTheme\", \"SessionLauncher\", \"SessionLauncherPassword\") VALUES (@p0, @p1, @p2, @p3, @p4, @p5, TRUE, @p3)",
            adAuthentication, "corp.example.org", 4242, EncryptedSecret, mobileAccess, "Teal");
    }

    private static string Send(HttpRequestMessage request)
    {
        // The test blocks on .Result. Any non-success status throws here, so a server error fails
        // the test before any assertion runs.
        HttpResponseMessage response = Client.SendAsync(request).Result;
        response.EnsureSuccessStatusCode();
        return response.Content.ReadAsStringAsync().Result;
    }

    private static string GetPage()
    {
        return Send(new HttpRequestMessage(HttpMethod.Get, PageUrl));
    }

    private static string Attribute(string tag, string name)
    {
        // The leading space stops a name such as name from matching inside data-name. The value is
        // HTML-decoded, and an absent attribute gives null.
        Match attribute = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
        return attribute.Success ? WebUtility.HtmlDecode(attribute.Groups[1].Value) : null;
    }

    // Posts the page's form back as a browser would: its enabled inputs, checked options and selected items, with
    // the given event and changed fields (name, value, ...).
    private static string PostBack(string page, string eventTarget, string eventArgument, params string[] fields)
    {
        Dictionary<string, string> form = new Dictionary<string, string>();
        // This also copies hidden inputs such as __VIEWSTATE, so the post carries the page's saved
        // state.
        foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
        {
            string tag = input.Value;
            // Disabled inputs are skipped, and radios or checkboxes are kept only when checked, as
            // browsers submit them. A checked one without a value posts "on". Keys are names, so a
            // later input with the same name overwrites an earlier one.
            if (!tag.Contains("disabled=") && (!Regex.IsMatch(tag, "type=\"(radio|checkbox)\"") || tag.Contains("checked=")))
                form[Attribute(tag, "name")] = Attribute(tag, "value") ?? (tag.Contains("checked=") ? "on" : "");
        }
        // The lazy match stops at each select's own closing tag. The value is taken from the first
        // option whose attributes begin with selected=, and is null when none is marked.
        foreach (Match select in Regex.Matches(page, "<select .*?</select>", RegexOptions.Singleline))
            form[Attribute(select.Value, "name")] = Attribute(Regex.Match(select.Value, "<option selected=[^>]*>").Value, "value");
        // These are the fields ASP.NET's __doPostBack fills. The target's unique name picks the
        // control whose RaisePostBackEvent runs; for example, RadTabStrip1 with "4" selects the
        // fifth page view.
        form["__EVENTTARGET"] = eventTarget;
        form["__EVENTARGUMENT"] = eventArgument;
        // The fields are read in name, value pairs. An odd count throws on the last name.
        for (int index = 0; index < fields.Length; index += 2)
            form[fields[index]] = fields[index + 1];
        return Send(new HttpRequestMessage(HttpMethod.Post, PageUrl) { Content = new FormUrlEncodedContent(form) });
    }

    private static string Tag(string page, string id)
    {
        // Gives an empty string when no tag has that id. Contains checks then fail, but
        // DoesNotContain checks pass without proving anything.
        return Regex.Match(page, "<[^>]* id=\"" + id + "\"[^>]*>").Value;
    }

    [Fact]
    public void PageShowsTheStoredSettingsOnTheirTabs()
    {
        WriteSettings(adAuthentication: true, mobileAccess: false);
        string page = GetPage();

        Assert.Contains("checked=\"checked\"", Tag(page, "ADAuthentication"));
        Assert.Contains("value=\"corp.example.org\"", Tag(page, "ADDomainDNSEntry"));
        Assert.DoesNotContain("disabled", Tag(page, "ADDomainDNSEntry"));
        Assert.Contains("value=\"********\"", Tag(page, "ADPassword"));
        Assert.Contains("value=\"********\"", Tag(page, "SessionLauncherPassword"));
        // The secret must appear neither in the HTML nor in the Base64-decoded view state, where a
        // control's value could otherwise persist.
        Assert.DoesNotContain("Secret-1", page + Encoding.UTF8.GetString(Convert.FromBase64String(Attribute(Tag(page, "__VIEWSTATE"), "value"))));
        Assert.Contains("checked=\"checked\"", Tag(page, "DoNotEnableMobileAccess"));
        // With mobile access off, the PIN box is not rendered at all, rather than only hidden.
        Assert.DoesNotContain("id=\"MobileAccessPin\"", page);
        string themes = Regex.Match(page, "<select name=\"ColorThemeCombo\".*?</select>", RegexOptions.Singleline).Value;
        Assert.Equal(9, Regex.Matches(themes, "<option").Count);
        Assert.Contains("<option selected=\"selected\" value=\"Teal\">", themes);

        // At first only the home view is visible. Posting tab 4 must reveal
        // AuthenticationOptionsPage and hide HomePage, and the domain field must still show the
        // stored value after the round trip.
        Assert.Contains("display:none", Tag(page, "AuthenticationOptionsPage"));
        page = PostBack(page, "RadTabStrip1", "4");
        Assert.DoesNotContain("display:none", Tag(page, "AuthenticationOptionsPage"));
        Assert.Contains("display:none", Tag(page, "HomePage"));
        Assert.Contains("value=\"corp.example.org\"", Tag(page, "ADDomainDNSEntry"));
    }

    [Fact]
    public void AdAuthenticationOffDisablesTheAdFieldsAndMobileAccessOnShowsItsOptions()
    {
        WriteSettings(adAuthentication: false, mobileAccess: true);
        string page = GetPage();

        Assert.Contains("checked=\"checked\"", Tag(page, "PasswordStateAuthentication"));
        // With AD authentication off, all four AD fields render disabled, which also keeps
        // PostBack from submitting them.
        foreach (string id in new[] { "ADDomainDNSEntry", "ADNetBiosDomainName", "ADUsername", "ADPassword" })
            Assert.Contains("disabled=\"disabled\"", Tag(page, id));
        Assert.Contains("id=\"MobileAccessPin\"", page);
    }

    [Fact]
    public void Decrypt2FAKeyGivesTheSecretOnlyForTheRowsRandomNumber()
    {
        Assert.Equal("Secret-1", SiteSpecific_Encryption.Decrypt2FAKey(4242, EncryptedSecret));
        Assert.Equal("", SiteSpecific_Encryption.Decrypt2FAKey(4242, ""));
        string decrypted = null;
        // Another RandomNumber derives another key, which usually fails the PKCS7 padding check
        // and throws. Record.Exception swallows that, so the test passes either way as long as the
        // secret is not returned.
        Record.Exception(() => decrypted = SiteSpecific_Encryption.Decrypt2FAKey(4243, EncryptedSecret));
        Assert.NotEqual("Secret-1", decrypted);
    }

    [Fact]
    public void DeleteInAUrlsActionsMenuRemovesJustThatUrl()
    {
        WriteSettings(adAuthentication: false, mobileAccess: false);
        // SettingID is left to the database, so the rows are told apart by URL only.
        Execute("DELETE FROM \"BrowserExtensionURLs\"; INSERT INTO \"BrowserExtensionURLs\" (\"URL\") VALUES (@p0), (@p1)", "first.example.org", "second.example.org");
        string page = GetPage();
        Assert.Contains("first.example.org", page);
        Assert.Contains("second.example.org", page);

        // Takes the first menu postback link inside the grid; &#39; is the HTML-encoded quote. Its
        // argument "0:0" is the first child of the first top-level item, following RadMenu's
        // colon-joined index path.
        Match delete = Regex.Match(page, @"__doPostBack\(&#39;(RadGrid1\$\w+\$RadMenu1)&#39;,&#39;([\d:]+)&#39;\)");
        Assert.Equal("0:0", delete.Groups[2].Value);
        page = PostBack(page, delete.Groups[1].Value, delete.Groups[2].Value);

        Assert.DoesNotContain("first.example.org", page);
        Assert.Contains("second.example.org", page);
        // string_agg over what remains shows that the database itself, not just the page, lost
        // only the first URL.
        Assert.Equal("second.example.org", Execute("SELECT string_agg(\"URL\", ',') FROM \"BrowserExtensionURLs\""));
    }

    [Fact]
    public void SaveReportsANumberFieldThatIsNotANumber()
    {
        WriteSettings(adAuthentication: false, mobileAccess: true);
        string page = GetPage();
        // Singleline lets .*? span the line breaks inside the validation summary div.
        const string summary = "id=\"ValidationSummary1\"[^>]*>(.*?)</div>";

        // Both posts start from the same first page, so the valid value 25 is checked without any
        // state left over from the failed post.
        Assert.Equal("<ul><li>Please enter a positive integer value for the number of search records to return</li></ul>",
            Regex.Match(PostBack(page, "SaveButton", "", "MobileMaxRecords", "abc"), summary, RegexOptions.Singleline).Groups[1].Value.Trim());
        Assert.Equal("", Regex.Match(PostBack(page, "SaveButton", "", "MobileMaxRecords", "25"), summary, RegexOptions.Singleline).Groups[1].Value.Trim());
    }
}
