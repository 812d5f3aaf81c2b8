/*
 * Maps file records into an EF Core context whose queries skip any record flagged as deleted.
 */
using Microsoft.EntityFrameworkCore;

namespace Pelmenia.Dash.FileService;

public class FileBase
{
    public long Id { get; set; }
    public string FileName { get; set; }
    public bool IsDeleted { get; set; }
}

public class FileServiceDbContext(DbContextOptions<FileServiceDbContext> options) : DbContext(options)
{
    public DbSet<FileBase> Files { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // This is a soft delete: every query on Files, including the Where inside DeleteAsync,
        // excludes flagged rows.
        modelBuilder.Entity<FileBase>().HasQueryFilter(f => !f.IsDeleted);
    }
}
