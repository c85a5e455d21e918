namespace AlbumsCatalog.Web
{
    using Microsoft.EntityFrameworkCore;

    /// <summary>
    /// The catalog's database: the Artist, Album and Track tables that albums.sql makes.
    /// </summary>
    public class AlbumsContext : DbContext
    {
        public AlbumsContext(DbContextOptions<AlbumsContext> options)
            : base(options)
        {
        }

        public DbSet<Album> Albums { get; set; }

        public DbSet<Artist> Artists { get; set; }

        public DbSet<Track> Tracks { get; set; }
    }
}
