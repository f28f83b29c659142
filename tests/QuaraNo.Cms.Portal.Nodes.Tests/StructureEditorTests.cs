namespace QuaraNo.Cms.Portal.Nodes.Tests;

public class StructureEditorTests
{
    [Fact]
    public async Task StructureEditorRendersEveryFormItRegisters()
    {
        using var host = new CmsHost();

        var response = await host.Client.GetAsync("/CmsNodes/StructureEditor");
        var html = await response.Content.ReadAsStringAsync();

        Assert.Equal(200, (int)response.StatusCode);
        Assert.Contains("registerForm(\"fileDetails\", \"\\u003Cform class=\\u0022editor\\u0022\\u003E\\n    \\u003Ch2\\u003EFile details", html);
        Assert.Contains("registerForm(\"nodeTabs\", \"\\n\\n\\n\\u003Cform class=\\u0022editor tab-container", html);
        Assert.Contains("registerForm(\"nodeEditor\", \"\\n", html);
        Assert.Contains("id=\\u0022bttnSearchNode\\u0022", html);
        Assert.Contains("registerForm(\"nodeProfileEditor\", \"\\n\\u003Cform class=\\u0022editor\\u0022\\u003E\\n    \\u003Ch2\\u003EProfile", html);
        Assert.Contains("registerForm(\"listNodeArticleTabsRelated\", \"", html);
        // The related-nodes form must carry its save endpoint.
        Assert.Contains("/CmsNodes/ListNodeRelatedSave", html);
    }
}
