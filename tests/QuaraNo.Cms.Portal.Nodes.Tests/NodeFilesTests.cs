/*
 * Exercises the node file workflow end to end against a CmsHost: a multipart upload yields a temp
 * key, StructureDownloadMedia turns either that key or a saved file's Id plus FkNode into a
 * redirect URL, and that URL serves the bytes. Upload and Offer are the shared steps, and
 * HostWithSavedFile chains an upload with a StructureSaveNode call so a test can start from a node
 * that owns one file. The tests rely on the first node and its first file both getting Id 1 in a
 * fresh host. The negative cases check the "File not found" error, an unsuccessful answer for a
 * mismatched node, and 404 statuses for unknown keys.
 */
using System.Net;
using System.Text;
using System.Text.Json;

namespace QuaraNo.Cms.Portal.Nodes.Tests;

public class NodeFilesTests
{
    /// <summary>
    /// Known payload that every download is compared against byte for byte.
    /// </summary>
    private static readonly byte[] Content = Encoding.UTF8.GetBytes("hello file\nline 2\n");

    /// <summary>
    /// Posts Content as a form part named "files" and returns the first entry of the answer's Data
    /// array, which holds Filename and TempFileKey. A non-success status fails the test here,
    /// before any JSON is read.
    /// </summary>
    private static async Task<JsonElement> Upload(CmsHost host)
    {
        var form = new MultipartFormDataContent { { new ByteArrayContent(Content), "files", "hello.txt" } };
        var response = await host.Client.PostAsync("/Upload/UploadTempFile", form);
        response.EnsureSuccessStatusCode();
        return JsonDocument.Parse(await response.Content.ReadAsStringAsync()).RootElement.GetProperty("Data")[0];
    }

    /// <summary>
    /// Asks for a download of the described file and returns its Redirect URL. The Succes assertion
    /// means callers only get a URL for a download that was actually offered.
    /// </summary>
    private static async Task<string> Offer(CmsHost host, object file)
    {
        var answer = await host.Post("StructureDownloadMedia", file);
        Assert.True(answer.GetProperty("Succes").GetBoolean());
        return answer.GetProperty("Redirect").GetString();
    }

    /// <summary>
    /// Builds a host whose node 1, a CmsPage titled Files, owns the uploaded hello.txt as its
    /// default file titled Greeting; extraFile, when given, goes into the same save. The host is
    /// returned undisposed, so the caller owns it and wraps it in using.
    /// </summary>
    private static async Task<CmsHost> HostWithSavedFile(object extraFile = null)
    {
        var host = new CmsHost();
        var upload = await Upload(host);
        // The TempFileKey ties this entry to the upload, so the saved file later downloads the
        // same bytes as Content.
        var files = new List<object> { new { Filename = "hello.txt", TempFileKey = upload.GetProperty("TempFileKey").GetString(), Title = "Greeting", IsDefault = true } };
        if (extraFile != null)
            files.Add(extraFile);
        await host.Post("StructureSaveNode", new { Title = "Files", ContentType = "CmsPage", Files = files });
        return host;
    }

    [Fact]
    public async Task AnUploadAnswersTheFilenameAndItsTempKey()
    {
        using var host = new CmsHost();

        var upload = await Upload(host);

        Assert.Equal("hello.txt", upload.GetProperty("Filename").GetString());
        // The key must be exactly 32 lowercase hex characters, the same shape the redirect URL
        // embeds later.
        Assert.Matches("^[0-9a-f]{32}$", upload.GetProperty("TempFileKey").GetString());
    }

    [Fact]
    public async Task AnUploadedFileDownloadsBeforeItIsSaved()
    {
        using var host = new CmsHost();
        var upload = await Upload(host);

        // Only TempFileKey is given, with no Id or FkNode, so the download is offered straight
        // from the temporary upload.
        var redirect = await Offer(host, new { TempFileKey = upload.GetProperty("TempFileKey").GetString() });
        var response = await host.Client.GetAsync(redirect);

        // The redirect carries a 32-hex download key followed by the original file name.
        Assert.Matches("^/CmsNodes/Download/[0-9a-f]{32}/hello.txt$", redirect);
        Assert.Equal(Content, await response.Content.ReadAsByteArrayAsync());
        // The null-conditional makes a missing header fail as a mismatch rather than throw.
        Assert.Equal("hello.txt", response.Content.Headers.ContentDisposition?.FileName);
    }

    [Fact]
    public async Task AFileSavedWithItsNodeIsListedAndDownloads()
    {
        using var host = await HostWithSavedFile();

        // Node 1 is the node HostWithSavedFile saved; its Files array lists the stored file with
        // that file's own Id.
        var file = (await host.Post("StructureNode", new { Id = 1 })).GetProperty("Data").GetProperty("Files")[0];
        // A saved file is addressed by its Id together with FkNode, the Id of the node that owns
        // it.
        var redirect = await Offer(host, new { Id = file.GetProperty("Id").GetInt32(), FkNode = 1 });

        Assert.Equal("Greeting", file.GetProperty("Title").GetString());
        Assert.True(file.GetProperty("IsDefault").GetBoolean());
        Assert.Equal(Content, await host.Client.GetByteArrayAsync(redirect));
    }

    [Fact]
    public async Task AFileMarkedDeletedIsDropped()
    {
        using var host = await HostWithSavedFile();

        // Resaving node 1 with file 1 flagged Deleted removes the file, so afterwards it is
        // neither listed nor offered.
        await host.Post("StructureSaveNode", new { Id = 1, Title = "Files", ContentType = "CmsPage", Files = new[] { new { Id = 1, Filename = "hello.txt", Deleted = true } } });

        Assert.Equal(0, (await host.Post("StructureNode", new { Id = 1 })).GetProperty("Data").GetProperty("Files").GetArrayLength());
        Assert.Equal("File not found", (await host.Post("StructureDownloadMedia", new { Id = 1, FkNode = 1 })).GetProperty("Error").GetString());
    }

    [Fact]
    public async Task DownloadReadyReportsAnOfferedDownload()
    {
        using var host = await HostWithSavedFile();
        var redirect = await Offer(host, new { Id = 1, FkNode = 1 });

        // Splitting "/CmsNodes/Download/{key}/hello.txt" on '/' gives an empty first item, so
        // index 3 is the download key.
        var ready = await host.Post("DownloadReady?id=" + redirect.Split('/')[3], new { });
        var unknown = await host.Post("DownloadReady?id=unknown", new { });

        Assert.True(ready.GetProperty("IsReady").GetBoolean());
        // An offered download counts as finished: Progress is 100 and Url repeats the redirect.
        Assert.Equal(100, ready.GetProperty("Progress").GetInt32());
        Assert.Equal(redirect, ready.GetProperty("Url").GetString());
        // An id that was never offered answers Cancel rather than an error status.
        Assert.True(unknown.GetProperty("Cancel").GetBoolean());
    }

    [Fact]
    public async Task MediaThatCantBeFoundIsReported()
    {
        using var host = await HostWithSavedFile();

        // Without FkNode the file is not found, even though file 1 exists on node 1.
        Assert.Equal("File not found", (await host.Post("StructureDownloadMedia", new { Id = 1 })).GetProperty("Error").GetString());
        // Id 7 names no file on node 1.
        Assert.Equal("File not found", (await host.Post("StructureDownloadMedia", new { Id = 7, FkNode = 1 })).GetProperty("Error").GetString());
        // File 1 does not belong to node 2, so the offer fails; only Succes is checked here, not
        // the error text.
        Assert.False((await host.Post("StructureDownloadMedia", new { Id = 1, FkNode = 2 })).GetProperty("Succes").GetBoolean());
    }

    [Fact]
    public async Task AnUnknownTempKeyOrDownloadKeyIsNotFound()
    {
        using var host = new CmsHost();

        // A well-formed key that was never uploaded gives a 404 status, where the Id cases answer
        // an Error property instead. Send is used because it returns the raw response.
        Assert.Equal(HttpStatusCode.NotFound, (await host.Send("StructureDownloadMedia", new { TempFileKey = "0123456789abcdef0123456789abcdef" })).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await host.Client.GetAsync("/CmsNodes/Download/unknown/hello.txt")).StatusCode);
    }
}
