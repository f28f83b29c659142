/*
 * Each test checks list nodes, meaning structure nodes of content type ListNode, together with
 * their articles and RSS, promotion and related-node settings, by posting to CmsNodes actions.
 * HostWithListNodes saves three structure nodes in a fixed order, so the tests can use ids 1 to 3:
 * 1 and 3 are list nodes and 2 is a plain page. The tests expect the first article saved
 * afterwards to get id 4, so articles are expected to be numbered after those three nodes. The
 * page and the missing id give the refusal cases.
 */
using System.Net;
using System.Text.Json;

namespace QuaraNo.Cms.Portal.Nodes.Tests;

public class ListNodeTests
{
    /// <summary>A host with list node 1 ("News"), page 2 ("Home") and list node 3 ("Events").</summary>
    private static async Task<CmsHost> HostWithListNodes()
    {
        // The caller owns the host and disposes it through its using statement.
        var host = new CmsHost();
        // The answers are ignored. Only the order matters, because it fixes the ids 1, 2 and 3.
        await host.Post("StructureSaveNode", new { Title = "News", ContentType = "ListNode" });
        await host.Post("StructureSaveNode", new { Title = "Home", ContentType = "CmsPage" });
        await host.Post("StructureSaveNode", new { Title = "Events", ContentType = "ListNode" });
        return host;
    }

    private static Task<JsonElement> SaveArticle(CmsHost host, object article) => host.Post("ListArticleSave", article);

    /// <summary>
    /// This reads the Title of every item in Data and throws if Data is not an array.
    /// </summary>
    private static string[] Titles(JsonElement answer) =>
        answer.GetProperty("Data").EnumerateArray().Select(item => item.GetProperty("Title").GetString()).ToArray();

    [Fact]
    public async Task TheListEditorRendersItsListAndTheThreeForms()
    {
        using var host = new CmsHost();

        var html = await host.Client.GetStringAsync("/CmsNodes/ListEditor");

        // The editor is expected to render the list plus three registered forms, namely the
        // articles, their tabs with the upload button, and the RSS form. Markup inside the forms
        // appears JSON-escaped.
        Assert.Contains("$ul.autoLoadMore($.extend({\"url\":\"/CmsNodes/ListEditorOverview\"", html);
        Assert.Contains("registerForm(\"listNodeArticles\", \"", html);
        Assert.Contains("\\u0022url\\u0022:\\u0022/CmsNodes/ListArticles\\u0022", html);
        Assert.Contains("registerForm(\"listNodeArticlesTabs\", \"", html);
        Assert.Contains("id=\\u0022bttnUploadFile\\u0022", html);
        Assert.Contains("registerForm(\"rssForm\", \"", html);
        Assert.Contains("id=\\u0022RssTitle\\u0022", html);
    }

    [Fact]
    public async Task ArticlesAreSavedUnderTheirListNodeAndPaged()
    {
        using var host = await HostWithListNodes();
        var first = await SaveArticle(host, new { NodeId = 1, Title = "First", DateArticle = "2026-01-01" });
        await SaveArticle(host, new { NodeId = 1, Title = "Second", DateArticle = "2026-02-01" });
        // This article belongs to node 3 and must not show up in node 1's pages.
        await SaveArticle(host, new { NodeId = 3, Title = "Elsewhere" });

        // Second is expected on page 0 ahead of First, so articles are expected to be listed by
        // DateArticle with the newest first.
        var page = await host.Post("ListArticles", new { Id = 1, Page = 0, PageSize = 1 });
        var next = await host.Post("ListArticles", new { Id = 1, Page = 1, PageSize = 1 });

        Assert.Equal(4, first.GetProperty("Data").GetProperty("Id").GetInt32());
        Assert.Equal(new[] { "Second" }, Titles(page));
        Assert.True(page.GetProperty("HasMore").GetBoolean());
        Assert.Equal(new[] { "First" }, Titles(next));
        Assert.False(next.GetProperty("HasMore").GetBoolean());
        // Articles are expected to stay out of the structure's list of nodes.
        Assert.DoesNotContain("First", Titles(await host.Post("Structure", new { })));
    }

    [Fact]
    public async Task ArticleDetailsFetchesTheArticleOfItsListNode()
    {
        using var host = await HostWithListNodes();
        await SaveArticle(host, new { NodeId = 1, Title = "First", Article = "Text" });
        // Posting with an existing Id is expected to change article 4 in place rather than add a
        // fifth article.
        await SaveArticle(host, new { Id = 4, NodeId = 1, Title = "First, changed", Article = "Text" });

        var details = await host.Post("ListArticleDetails", new { NodeId = 1, Id = 4 });
        // Article 4 belongs to node 1, so asking for it under node 3 is expected to fail.
        var otherList = await host.Post("ListArticleDetails", new { NodeId = 3, Id = 4 });
        var noId = await host.Post("ListArticleDetails", new { NodeId = 1 });

        Assert.Equal("First, changed", details.GetProperty("Data").GetProperty("Title").GetString());
        Assert.False(otherList.GetProperty("Succes").GetBoolean());
        Assert.Equal("Invalid article", noId.GetProperty("Error").GetString());
    }

    [Fact]
    public async Task AnArticleKeepsItsFilesAndTags()
    {
        using var host = await HostWithListNodes();
        var form = new MultipartFormDataContent { { new StringContent("picture"), "files", "photo.png" } };
        // The upload answers a temporary key for each file. Passing that key with the article
        // attaches the uploaded file to it.
        var upload = JsonDocument.Parse(await (await host.Client.PostAsync("/Upload/UploadTempFile", form)).Content.ReadAsStringAsync()).RootElement.GetProperty("Data")[0];

        await SaveArticle(host, new { NodeId = 1, Title = "Photo", Tags = "holiday", Files = new[] { new { Filename = "photo.png", TempFileKey = upload.GetProperty("TempFileKey").GetString() } } });

        var files = (await host.Post("ListArticleDetails", new { NodeId = 1, Id = 4 })).GetProperty("Data").GetProperty("Files");
        Assert.Equal("photo.png", files[0].GetProperty("Filename").GetString());
        // Searching with only the start of a tag is expected to find the stored tag.
        Assert.Equal("holiday", (await host.Post("SearchTags", new { search = "holi" })).GetProperty("Data")[0].GetString());
    }

    [Fact]
    public async Task AnArticleThatIsInvalidOrHasNoListNodeIsRefused()
    {
        using var host = await HostWithListNodes();

        // A 300-character title is expected to exceed the allowed length and be refused with an
        // error under Title.
        var invalid = await SaveArticle(host, new { NodeId = 1, Title = new string('x', 300) });
        var notAList = await SaveArticle(host, new { NodeId = 2, Title = "On a page" });
        // With no NodeId the action is expected to answer 500 rather than a JSON refusal.
        var noNode = await host.Send("ListArticleSave", new { Title = "Nowhere" });

        Assert.True(invalid.GetProperty("Errors").TryGetProperty("Title", out _));
        Assert.False(notAList.GetProperty("Succes").GetBoolean());
        Assert.Equal(HttpStatusCode.InternalServerError, noNode.StatusCode);
        // None of the three refused saves may leave an article under node 1.
        Assert.Empty(Titles(await host.Post("ListArticles", new { Id = 1 })));
    }

    [Fact]
    public async Task ArticlesAreListedForAdministratorsOnly()
    {
        // The comma-separated roles replace the account's roles from the settings. Without an
        // administrator role, listing is expected to answer 403.
        using var host = new CmsHost("Editor,Contributor");

        Assert.Equal(HttpStatusCode.Forbidden, (await host.Send("ListArticles", new { Id = 1 })).StatusCode);
    }

    [Fact]
    public async Task TheOverviewPagesTheListNodesOrShowsOne()
    {
        using var host = await HostWithListNodes();

        // Only the two list nodes are listed, in id order, and the page Home is skipped. PageSize
        // 1 keeps the first of them, and FkNode narrows the list to that one node.
        Assert.Equal(new[] { "News", "Events" }, Titles(await host.Post("ListEditorOverview", new { })));
        Assert.Equal(new[] { "News" }, Titles(await host.Post("ListEditorOverview", new { PageSize = 1 })));
        Assert.Equal(new[] { "Events" }, Titles(await host.Post("ListEditorOverview", new { FkNode = 3 })));
    }

    [Fact]
    public async Task RssPropertiesAreSavedAndReadBack()
    {
        using var host = await HostWithListNodes();

        // The RSS fields are read back through the overview, filtered to node 1.
        var saved = await host.Post("ListNodeSave", new { Id = 1, RssTitle = "News feed", RssDescription = "All news", RssEnabled = true });
        var read = (await host.Post("ListEditorOverview", new { FkNode = 1 })).GetProperty("Data")[0];

        Assert.True(saved.GetProperty("Succes").GetBoolean());
        Assert.Equal("News feed", read.GetProperty("RssTitle").GetString());
        Assert.Equal("All news", read.GetProperty("RssDescription").GetString());
        Assert.True(read.GetProperty("RssEnabled").GetBoolean());
    }

    [Fact]
    public async Task RssPropertiesOfAnUnknownOrInvalidListNodeAreRefused()
    {
        using var host = await HostWithListNodes();

        Assert.False((await host.Post("ListNodeSave", new { Id = 2, RssTitle = "Page" })).GetProperty("Succes").GetBoolean());
        // A missing Id is expected to come back as a validation error under Id, not as the 400
        // that ListNodePromote gives.
        Assert.True((await host.Post("ListNodeSave", new { RssTitle = "No id" })).GetProperty("Errors").TryGetProperty("Id", out _));
    }

    [Fact]
    public async Task APromotedListNodeComesFirstInTheOverview()
    {
        using var host = await HostWithListNodes();

        Assert.True((await host.Post("ListNodePromote", new { Id = 3 })).GetProperty("Succes").GetBoolean());
        Assert.False((await host.Post("ListNodePromote", new { Id = 2 })).GetProperty("Succes").GetBoolean());
        // A body without Id is expected to fail with 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await host.Send("ListNodePromote", new { })).StatusCode);

        var overview = await host.Post("ListEditorOverview", new { });
        // Promoting node 3 is expected to move Events ahead of News, which would otherwise come
        // first by id.
        Assert.Equal(new[] { "Events", "News" }, Titles(overview));
        Assert.True(overview.GetProperty("Data")[0].GetProperty("Promoted").GetBoolean());
    }

    [Fact]
    public async Task RelatedNodesAreSavedAndReadBack()
    {
        using var host = await HostWithListNodes();

        // Related nodes may include plain pages such as Home. The relation saved for node 3 must
        // not change node 1's list.
        var saved = await host.Post("ListNodeRelatedSave", new { FkNode = 1, RelatedNodes = new[] { new { Id = 2 }, new { Id = 3 } } });
        await host.Post("ListNodeRelatedSave", new { FkNode = 3, RelatedNodes = new[] { new { Id = 1 } } });
        var related = (await host.Post("ListNodeRelated", new { FkNode = 1 })).GetProperty("Data");

        Assert.True(saved.GetProperty("Succes").GetBoolean());
        Assert.Equal(1, related.GetProperty("FkNode").GetInt32());
        // Each related node's Description is expected to be its title, in the order the relations
        // were saved.
        Assert.Equal(new[] { "Home", "Events" }, related.GetProperty("RelatedNodes").EnumerateArray().Select(node => node.GetProperty("Description").GetString()));
        // Both related-node actions are expected to answer 400 when FkNode is missing.
        Assert.Equal(HttpStatusCode.BadRequest, (await host.Send("ListNodeRelated", new { })).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await host.Send("ListNodeRelatedSave", new { RelatedNodes = new object[0] })).StatusCode);
    }
}
