/*
 * Shapes for file data: the id and name returned, an uploaded form file accepted, and a list of
 * ids to look up.
 */
namespace Pelmenia.Dash.FileService.Dtos;

public class FileBaseDto
{
    public long Id { get; set; }
    public string FileName { get; set; }
}

public class CreateUpdateFileBaseDto
{
    public IFormFile File { get; set; }
}

public class FileInputDto
{
    public List<long> FileIds { get; set; }
}
