/*
 * Loads catalog data from a live web server through AlbumsDomainContext. xUnit builds one
 * WebServer for the whole class and disposes it after the last test. Each test creates its own
 * context and loads through the Load helper, which blocks until the operation's callback fires.
 * The assertions depend on the served data: artists "AC/DC" and "Accept", four albums (two per
 * artist), three tracks for album 1 and none for album 4.
 */
namespace AlbumsCatalog.Tests
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Http;
    using System.ServiceModel.DomainServices.Client;
    using System.Threading;
    using System.Threading.Tasks;
    using AlbumsCatalog.Web;
    using Xunit;

    /// <summary>
    /// Loads from the web server, through AlbumsDomainContext as the page creates it.
    /// </summary>
    public class LoadTests : IClassFixture<WebServer>
    {
        /// <summary>
        /// The shared fixture; only its Address is used, to build URLs directly.
        /// </summary>
        private readonly WebServer server;

        public LoadTests(WebServer server)
        {
            this.server = server;
        }

        [Fact]
        public async Task TheServerServesTheDomainServiceAtItsSvcPath()
        {
            using (var http = new HttpClient())
            {
                // The service path is the domain service's namespace-qualified type name, with
                // dots turned into dashes, plus ".svc". A GET on a known operation name returns
                // 200 and an unknown name returns 404.
                string service = this.server.Address + "/AlbumsCatalog-Web-AlbumsDomainService.svc/";
                Assert.Equal(HttpStatusCode.OK, (await http.GetAsync(service + "GetArtists")).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, (await http.GetAsync(service + "GetNothing")).StatusCode);
            }
        }

        [Fact]
        public void ArtistsLoadWithTheirAlbums()
        {
            var context = new AlbumsDomainContext();
            // This query includes albums, so each artist's Albums collection is already filled.
            // The back-references point at the same artist instance, as checked below.
            LoadOperation<Artist> operation = Load(context, context.GetArtistsWithAlbumsQuery());

            Assert.False(operation.HasError);
            // Sorting makes the comparison independent of the order the server returns rows in.
            Assert.Equal(new[] { "AC/DC", "Accept" }, operation.Entities.Select(artist => artist.Name).OrderBy(name => name));
            Artist artist = operation.Entities.Single(loaded => loaded.Name == "AC/DC");
            Assert.Equal(new[] { "For Those About To Rock We Salute You", "Let There Be Rock" }, artist.Albums.Select(album => album.Title).OrderBy(title => title));
            Assert.All(artist.Albums, album => Assert.Same(artist, album.Artist));
        }

        [Fact]
        public void TracksLoadForTheChosenAlbumOnly()
        {
            var context = new AlbumsDomainContext();
            // The Where filter on the entity query is applied to the request, so only album 1's
            // tracks come back. Album 4 returns an empty set rather than an error.
            LoadOperation<Track> operation = Load(context, context.GetTracksQuery().Where(track => track.AlbumId == 1));

            Assert.Equal(3, operation.Entities.Count());
            Assert.All(operation.Entities, track => Assert.Equal(1, track.AlbumId));
            Assert.Empty(Load(context, context.GetTracksQuery().Where(track => track.AlbumId == 4)).Entities);
        }

        [Fact]
        public void ArtistsLoadWithoutAlbumsAndAlbumsByTheirOwnQuery()
        {
            var context = new AlbumsDomainContext();
            // The artists are captured before any albums are loaded, so their collections start
            // out empty.
            Artist[] artists = Load(context, context.GetArtistsQuery()).Entities.ToArray();
            Assert.Equal(2, artists.Length);
            Assert.All(artists, artist => Assert.Empty(artist.Albums));

            // Albums loaded later into the same context attach to the artists already there by
            // ArtistId. That is why Accept's collection now holds 2 without reloading the artists.
            Assert.Equal(4, Load(context, context.GetAlbumsQuery()).Entities.Count());
            Assert.Equal(2, artists.Single(artist => artist.Name == "Accept").Albums.Count());
        }

        [Fact]
        public void AFailedLoadCompletesWithItsError()
        {
            // FreePort hands back a port that nothing is listening on, so the connection fails.
            // The failure is reported on the operation as an HttpRequestException with no
            // entities, not thrown from Load.
            var unreachable = new AlbumsDomainContext(new Uri("http://127.0.0.1:" + WebServer.FreePort() + "/AlbumsCatalog-Web-AlbumsDomainService.svc"));
            LoadOperation<Artist> operation = Load(unreachable, unreachable.GetArtistsQuery());
            Assert.True(operation.HasError);
            Assert.IsType<HttpRequestException>(operation.Error);
            Assert.Empty(operation.Entities);

            // Here the server answers but the path does not exist; only HasError is checked, not
            // the error's type.
            var missing = new AlbumsDomainContext(new Uri(this.server.Address + "/Missing.svc"));
            Assert.True(Load(missing, missing.GetArtistsQuery()).HasError);
        }

        [Fact]
        public void LoadingTheSameKeyTwiceKeepsOneEntity()
        {
            var context = new AlbumsDomainContext();
            Artist first = Load(context, context.GetArtistsQuery()).Entities.First();
            // Loading an already-loaded key returns the existing instance, so the context still
            // holds 2 artists, not 4.
            Artist again = Load(context, context.GetArtistsWithAlbumsQuery()).Entities.Single(artist => artist.ArtistId == first.ArtistId);

            Assert.Same(first, again);
            Assert.Equal(2, context.Artists.Count());
        }

        [Fact]
        public void LoadedAlbumsRefuseEditsWhileLoadedTracksTakeThem()
        {
            var context = new AlbumsDomainContext();
            Album album = Load(context, context.GetAlbumsQuery()).Entities.First();
            string title = album.Title;
            // A loaded album refuses the edit with InvalidOperationException and keeps its title.
            // A loaded track accepts the same kind of change.
            Assert.Throws<InvalidOperationException>(() => album.Title = "Changed");
            Assert.Equal(title, album.Title);

            Track track = Load(context, context.GetTracksQuery()).Entities.First();
            track.Name = "Changed";
            Assert.Equal("Changed", track.Name);
        }

        /// <summary>
        /// Starts the load with a callback that sets the event, then waits up to 30 seconds. On a
        /// timeout, Assert.True fails the test instead of hanging it. Because the callback has run
        /// by the time this returns, HasError, Error and Entities are final.
        /// </summary>
        private static LoadOperation<TEntity> Load<TEntity>(AlbumsDomainContext context, EntityQuery<TEntity> query) where TEntity : Entity
        {
            using (var loaded = new ManualResetEventSlim())
            {
                LoadOperation<TEntity> operation = context.Load(query, _ => loaded.Set(), null);
                Assert.True(loaded.Wait(TimeSpan.FromSeconds(30)));
                return operation;
            }
        }
    }
}
