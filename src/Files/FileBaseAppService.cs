/*
 * Keeps each uploaded file as a database record plus a disk file named by the record id, inside
 * the FileService:Path directory. Save inserts the record first so that its generated id can name
 * the file. Delete only flags the record, so later lookups, downloads and URL requests treat it as
 * missing while its bytes stay on disk. Download streams the file into the current HTTP response
 * rather than returning it.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Net.Http.Headers;
using Pelmenia.Dash.FileService.Dtos;
using Volo.Abp.DependencyInjection;

namespace Pelmenia.Dash.FileService.Files;

public class FileBaseAppService(FileServiceDbContext db, IHttpContextAccessor httpContextAccessor, IConfiguration configuration)
    : IFileBaseAppService, ITransientDependency
{
    public async Task<FileBaseDto> SaveAsync(CreateUpdateFileBaseDto input)
    {
        var file = new FileBase { FileName = input.File.FileName };
        db.Files.Add(file);
        await db.SaveChangesAsync();
        Directory.CreateDirectory(configuration["FileService:Path"]);
        await using var stream = File.Create(GetPath(file.Id));
        await input.File.CopyToAsync(stream);
        return new FileBaseDto { Id = file.Id, FileName = file.FileName };
    }

    public Task DeleteAsync(long id)
    {
        return db.Files.Where(f => f.Id == id).ExecuteUpdateAsync(s => s.SetProperty(f => f.IsDeleted, true));
    }

    public async Task<bool> DownloadAsync(long id)
    {
        var file = await db.Files.FindAsync(id);
        if (file == null)
        {
            return false;
        }
        var response = httpContextAccessor.HttpContext.Response;
        // Sets the name both as plain filename and as the UTF-8 encoded filename* parameter.
        response.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment")
            { FileName = file.FileName, FileNameStar = file.FileName }.ToString();
        await response.SendFileAsync(GetPath(id));
        return true;
    }

    public async Task<string> GetAccessUrlAsync(long id)
    {
        var prefix = configuration["FileService:Prefix"];
        return string.IsNullOrEmpty(prefix) || await db.Files.FindAsync(id) == null ? null : $"{prefix}/{id}";
    }

    public Task<List<FileBaseDto>> GetByFileIdsAsync(FileInputDto fileInput)
    {
        // Ids with no live record are left out of the result, and no error is raised.
        return db.Files.Where(f => fileInput.FileIds.Contains(f.Id))
            .Select(f => new FileBaseDto { Id = f.Id, FileName = f.FileName }).ToListAsync();
    }

    private string GetPath(long id) => Path.Combine(configuration["FileService:Path"], id.ToString());
}
