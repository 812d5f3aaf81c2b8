/*
 * Declares the file operations that FileBaseAppService implements: upload, delete, download into
 * the current response, access URL, and lookup of several ids at once.
 */
using Pelmenia.Dash.FileService.Dtos;

namespace Pelmenia.Dash.FileService.Files;

public interface IFileBaseAppService
{
    Task<FileBaseDto> SaveAsync(CreateUpdateFileBaseDto input);
    Task DeleteAsync(long id);
    Task<bool> DownloadAsync(long id);
    Task<string> GetAccessUrlAsync(long id);
    Task<List<FileBaseDto>> GetByFileIdsAsync(FileInputDto fileInput);
}
