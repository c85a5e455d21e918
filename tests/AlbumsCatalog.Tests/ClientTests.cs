/*
 * Checks how the client entity classes and helpers behave on their own. Setting an association
 * keeps the foreign key and both sides' collections in step. Track setters validate before they
 * store a value. Creating a WebContext makes it Current. The HelloWorld completion arguments
 * either return the call's result or raise its error.
 */
namespace AlbumsCatalog.Tests
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Reflection;
    using AlbumsCatalog.HelloWorldServiceReference;
    using AlbumsCatalog.Web;
    using Xunit;

    /// <summary>
    /// What the client does with no server: associations, validation, WebContext and the HelloWorld result.
    /// </summary>
    public class ClientTests
    {
        [Fact]
        public void SettingAnAlbumsArtistMovesItBetweenTheArtistsAlbums()
        {
            var first = new Artist { ArtistId = 1 };
            var second = new Artist { ArtistId = 2 };
            var album = new Album { AlbumId = 10, Title = "Album" };

            // Assigning the navigation property does two things: it sets ArtistId from the artist,
            // and it adds the album to that artist's Albums.
            album.Artist = first;
            Assert.Equal(1, album.ArtistId);
            Assert.Same(album, Assert.Single(first.Albums));

            // Reassigning must also take the album out of the first artist's collection; the Empty
            // check below catches a one-way update.
            album.Artist = second;
            Assert.Equal(2, album.ArtistId);
            Assert.Empty(first.Albums);
            Assert.Same(album, Assert.Single(second.Albums));
        }

        [Fact]
        public void ATrackRemovedFromItsAlbumHasNoAlbumIdLeft()
        {
            var album = new Album { AlbumId = 10, Title = "Album" };
            var track = new Track { TrackId = 1, Name = "Track" };

            // Adding through the album's collection works from the other side: it sets the track's
            // AlbumId to 10 and its Album back-reference.
            album.Tracks.Add(track);
            Assert.Equal(10, track.AlbumId);
            Assert.Same(album, track.Album);

            album.Tracks.Remove(track);
            // Removal sets AlbumId to null rather than 0, so a detached track has no album key at
            // all.
            Assert.Null(track.AlbumId);
            Assert.Null(track.Album);
            Assert.Empty(album.Tracks);
        }

        [Fact]
        public void TrackSettersRefuseABadValueAndKeepTheOldOne()
        {
            var track = new Track { Name = "Track", Composer = "Composer" };

            Assert.Throws<ValidationException>(() => track.Name = null);
            // The boundary is exact: 201 characters is refused here, while 200 is accepted further
            // down.
            Assert.Throws<ValidationException>(() => track.Name = new string('n', 201));
            Assert.Throws<ValidationException>(() => track.Composer = new string('c', 221));
            // The old values survive every throw, so validation runs before the new value is
            // stored.
            Assert.Equal("Track", track.Name);
            Assert.Equal("Composer", track.Composer);

            track.Name = new string('n', 200);
            Assert.Equal(200, track.Name.Length);
        }

        [Fact]
        public void WebContextCurrentIsTheRegisteredOne()
        {
            // No other test creates a WebContext, so none is registered before this one.
            Assert.Null(WebContext.Current);
            var context = new WebContext();
            Assert.Same(context, WebContext.Current);
        }

        [Fact]
        public void HelloWorldResultIsTheCallsResultOrRaisesItsError()
        {
            // The arguments are the results array, the error, the cancelled flag and the user
            // state; Result returns the first element of the results.
            Assert.Equal("Hello", new HelloWorldCompletedEventArgs(new object[] { "Hello" }, null, false, null).Result);

            var error = new InvalidOperationException("failed");
            var failed = new HelloWorldCompletedEventArgs(null, error, false, null);
            // Reading Result on a failed call throws a TargetInvocationException whose
            // InnerException is the very error passed in.
            Assert.Same(error, Assert.Throws<TargetInvocationException>(() => failed.Result).InnerException);
        }
    }
}
