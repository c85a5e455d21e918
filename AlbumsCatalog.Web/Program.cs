/*
 * Opens the SQLite database from the Albums connection string, fills it from albums.sql when it is
 * new, then serves the domain service.
 */
using System;
using System.IO;
using System.ServiceModel.DomainServices.Hosting;
using AlbumsCatalog.Web;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

// The web server: serves AlbumsDomainService at /AlbumsCatalog-Web-AlbumsDomainService.svc on the address given with --urls.
WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
string connectionString = builder.Configuration.GetConnectionString("Albums");
// Checked before any connection opens, because opening one creates the file; an existing file,
// even empty, skips the script.
bool firstStart = !File.Exists(new SqliteConnectionStringBuilder(connectionString).DataSource);
builder.Services.AddDbContext<AlbumsContext>(options => options.UseSqlite(connectionString));
WebApplication app = builder.Build();

if (firstStart)
{
    // The context is registered per scope, so one is resolved inside a scope that disposes it.
    using (IServiceScope scope = app.Services.CreateScope())
    {
        scope.ServiceProvider.GetRequiredService<AlbumsContext>().Database.ExecuteSqlRaw(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "albums.sql")));
    }
}

app.MapDomainService<AlbumsDomainService>();
app.Run();
