using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using System.Threading;
using AlbumsCatalog.Web;

// Does the Silverlight page's part: the artists with their albums (the two combo boxes), then the tracks of the album
// whose title is given (the grid). The site's address comes from the setting RIA_SITE_URL.
var context = new AlbumsDomainContext();
IEnumerable<Artist> artists = Load(context.GetArtistsWithAlbumsQuery());
if (artists == null)
{
    return 1;
}
foreach (Artist artist in artists)
{
    Console.WriteLine(artist.Name);
    foreach (Album album in artist.Albums)
    {
        Console.WriteLine("    " + album.Title);
    }
}
if (args.Length == 0)
{
    return 0;
}

Album chosen = context.Albums.FirstOrDefault(album => album.Title == args[0]);
if (chosen == null)
{
    Console.WriteLine("No album is titled " + args[0]);
    return 1;
}
IEnumerable<Track> tracks = Load(context.GetTracksQuery().Where(track => track.AlbumId == chosen.AlbumId));
if (tracks == null)
{
    return 1;
}
Console.WriteLine();
Console.WriteLine("Komponist\tMilliseconds\tName");
foreach (Track track in tracks)
{
    Console.WriteLine(track.Composer + "\t" + track.Milliseconds + "\t" + track.Name);
}
return 0;

// Waits for the load; on an error prints it as the page's LoadedData handlers do.
IEnumerable<TEntity> Load<TEntity>(EntityQuery<TEntity> query) where TEntity : Entity
{
    using (var loaded = new ManualResetEventSlim())
    {
        LoadOperation<TEntity> operation = context.Load(query, _ => loaded.Set(), null);
        loaded.Wait();
        if (operation.HasError)
        {
            Console.WriteLine("Load Error");
            Console.WriteLine(operation.Error);
            return null;
        }
        return operation.Entities;
    }
}
