/*
 * Integration tests start the app in memory through one shared WebApplicationFactory and request
 * pages with its HttpClient. They check each page's decoded title and known text, and that every
 * asset URL the home page references answers with OK.
 */
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Chenguang.Tests;

public class PagesTests(WebApplicationFactory<Program> factory) : IClassFixture<WebApplicationFactory<Program>>
{
    private readonly HttpClient client = factory.CreateClient();

    /// <summary>
    /// Takes the text of the first single-line title element and decodes HTML entities; with no
    /// match the result is an empty string.
    /// </summary>
    private static string Title(string html) =>
        WebUtility.HtmlDecode(Regex.Match(html, "<title>(.*?)</title>").Groups[1].Value);

    [Fact]
    public async Task HomePageRendersInTheLayout()
    {
        var html = await client.GetStringAsync("/");

        Assert.Equal("晨光資訊-客製化軟體開發、資訊委外服務，全程智能化系統管理！", Title(html));
        Assert.Contains("主要營運項目", html);
    }

    [Fact]
    public async Task PrivacyPageRendersInTheLayout()
    {
        var html = await client.GetStringAsync("/Home/Privacy");

        Assert.Equal("Privacy Policy", Title(html));
        Assert.Contains("<h1>Privacy Policy</h1>", html);
        Assert.Contains("href=\"/Home/Privacy\"", html);
    }

    [Fact]
    public async Task EveryFileTheHomePageReferencesIsServed()
    {
        var html = await client.GetStringAsync("/");
        // Collects link href values, any src attribute, and CSS url() targets with an optional
        // opening quote.
        var files = Regex.Matches(html, "(?:<link [^>]*href|src)=\"([^\"]+)\"|url\\('?([^')]+)")
            .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value)
            .ToList();

        Assert.Contains("/lib/jquery/dist/jquery.min.js", files);
        foreach (var file in files)
        {
            var response = await client.GetAsync(file);
            Assert.True(response.StatusCode == HttpStatusCode.OK, $"{file}: {response.StatusCode}");
        }
    }
}
