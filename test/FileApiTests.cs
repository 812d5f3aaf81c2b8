/*
 * Tests the file API end to end through an in-memory test server. Each test gets its own temporary
 * directory, which holds both the SQLite database and the stored files. Uploads send a multipart
 * form whose single part's text equals the file name, so both content and name can be checked. Ids
 * start at 1 in each fresh database, and id 99 is never created.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class FileApiTests : IDisposable
{
    private readonly string _dir = Directory.CreateTempSubdirectory().FullName;
    private readonly WebApplicationFactory<Program> _factory = new();
    private readonly HttpClient _client;

    public FileApiTests()
    {
        // These settings override the app configuration, pointing the database, the storage
        // directory and the URL prefix at this test.
        _client = _factory.WithWebHostBuilder(builder => builder
            .UseSetting("ConnectionStrings:Default", $"Data Source={_dir}/db")
            .UseSetting("FileService:Path", _dir)
            .UseSetting("FileService:Prefix", "http://cdn")).CreateClient();
    }

    public void Dispose()
    {
        _factory.Dispose();
        Directory.Delete(_dir, true);
    }

    /// <summary>
    /// The part name File binds to CreateUpdateFileBaseDto.File, and the given name serves as both
    /// the file name and the content.
    /// </summary>
    private async Task<string> UploadAsync(string name) => await (await _client.PostAsync("api/file",
        new MultipartFormDataContent { { new StringContent(name), "File", name } })).Content.ReadAsStringAsync();

    private async Task<string> LookupAsync() => await (await _client.PostAsJsonAsync("api/file/filelistbyfileids",
        new { fileIds = new[] { 1, 2, 99 } })).Content.ReadAsStringAsync();

    [Fact]
    public async Task Upload_saves_the_record_and_its_content()
    {
        Assert.Equal("""{"id":1,"fileName":"a"}""", await UploadAsync("a"));
        // The file is stored on disk under its record id, not under the uploaded name.
        Assert.Equal("a", File.ReadAllText($"{_dir}/1"));
    }

    [Fact]
    public async Task Lookup_lists_the_known_ids()
    {
        await UploadAsync("a");
        await UploadAsync("b");

        Assert.Equal("""[{"id":1,"fileName":"a"},{"id":2,"fileName":"b"}]""", await LookupAsync());
    }

    [Fact]
    public async Task Download_gives_the_bytes_or_false()
    {
        await UploadAsync("a");

        var response = await _client.GetAsync("api/file/1/download");
        Assert.Equal("attachment; filename=a; filename*=UTF-8''a", response.Content.Headers.ContentDisposition.ToString());
        // Only the file bytes come back; the action's true result is not written after them.
        Assert.Equal("a", await response.Content.ReadAsStringAsync());
        Assert.Equal("false", await _client.GetStringAsync("api/file/99/download"));
    }

    [Fact]
    public async Task Access_url_is_the_prefix_and_id_of_a_known_file()
    {
        await UploadAsync("a");

        Assert.Equal("http://cdn/1", await _client.GetStringAsync("api/file/1/accessurl"));
        // A null URL reaches the client as an empty body.
        Assert.Equal("", await _client.GetStringAsync("api/file/99/accessurl"));
    }

    [Fact]
    public async Task Delete_hides_the_file()
    {
        await UploadAsync("a");
        await UploadAsync("b");

        await _client.DeleteAsync("api/file/1");
        await _client.DeleteAsync("api/file/99");

        Assert.Equal("""[{"id":2,"fileName":"b"}]""", await LookupAsync());
        Assert.Equal("false", await _client.GetStringAsync("api/file/1/download"));
    }
}
