/*
 * Defines the rows of the catalog's Artist, Album and Track tables, which the server reads through
 * the database context and sends out as JSON data contracts. Only members marked DataMember are
 * serialized; Key gives each entity's identity, and StringLength and Required are DataAnnotations
 * limits.
 */
namespace AlbumsCatalog.Web
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Runtime.Serialization;
    using System.ServiceModel.DomainServices.Server;

    /// <summary>
    /// An artist of the catalog; the client's generated Artist follows its data members and annotations.
    /// </summary>
    [DataContract]
    [Table("Artist")]
    public class Artist
    {
        [Key]
        [DataMember]
        public int ArtistId { get; set; }

        [DataMember]
        [StringLength(120)]
        public string Name { get; set; }

        /// <summary>
        /// Not a data member, so the albums never go out inside the artist; Include makes the
        /// endpoint send them beside it, in IncludedResults.
        /// </summary>
        [Include]
        public ICollection<Album> Albums { get; set; }
    }

    [DataContract]
    [Table("Album")]
    public class Album
    {
        [Key]
        [DataMember]
        public int AlbumId { get; set; }

        [DataMember]
        [Required]
        [StringLength(160)]
        public string Title { get; set; }

        [DataMember]
        public int ArtistId { get; set; }
    }

    [DataContract]
    [Table("Track")]
    public class Track
    {
        [Key]
        [DataMember]
        public int TrackId { get; set; }

        [DataMember]
        [Required]
        [StringLength(200)]
        public string Name { get; set; }

        /// <summary>
        /// Nullable, so a track may belong to no album; such a track never matches a filter on an
        /// album's key.
        /// </summary>
        [DataMember]
        public int? AlbumId { get; set; }

        [DataMember]
        [StringLength(220)]
        public string Composer { get; set; }

        [DataMember]
        public int Milliseconds { get; set; }
    }
}
