/*
 * Checks the public side: a node saved with a Url is served as HTML at "/" plus that Url, with its
 * title as a heading and its Markdown article rendered, while unknown paths give 404. Page saves
 * one such node titled About us, fetches it and asserts 200 before returning the body. The sitemap
 * tests show that a <sitemap> block in an article is replaced by the partial view whose path it
 * contains, or by an HTML comment when the path is empty.
 */
using System.Net;

namespace QuaraNo.Cms.Portal.Nodes.Tests;

public class PublicPageTests
{
    private static async Task<string> Page(CmsHost host, string url, string article)
    {
        await host.Post("StructureSaveNode", new { Title = "About us", Url = url, ContentType = "CmsPage", ArticleFormat = "Markdown", Article = article });
        var response = await host.Client.GetAsync("/" + url);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        return await response.Content.ReadAsStringAsync();
    }

    [Fact]
    public async Task ANodeIsShownAtItsUrl()
    {
        using var host = new CmsHost();

        var html = await Page(host, "about", "We *are* here");

        Assert.Contains("<h1>About us</h1>", html);
        Assert.Contains("<p>We <em>are</em> here</p>", html);
    }

    [Fact]
    public async Task AnUnknownUrlIsNotFound()
    {
        using var host = new CmsHost();
        await host.Post("StructureSaveNode", new { Title = "About us", Url = "about", ContentType = "CmsPage" });

        var response = await host.Client.GetAsync("/nothing-here");

        Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
    }

    [Fact]
    public async Task ASitemapBlockRendersThePartialItNames()
    {
        using var host = new CmsHost();
        await host.Post("StructureSaveNode", new { Title = "Home", Url = "home", ContentType = "CmsPage" });
        // Team is saved under Home (PkId 1), so the sitemap nests it inside Home's list.
        await host.Post("StructureSaveNode", new { Title = "Team", Url = "home/team", PkId = 1, ContentType = "CmsPage" });

        // The About us page saved by Page becomes node 3, and the rendered sitemap links it too.
        var html = await Page(host, "about", "Intro\n\n<sitemap>~/Portal/Views/Node/Sitemap.cshtml</sitemap>\n\nEnd");

        Assert.Matches("<nav class=\"sitemap\">\\s*<ul>\\s*<li>\\s*<a href=\"/home\">Home</a>\\s*<ul>\\s*<li>\\s*<a href=\"/home/team\">Team</a>", html);
        Assert.Contains("<a href=\"/about\">About us</a>", html);
        Assert.Contains("<p>End</p>", html);
        // The block must be replaced by the partial, not shown as escaped text.
        Assert.DoesNotContain("sitemap&gt;", html);
    }

    [Fact]
    public async Task AnEmptySitemapBlockGivesAComment()
    {
        using var host = new CmsHost();

        var html = await Page(host, "about", "<sitemap></sitemap>");

        Assert.Contains("<!-- Viewpath for sitemap not set -->", html);
    }
}
