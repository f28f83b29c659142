using System.Net.Http.Json;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc.Testing;

namespace QuaraNo.Cms.Portal.Nodes.Tests;

/// <summary>A running host with its own empty store; roles replace the account's roles of the host's settings.</summary>
public sealed class CmsHost : IDisposable
{
    private readonly WebApplicationFactory<global::Program> factory;

    public CmsHost(string roles = null)
    {
        factory = new WebApplicationFactory<global::Program>().WithWebHostBuilder(builder =>
        {
            if (roles != null)
                builder.UseSetting("Cms:Account:Roles", roles);
        });
        Client = factory.CreateClient();
    }

    public HttpClient Client { get; }

    public Task<HttpResponseMessage> Send(string action, object body) => Client.PostAsJsonAsync("/CmsNodes/" + action, body);

    /// <summary>Posts to a CmsNodes action and reads its JSON answer.</summary>
    public async Task<JsonElement> Post(string action, object body)
    {
        var response = await Send(action, body);
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement;
    }

    public void Dispose() => factory.Dispose();
}
