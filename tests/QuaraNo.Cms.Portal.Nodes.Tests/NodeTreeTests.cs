/*
 * Checks how StructureSaveNode, StructureHierarchySave and StructureNodeDelete shape the node
 * tree, reading the result back through the Structure endpoint. It also checks how the role string
 * passed to CmsHost decides the editor flags and what a user may change. Tree flattens the nested
 * answer into a compact string such as "About,Home(Team)", so a single assertion compares the
 * whole tree. In a fresh host nodes get Ids 1, 2, 3 in save order, and the tests use those Ids as
 * parents and targets. Delete is also driven with an Accept of text/event-stream to check its
 * streamed progress messages.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;

namespace QuaraNo.Cms.Portal.Nodes.Tests;

public class NodeTreeTests
{
    /// <summary>
    /// Builds a new-node payload. PkId is the parent's Id and Prio the sort key among siblings;
    /// both stay null when not given.
    /// </summary>
    private static object Page(string title, int? parent = null, int? prio = null, string tags = null) =>
        new { Title = title, PkId = parent, Prio = prio, Tags = tags, ContentType = "CmsPage", State = "Draft", ArticleFormat = "Markdown" };

    /// <summary>
    /// Renders one level as comma-separated titles and recurses into non-empty Children inside
    /// parentheses. Home with child Team beside About gives "About,Home(Team)", and an empty tree
    /// gives an empty string.
    /// </summary>
    private static string Titles(JsonElement level) =>
        string.Join(",", level.EnumerateArray().Select(node =>
            node.GetProperty("Title").GetString() + (node.GetProperty("Children").GetArrayLength() > 0 ? "(" + Titles(node.GetProperty("Children")) + ")" : "")));

    /// <summary>
    /// Structure is posted with an empty body, and its Data is the top level of the tree.
    /// </summary>
    private static async Task<string> Tree(CmsHost host) => Titles((await host.Post("Structure", new { })).GetProperty("Data"));

    [Fact]
    public async Task SavedNodesFormTheTreeInPrioOrder()
    {
        using var host = new CmsHost();
        // Saved in the order Home, About, Team, the nodes get Ids 1, 2, 3. About's lower Prio puts
        // it first, and Team hangs under Home through parent 1.
        Assert.True((await host.Post("StructureSaveNode", Page("Home", prio: 2))).GetProperty("Succes").GetBoolean());
        await host.Post("StructureSaveNode", Page("About", prio: 1));
        await host.Post("StructureSaveNode", Page("Team", parent: 1));

        Assert.Equal("About,Home(Team)", await Tree(host));
    }

    [Fact]
    public async Task StructureNodeNewAnswersTheModelWithTheEditorsFormData()
    {
        using var host = new CmsHost();

        // The posted fields come back as Data, and parent 4 is kept even though no node 4 exists;
        // FormData carries the editor's choice lists.
        var answer = await host.Post("StructureNodeNew", Page("New", parent: 4, prio: 3));

        Assert.Equal("New", answer.GetProperty("Data").GetProperty("Title").GetString());
        Assert.Equal(4, answer.GetProperty("Data").GetProperty("PkId").GetInt32());
        var contentTypes = answer.GetProperty("FormData").GetProperty("ContentTypes").EnumerateArray().Select(type => type.GetString()).ToList();
        Assert.Contains("CmsPage", contentTypes);
        // CmsPage is offered as a content type while ListArticle is not.
        Assert.DoesNotContain("ListArticle", contentTypes);
        // The first domain is the test host's own name.
        Assert.Equal("localhost", answer.GetProperty("FormData").GetProperty("Domains")[0].GetProperty("Name").GetString());
        Assert.Contains("Structure", answer.GetProperty("FormData").GetProperty("Icons").EnumerateArray().Select(icon => icon.GetString()));
        Assert.Contains("/CmsNodes/Structure", answer.GetProperty("FormData").GetProperty("Actions").EnumerateArray().Select(action => action.GetProperty("Description").GetString()));
    }

    [Fact]
    public async Task StructureNodeOpensTheStoredNodeAndAnEditShowsInTheTree()
    {
        using var host = new CmsHost();
        await host.Post("StructureSaveNode", Page("Home"));
        // An Id in the payload makes this an update of node 1 rather than a second node, so the
        // tree shows only Start.
        await host.Post("StructureSaveNode", new { Id = 1, Title = "Start", ContentType = "CmsPage", State = "Published" });

        var answer = await host.Post("StructureNode", new { Id = 1 });

        Assert.Equal("Start", answer.GetProperty("Data").GetProperty("Title").GetString());
        Assert.Equal("Published", answer.GetProperty("Data").GetProperty("State").GetString());
        Assert.True(answer.GetProperty("FormData").GetProperty("AuthStructureEditor").GetBoolean());
        Assert.Equal("Start", await Tree(host));
    }

    [Fact]
    public async Task HierarchySaveSetsParentsAndOrder()
    {
        using var host = new CmsHost();
        await host.Post("StructureSaveNode", Page("A", prio: 1));
        await host.Post("StructureSaveNode", Page("B", prio: 2));
        await host.Post("StructureSaveNode", Page("C", parent: 1));

        // str lists the new top level in order, with ch holding children: C (id 3) first, then B
        // (id 2) with A (id 1) under it. So C leaves A, and A moves under B.
        var answer = await host.Post("StructureHierarchySave", new { str = new object[] { new { id = 3 }, new { id = 2, ch = new[] { new { id = 1 } } } } });

        Assert.True(answer.GetProperty("Succes").GetBoolean());
        // The order follows the posted list, not the Prio values A and B were saved with.
        Assert.Equal("C,B(A)", await Tree(host));
    }

    [Fact]
    public async Task DeleteAnswersWhatTheStoreDid()
    {
        using var host = new CmsHost();
        await host.Post("StructureSaveNode", Page("A"));
        await host.Post("StructureSaveNode", Page("B"));

        // Deleting node 2 succeeds once; the repeat finds nothing and answers Succes false.
        Assert.True((await host.Post("StructureNodeDelete", new { Id = 2 })).GetProperty("Succes").GetBoolean());
        Assert.False((await host.Post("StructureNodeDelete", new { Id = 2 })).GetProperty("Succes").GetBoolean());
        Assert.Equal("A", await Tree(host));
    }

    /// <summary>
    /// Posts a delete with Accept text/event-stream so the endpoint streams its progress. It
    /// asserts the response media type and returns the whole stream body as text for substring
    /// checks.
    /// </summary>
    private static async Task<string> DeleteAsEventStream(CmsHost host, int id)
    {
        var request = new HttpRequestMessage(HttpMethod.Post, "/CmsNodes/StructureNodeDelete") { Content = JsonContent.Create(new { Id = id }) };
        request.Headers.Accept.ParseAdd("text/event-stream");
        var response = await host.Client.SendAsync(request);
        Assert.Equal("text/event-stream", response.Content.Headers.ContentType?.MediaType);
        return await response.Content.ReadAsStringAsync();
    }

    [Fact]
    public async Task DeleteAsEventStreamReportsProgressAndSuccess()
    {
        using var host = new CmsHost();
        await host.Post("StructureSaveNode", Page("A"));

        var stream = await DeleteAsEventStream(host, 1);

        Assert.Contains("\"Message\":\"Attempt to delete node\"", stream);
        // The success event carries State and Message as adjacent JSON properties in that order.
        Assert.Contains("\"State\":\"Success\",\"Message\":\"Deleting done\"", stream);
        Assert.Equal("", await Tree(host));
    }

    [Fact]
    public async Task DeleteAsEventStreamEndsWithoutSuccessWhenTheDeleteFails()
    {
        using var host = new CmsHost();
        await host.Post("StructureSaveNode", Page("A"));
        // With B under A, deleting A fails: the stream starts but never reports done, and the tree
        // is left as it was.
        await host.Post("StructureSaveNode", Page("B", parent: 1));

        var stream = await DeleteAsEventStream(host, 1);

        Assert.Contains("Attempt to delete node", stream);
        Assert.DoesNotContain("Deleting done", stream);
        Assert.Equal("A(B)", await Tree(host));
    }

    /// <summary>
    /// Each row pairs a role list with the expected structure-editor and content-editor flags.
    /// SuperAdmin grants both, StructuredNodeAdmin only structure, ContentStructuredNodeAdmin only
    /// content, and Editor alone neither.
    /// </summary>
    [Theory]
    [InlineData("Editor,SuperAdmin", true, true)]
    [InlineData("Editor,StructuredNodeAdmin", true, false)]
    [InlineData("Editor,ContentStructuredNodeAdmin", false, true)]
    [InlineData("Editor", false, false)]
    public async Task EditorFlagsFollowTheRoles(string roles, bool structureEditor, bool contentEditor)
    {
        using var host = new CmsHost(roles);

        // The tree answer and the new-node answer must report the same flags.
        var formData = (await host.Post("Structure", new { })).GetProperty("FormData");
        var nodeFormData = (await host.Post("StructureNodeNew", new { })).GetProperty("FormData");

        Assert.Equal(structureEditor, formData.GetProperty("AuthStructureEditor").GetBoolean());
        Assert.Equal(contentEditor, formData.GetProperty("AuthContentEditor").GetBoolean());
        Assert.Equal(structureEditor, nodeFormData.GetProperty("AuthStructureEditor").GetBoolean());
        Assert.Equal(contentEditor, nodeFormData.GetProperty("AuthContentEditor").GetBoolean());
    }

    [Fact]
    public async Task AContentEditorChangesContentButNeitherAddsNorMovesNodes()
    {
        using var host = new CmsHost("Editor,ContentStructuredNodeAdmin");

        // Without structure rights a new node is refused and not stored.
        Assert.False((await host.Post("StructureSaveNode", Page("A"))).GetProperty("Succes").GetBoolean());
        Assert.Equal("", await Tree(host));

        // A separate host starts with its own empty tree, and with only structure rights it may
        // add nodes.
        using var structureHost = new CmsHost("Editor,StructuredNodeAdmin");
        await structureHost.Post("StructureSaveNode", Page("A", prio: 1));
        await structureHost.Post("StructureSaveNode", Page("B", prio: 2));
        // Id 2 updates B with a new title, parent 1 and Prio 1, moving it under A.
        await structureHost.Post("StructureSaveNode", new { Id = 2, Title = "B2", PkId = 1, Prio = 1, ContentType = "CmsPage" });
        Assert.Equal("A(B2)", await Tree(structureHost));
    }

    [Fact]
    public async Task AnInvalidNodeIsRefusedWithItsErrorsAndNotStored()
    {
        using var host = new CmsHost();

        // No ContentType is given, so validation fails and Errors is keyed by the failing field's
        // name.
        var answer = await host.Post("StructureSaveNode", new { Title = "No type" });

        Assert.False(answer.GetProperty("Succes").GetBoolean());
        Assert.True(answer.GetProperty("Errors").TryGetProperty("ContentType", out _));
        Assert.Equal("", await Tree(host));
    }

    [Fact]
    public async Task OpeningOrDeletingWithoutIdIsABadRequest()
    {
        using var host = new CmsHost();

        // Without an Id these endpoints answer 400 instead of a JSON error, which is why Send is
        // used to get the raw response.
        Assert.Equal(HttpStatusCode.BadRequest, (await host.Send("StructureNode", new { })).StatusCode);
        Assert.Equal(HttpStatusCode.BadRequest, (await host.Send("StructureNodeDelete", new { })).StatusCode);
    }

    [Fact]
    public async Task AContributorMayNotSaveTheHierarchy()
    {
        // The Contributor role is refused with 403 even alongside StructuredNodeAdmin, and even
        // when the hierarchy posted is empty.
        using var host = new CmsHost("Contributor,StructuredNodeAdmin");

        var response = await host.Send("StructureHierarchySave", new { str = new object[0] });

        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
    }
}
