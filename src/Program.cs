/*
 * Starts the web host: it registers the SQLite context and the ABP modules rooted at the HTTP API
 * module, creates the schema, and maps the controllers.
 */
using Pelmenia.Dash.FileService;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddHttpContextAccessor();
builder.Services.AddSqlite<FileServiceDbContext>(builder.Configuration.GetConnectionString("Default"));
var abpApplication = builder.Services.AddApplication<FileServiceHttpApiModule>();
var app = builder.Build();
abpApplication.Initialize(app.Services);
using (var scope = app.Services.CreateScope())
{
    // EnsureCreated builds the schema from the model only when the database is missing; it does
    // not migrate an existing one.
    scope.ServiceProvider.GetRequiredService<FileServiceDbContext>().Database.EnsureCreated();
}
app.MapControllers();
app.Run();
