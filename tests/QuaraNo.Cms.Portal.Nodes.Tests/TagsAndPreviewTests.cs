/*
 * Covers the SearchTags and PreviewContent endpoints. HostWithTags saves two nodes whose
 * comma-separated tags are alpha, beta, alphabet and Alpha. SearchTags matches the search text
 * case-insensitively as a LIKE-style pattern, where _ matches one character and % matches any run.
 * PreviewContent renders a title and an article in the posted format and returns the HTML in
 * Data.Html.
 */
using System.Text.Json;

namespace QuaraNo.Cms.Portal.Nodes.Tests;

public class TagsAndPreviewTests
{
    private static async Task<CmsHost> HostWithTags()
    {
        var host = new CmsHost();
        await host.Post("StructureSaveNode", new { Title = "A", ContentType = "CmsPage", Tags = "alpha, beta" });
        // Alpha repeats alpha in another case, and no search below answers both of them.
        await host.Post("StructureSaveNode", new { Title = "B", ContentType = "CmsPage", Tags = "alphabet, Alpha" });
        return host;
    }

    private static async Task<string[]> Search(CmsHost host, string search)
    {
        var data = (await host.Post("SearchTags", new { search })).GetProperty("Data");
        // A null Data means no search ran; otherwise the tags are sorted so the endpoint's own
        // order does not matter.
        return data.ValueKind == JsonValueKind.Null ? null : data.EnumerateArray().Select(tag => tag.GetString()).OrderBy(tag => tag).ToArray();
    }

    [Fact]
    public async Task SearchTagsAnswersTheSavedTagsThatContainTheText()
    {
        using var host = await HostWithTags();

        Assert.Equal(new[] { "alpha", "alphabet" }, await Search(host, "alph"));
        Assert.Equal(new[] { "alphabet", "beta" }, await Search(host, "bet"));
    }

    [Fact]
    public async Task SearchTagsReadsTheTextAsALikePattern()
    {
        using var host = await HostWithTags();

        // "LPH" finds lowercase tags, so matching ignores case.
        Assert.Equal(new[] { "alpha", "alphabet" }, await Search(host, "LPH"));
        // The _ stands for one character, so "b_t" matches beta and the "bet" in alphabet.
        Assert.Equal(new[] { "alphabet", "beta" }, await Search(host, "b_t"));
        // "a%b%t" needs an a, then a b, then a t in order: alpha has no b, and beta has no a
        // before its b.
        Assert.Equal(new[] { "alphabet" }, await Search(host, "a%b%t"));
        Assert.Empty(await Search(host, "gamma"));
    }

    [Fact]
    public async Task AnEmptySearchAnswersNoData()
    {
        using var host = await HostWithTags();

        // Whitespace alone counts as empty: the call succeeds, but Data is null rather than an
        // empty list.
        var answer = await host.Post("SearchTags", new { search = "  " });

        Assert.True(answer.GetProperty("Succes").GetBoolean());
        Assert.Equal(JsonValueKind.Null, answer.GetProperty("Data").ValueKind);
        Assert.Null(await Search(host, ""));
    }

    /// <summary>
    /// Each preview uses its own host, since no stored node is needed.
    /// </summary>
    private static async Task<string> Preview(string article, string format)
    {
        using var host = new CmsHost();
        var answer = await host.Post("PreviewContent", new { Title = "Greeting", Article = article, ArticleFormat = format, Description = "d" });
        Assert.True(answer.GetProperty("Succes").GetBoolean());
        return answer.GetProperty("Data").GetProperty("Html").GetString();
    }

    [Fact]
    public async Task PreviewRendersAMarkdownArticleThroughThePreviewView()
    {
        var html = await Preview("# Hello\n\nSome *text*", "Markdown");

        Assert.Contains("<h1>Greeting</h1>", html);
        Assert.Contains("<h1>Hello</h1>", html);
        Assert.Contains("<em>text</em>", html);
    }

    [Fact]
    public async Task PreviewShowsOtherFormatsAsTheirNamesSay()
    {
        Assert.Contains("<b>bold</b>", await Preview("<b>bold</b>", "Html"));
        // In Text format the markup is HTML-encoded and the newline becomes <br />, while the
        // Markdown markers stay literal.
        Assert.Contains("&lt;b&gt;bold&lt;/b&gt;<br />*plain*", await Preview("<b>bold</b>\n*plain*", "Text"));
    }
}
