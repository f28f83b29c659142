/*
 * Each test drives the defined-views actions of the CmsNodes controller over HTTP on its own
 * CmsHost. Every host starts with an empty store, so the first saved view is expected to get id 1,
 * and ids counted from there can be relied on. The JSON answers are read by property name (Succes,
 * Data, FormData, Errors, HasMore). Save is the shared way to store a view. Most tests save first
 * and then check what another action answers.
 */
using System.Net;
using System.Text.Json;

namespace QuaraNo.Cms.Portal.Nodes.Tests;

public class DefinedViewsTests
{
    /// <summary>
    /// The save action is expected to accept this path as an existing Razor view. The refusal test
    /// contrasts it with a path that does not exist.
    /// </summary>
    private const string ExistingView = "~/Portal/Views/CmsNodes/Forms/Preview.cshtml";

    /// <summary>
    /// Leaving id null asks for a new view, and passing an id asks to change that view. The
    /// anonymous object is posted as JSON under these property names, so a null description is sent
    /// as null rather than left out.
    /// </summary>
    private static Task<JsonElement> Save(CmsHost host, string description, string viewPath = ExistingView, string viewType = "RazorView", int? id = null) =>
        host.Post("DefinedViewsSave", new { Id = id, Description = description, ViewPath = viewPath, ViewType = viewType });

    [Fact]
    public async Task TheViewsPageRendersTheListAndTheEditorForm()
    {
        using var host = new CmsHost();

        var html = await host.Client.GetStringAsync("/CmsNodes/Views");

        Assert.Contains("$form.registerForm(\"definedViewEditor\", \"\\n\\n\\u003Cform class=\\u0022editor\\u0022\\u003E", html);
        Assert.Contains("id=\\u0022ViewType\\u0022 name=\\u0022ViewType\\u0022", html);
        Assert.Contains("/CmsNodes/DefinedViewsSave", html);
        Assert.Contains("$ul.autoLoadMore($.extend({\"url\":\"/CmsNodes/DefinedViewsOverview\"", html);
    }

    [Fact]
    public async Task TheOverviewAnswersOnePageOfTheSavedViews()
    {
        using var host = new CmsHost();
        await Save(host, "One");
        await Save(host, "Two");
        await Save(host, "Three");

        // Pages are counted from 0. With three views and a page size of 2, page 0 holds One and
        // Two with HasMore true, and page 1 holds only Three with HasMore false.
        var first = await host.Post("DefinedViewsOverview", new { Page = 0, PageSize = 2 });
        var second = await host.Post("DefinedViewsOverview", new { Page = 1, PageSize = 2 });

        Assert.Equal(new[] { "One", "Two" }, first.GetProperty("Data").EnumerateArray().Select(view => view.GetProperty("Description").GetString()));
        Assert.True(first.GetProperty("HasMore").GetBoolean());
        Assert.Equal("Three", second.GetProperty("Data")[0].GetProperty("Description").GetString());
        Assert.False(second.GetProperty("HasMore").GetBoolean());
    }

    [Fact]
    public async Task NewAnswersTheDomains()
    {
        using var host = new CmsHost();

        var answer = await host.Post("DefinedViewsNew", new { });

        Assert.True(answer.GetProperty("Succes").GetBoolean());
        // This expects the host's settings to list localhost as the first domain of the editor's
        // options.
        Assert.Equal("localhost", answer.GetProperty("FormData").GetProperty("Domains")[0].GetProperty("Name").GetString());
    }

    [Fact]
    public async Task DetailsAnswersTheSavedViewOrFailsForAnUnknownOne()
    {
        using var host = new CmsHost();
        await Save(host, "Preview");

        var known = await host.Post("DefinedViewsDetails", new { Id = 1 });
        // Only one view is saved on this fresh host, so id 1 is known and id 2 is not.
        var unknown = await host.Post("DefinedViewsDetails", new { Id = 2 });

        Assert.Equal(ExistingView, known.GetProperty("Data").GetProperty("ViewPath").GetString());
        Assert.False(unknown.GetProperty("Succes").GetBoolean());
        // Even a failed details answer is expected to carry the form data, here with its one
        // domain.
        Assert.Equal(1, unknown.GetProperty("FormData").GetProperty("Domains").GetArrayLength());
        // A body with no Id is expected to fail model binding with 400, not to give a JSON failure
        // answer.
        Assert.Equal(HttpStatusCode.BadRequest, (await host.Send("DefinedViewsDetails", new { })).StatusCode);
    }

    [Fact]
    public async Task ASavedViewIsOfferedToTheNodeEditorAndCanBeChanged()
    {
        using var host = new CmsHost();
        Assert.Equal(1, (await Save(host, "Preview")).GetProperty("Data").GetProperty("Id").GetInt32());

        await Save(host, "Article preview", id: 1);
        // Saving with id 1 must change the stored view rather than add one, so the node editor is
        // offered a single view with the new description.
        var views = (await host.Post("StructureNodeNew", new { })).GetProperty("FormData").GetProperty("Views");

        Assert.Equal(1, views.GetArrayLength());
        Assert.Equal("Article preview", views[0].GetProperty("Description").GetString());
        // An id that was never created is refused rather than stored as new.
        Assert.False((await Save(host, "Unknown", id: 9)).GetProperty("Succes").GetBoolean());
    }

    [Fact]
    public async Task AViewPathThatDoesNotExistIsRefusedUnlessTheViewIsStatic()
    {
        using var host = new CmsHost();

        var razor = await Save(host, "Missing", "~/Portal/Views/Nothing.cshtml");
        var staticView = await Save(host, "Static", "~/Portal/Views/Nothing.cshtml", "StaticView");

        Assert.False(razor.GetProperty("Succes").GetBoolean());
        // The exact message and the ViewPath key are what the save action is expected to write.
        Assert.Equal("Viewpath does not exists", razor.GetProperty("Errors").GetProperty("ViewPath")[0].GetString());
        // The same missing path passes when the type is StaticView, so the existence check only
        // applies to Razor views.
        Assert.True(staticView.GetProperty("Succes").GetBoolean());
    }

    [Fact]
    public async Task AnInvalidViewIsRefusedWithItsErrors()
    {
        using var host = new CmsHost();

        var answer = await Save(host, null);

        Assert.False(answer.GetProperty("Succes").GetBoolean());
        Assert.True(answer.GetProperty("Errors").TryGetProperty("Description", out _));
        // An empty body uses the pager's defaults. No views are listed, which shows the refused
        // view was not stored.
        Assert.Equal(0, (await host.Post("DefinedViewsOverview", new { })).GetProperty("Data").GetArrayLength());
    }

    [Fact]
    public async Task TheActionListHoldsTheUrlOfEachEndpoint()
    {
        using var host = new CmsHost();

        var urls = (await host.Post("CmsActionList", new { })).GetProperty("Data").EnumerateArray().Select(url => url.GetString()).ToList();

        // The list holds route templates, with placeholders such as {key} kept as written, and
        // includes endpoints outside CmsNodes.
        Assert.Contains("/CmsNodes/Structure", urls);
        Assert.Contains("/CmsNodes/Download/{key}/{filename}", urls);
        Assert.Contains("/Upload/UploadTempFile", urls);
    }
}
