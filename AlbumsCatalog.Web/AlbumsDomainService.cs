namespace AlbumsCatalog.Web
{
    using System.Linq;
    using System.ServiceModel.DomainServices.Server;
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// The catalog's queries, read-only: the generated AlbumsDomainContext calls them by name.
    /// </summary>
    [EnableClientAccess]
    public class AlbumsDomainService : DomainService
    {
        private readonly AlbumsContext context;

        public AlbumsDomainService(AlbumsContext context)
        {
            this.context = context;
        }

        public IQueryable<Album> GetAlbums()
        {
            return this.context.Albums;
        }

        public IQueryable<Artist> GetArtists()
        {
            return this.context.Artists;
        }

        /// <summary>
        /// The artists with their albums, which the answer includes beside them.
        /// </summary>
        public IQueryable<Artist> GetArtistsWithAlbums()
        {
            return this.context.Artists.Include(artist => artist.Albums);
        }

        public IQueryable<Track> GetTracks()
        {
            return this.context.Tracks;
        }
    }
}
