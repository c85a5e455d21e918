/*
 * Client-side entity model and context for a RIA Services domain service over albums, artists and
 * tracks. The setters on Album, Artist and Track check each new value, record the change and raise
 * notifications. The association properties keep both ends of the Artist–Album and Album–Track
 * links in step: each side's setter calls into the other side's collection, and an equality check
 * ends the round trip. AlbumsDomainContext hands out composable queries that run over the
 * Begin/End service contract, and loaded entities land in the three sets of its entity container.
 * Only the track set allows client-side add, edit or remove.
 */
namespace AlbumsCatalog.Web
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.Web;


    /// <summary>
    /// The 'Album' entity.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/AlbumsCatalog.Web")]
    public sealed class Album : Entity
    {
        /// <summary>
        /// The reference and collection fields stay null until their property is first read,
        /// because the getters create them. Code in this class reaches them through the Artist and
        /// Tracks properties, or only after such a read.
        /// </summary>
        private int _albumId;
        private EntityRef<Artist> _artist;
        private int _artistId;
        private string _title;
        private EntityCollection<Track> _tracks;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Album"/> class.
        /// </summary>
        public Album()
        {
        }

        /// <summary>
        /// Gets or sets the 'AlbumId' value.
        /// </summary>
        [Key]
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [RoundtripOriginal()]
        public int AlbumId
        {
            get
            {
                return this._albumId;
            }
            set
            {
                // An equal value returns early, so neither validation nor any event runs. The key
                // raises only PropertyChanged, not the DataMemberChanging/Changed pair that
                // ArtistId and Title use.
                if ((this._albumId != value))
                {
                    this.ValidateProperty("AlbumId", value);
                    this._albumId = value;
                    this.RaisePropertyChanged("AlbumId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Artist' value.
        /// </summary>
        [Association("Artist_Album", "ArtistId", "ArtistId", IsForeignKey=true)]
        [System.Xml.Serialization.XmlIgnore()]
        public Artist Artist
        {
            get
            {
                // Built on first read with FilterArtist, so the reference resolves to whichever
                // loaded Artist has the same ArtistId as this album.
                if ((this._artist == null))
                {
                    this._artist = new EntityRef<Artist>(this, "Artist", this.FilterArtist);
                }
                return this._artist.Entity;
            }
            set
            {
                // Reading through the getter captures the old artist and also guarantees that
                // _artist exists before the Entity assignments below.
                Artist previous = this.Artist;
                // This equality check ends the round trip with Artist.Albums: Add and Remove there
                // call back into this setter, which then finds the value already in place and does
                // nothing.
                if ((previous != value))
                {
                    this.ValidateProperty("Artist", value);
                    if ((previous != null))
                    {
                        // The reference is cleared before Remove, so the DetachAlbums callback
                        // reached through Remove sees null here and returns at once.
                        this._artist.Entity = null;
                        previous.Albums.Remove(this);
                    }
                    if ((value != null))
                    {
                        // Keeps the foreign key in step with the object. Assigning an artist whose
                        // ArtistId is 7 sets ArtistId to 7, and assigning null resets it to 0.
                        this.ArtistId = value.ArtistId;
                    }
                    else
                    {
                        this.ArtistId = default(int);
                    }
                    // Set before Albums.Add, so that AttachAlbums, reached through Add, finds this
                    // artist already assigned.
                    this._artist.Entity = value;
                    if ((value != null))
                    {
                        value.Albums.Add(this);
                    }
                    this.RaisePropertyChanged("Artist");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'ArtistId' value.
        /// </summary>
        [DataMember()]
        [RoundtripOriginal()]
        public int ArtistId
        {
            get
            {
                return this._artistId;
            }
            set
            {
                if ((this._artistId != value))
                {
                    // Non-key members announce the change both before and after writing the field,
                    // so the entity can record the original value before it is overwritten.
                    this.RaiseDataMemberChanging("ArtistId");
                    this.ValidateProperty("ArtistId", value);
                    this._artistId = value;
                    this.RaiseDataMemberChanged("ArtistId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Title' value.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(160)]
        public string Title
        {
            get
            {
                return this._title;
            }
            set
            {
                if ((this._title != value))
                {
                    this.RaiseDataMemberChanging("Title");
                    // Title is Required and limited to 160 characters, and the new value is
                    // checked against those attributes before the field is written. A
                    // 161-character title fails the length check.
                    this.ValidateProperty("Title", value);
                    this._title = value;
                    this.RaiseDataMemberChanged("Title");
                }
            }
        }
        
        /// <summary>
        /// Gets the 'Tracks' value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [Association("Album_Track", "AlbumId", "AlbumId")]
        public EntityCollection<Track> Tracks
        {
            get
            {
                if ((this._tracks == null))
                {
                    // The collection shows loaded tracks whose AlbumId equals this album's
                    // AlbumId. It routes Add and Remove through AttachTracks and DetachTracks,
                    // which set or clear each track's Album.
                    this._tracks = new EntityCollection<Track>(this, "Tracks", this.FilterTracks, this.AttachTracks, this.DetachTracks);
                }
                return this._tracks;
            }
        }
        
        /// <summary>
        /// Gets the item identity.
        /// </summary>
        /// <returns>The identity.</returns>
        public override object GetIdentity()
        {
            // Identity is the key alone, so two loads of the same AlbumId resolve to one cached
            // Album.
            return this._albumId;
        }

        private bool FilterArtist(Artist entity)
        {
            return (entity.ArtistId == this.ArtistId);
        }

        private void AttachTracks(Track entity)
        {
            // Delegates to the Track.Album setter, which copies this album's AlbumId into the
            // track. That setter's equality check stops the resulting call back into Tracks.
            entity.Album = this;
        }
        
        private void DetachTracks(Track entity)
        {
            // Clearing Album also sets the track's AlbumId to null, since the track's foreign key
            // is nullable.
            entity.Album = null;
        }
        
        private bool FilterTracks(Track entity)
        {
            // A track whose AlbumId is null never matches, because comparing a null int? with an
            // int yields false.
            return (entity.AlbumId == this.AlbumId);
        }
    }


    /// <summary>
    /// The 'AlbumsDomainContext' DomainContext.
    /// </summary>
    public sealed class AlbumsDomainContext : DomainContext
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumsDomainContext"/> class.
        /// </summary>
        public AlbumsDomainContext() : 
                this(new WebDomainClient<IAlbumsDomainServiceContract>(new Uri("AlbumsCatalog-Web-AlbumsDomainService.svc", UriKind.Relative)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumsDomainContext"/> class.
        /// </summary>
        /// <param name="serviceUri">The service uri.</param>
        public AlbumsDomainContext(Uri serviceUri) : 
                this(new WebDomainClient<IAlbumsDomainServiceContract>(serviceUri))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumsDomainContext"/> class.
        /// </summary>
        /// <param name="domainClient">The DomainClient instance to use for this context.</param>
        public AlbumsDomainContext(DomainClient domainClient) : 
                base(domainClient)
        {
        }


        /// <summary>
        /// Gets the 'Albums' EntitySet.
        /// </summary>
        public EntitySet<Album> Albums
        {
            get
            {
                // Each set comes from the container returned by CreateEntityContainer, so every
                // call returns the same set instance.
                return base.EntityContainer.GetEntitySet<Album>();
            }
        }

        /// <summary>
        /// Gets the 'Artists' EntitySet.
        /// </summary>
        public EntitySet<Artist> Artists
        {
            get
            {
                return base.EntityContainer.GetEntitySet<Artist>();
            }
        }

        /// <summary>
        /// Gets the 'Tracks' EntitySet.
        /// </summary>
        public EntitySet<Track> Tracks
        {
            get
            {
                return base.EntityContainer.GetEntitySet<Track>();
            }
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> to query <see cref="Album"/> entities.
        /// </summary>
        /// <returns>The new <see cref="EntityQuery{T}"/> instance.</returns>
        public EntityQuery<Album> GetAlbumsQuery()
        {
            // Checks the empty parameter list against the method's validation rules before the
            // query object is made.
            this.ValidateMethod("GetAlbumsQuery", null);
            // The arguments give the operation name, no parameters, no side effects and
            // composable. No side effects fits the WebGet binding on the contract. Composable lets
            // callers append filtering, sorting or paging before the query is loaded.
            return base.CreateQuery<Album>("GetAlbums", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> to query <see cref="Artist"/> entities.
        /// </summary>
        /// <returns>The new <see cref="EntityQuery{T}"/> instance.</returns>
        public EntityQuery<Artist> GetArtistsQuery()
        {
            this.ValidateMethod("GetArtistsQuery", null);
            return base.CreateQuery<Artist>("GetArtists", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> to query <see cref="Artist"/> entities.
        /// </summary>
        /// <returns>The new <see cref="EntityQuery{T}"/> instance.</returns>
        public EntityQuery<Artist> GetArtistsWithAlbumsQuery()
        {
            this.ValidateMethod("GetArtistsWithAlbumsQuery", null);
            // Same shape as GetArtistsQuery but names the GetArtistsWithAlbums operation. Any
            // albums the response includes land in the Albums set and, through FilterAlbums,
            // appear in each artist's Albums collection.
            return base.CreateQuery<Artist>("GetArtistsWithAlbums", null, false, true);
        }

        /// <summary>
        /// Creates a new <see cref="EntityQuery{T}"/> to query <see cref="Track"/> entities.
        /// </summary>
        /// <returns>The new <see cref="EntityQuery{T}"/> instance.</returns>
        public EntityQuery<Track> GetTracksQuery()
        {
            this.ValidateMethod("GetTracksQuery", null);
            // Tracks come back into the one set that accepts client edits, so entities from this
            // query can be changed and submitted.
            return base.CreateQuery<Track>("GetTracks", null, false, true);
        }
        
        /// <summary>
        /// Creates a new <see cref="EntityContainer" /> that can be used to hold entity sets for the current <see cref="DomainContext"/>.
        /// </summary>
        /// <returns>A new <see cref="EntityContainer" />.</returns>
        protected override EntityContainer CreateEntityContainer()
        {
            // Returning the nested container here is what makes Albums, Artists and Tracks
            // resolvable, since their getters ask only this container.
            return new AlbumsDomainContextEntityContainer();
        }
        
        /// <summary>
        /// Asynchronous (Begin/End) WCF Domain Service client interface abstraction based on the generated
        /// service reference interface.
        /// </summary>
        [ServiceContract()]
        public interface IAlbumsDomainServiceContract
        {

            /// <summary>
            /// Each query is a Begin/End pair under the asynchronous pattern. WebGet exposes the
            /// query as an HTTP GET, and server failures come back as DomainServiceFault.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/GetAlbums", ReplyAction="http://tempuri.org/AlbumsDomainService/GetAlbumsResponse")]
            [WebGetAttribute()]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/GetAlbumsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginGetAlbums(AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// The End call returns a QueryResult that carries the loaded albums.
            /// </summary>
            QueryResult<Album> EndGetAlbums(IAsyncResult result);

            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/GetArtists", ReplyAction="http://tempuri.org/AlbumsDomainService/GetArtistsResponse")]
            [WebGetAttribute()]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/GetArtistsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginGetArtists(AsyncCallback callback, object asyncState);
            
            QueryResult<Artist> EndGetArtists(IAsyncResult result);

            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/GetArtistsWithAlbums", ReplyAction="http://tempuri.org/AlbumsDomainService/GetArtistsWithAlbumsResponse")]
            [WebGetAttribute()]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/GetArtistsWithAlbumsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginGetArtistsWithAlbums(AsyncCallback callback, object asyncState);
            
            QueryResult<Artist> EndGetArtistsWithAlbums(IAsyncResult result);

            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/GetTracks", ReplyAction="http://tempuri.org/AlbumsDomainService/GetTracksResponse")]
            [WebGetAttribute()]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/GetTracksDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginGetTracks(AsyncCallback callback, object asyncState);
            
            QueryResult<Track> EndGetTracks(IAsyncResult result);

            /// <summary>
            /// SubmitChanges has no WebGet, so it is not sent as a GET. The returned entries report
            /// the server's outcome for each submitted change.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/SubmitChanges", ReplyAction="http://tempuri.org/AlbumsDomainService/SubmitChangesResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            IAsyncResult BeginSubmitChanges(IEnumerable<ChangeSetEntry> changeSet, AsyncCallback callback, object asyncState);
            
            IEnumerable<ChangeSetEntry> EndSubmitChanges(IAsyncResult result);
        }
        
        /// <summary>
        /// <see cref="EntityContainer" /> descendant that can be used to hold entity sets for the <see cref="DomainContext"/>.
        /// </summary>
        internal sealed class AlbumsDomainContextEntityContainer : EntityContainer
        {
            
            public AlbumsDomainContextEntityContainer()
            {
                // EntitySetOperations.None makes the Albums and Artists sets refuse client-side
                // adds, edits and removes.
                this.CreateEntitySet<Album>(EntitySetOperations.None);
                this.CreateEntitySet<Artist>(EntitySetOperations.None);
                // Tracks are the only entity type the client may add, edit or remove, so only
                // Track changes can reach SubmitChanges.
                this.CreateEntitySet<Track>(EntitySetOperations.Add | EntitySetOperations.Edit | EntitySetOperations.Remove);
            }
        }
    }

    /// <summary>
    ///  The 'Artist' entity
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/AlbumsCatalog.Web")]
    public sealed class Artist : Entity
    {
        /// <summary>
        /// _albums is created on the first read of Albums.
        /// </summary>
        private EntityCollection<Album> _albums;
        private int _artistId;
        private string _name;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Artist"/> class.
        /// </summary>
        public Artist()
        {
        }
        
        /// <summary>
        /// Gets the 'Albums' value.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        [Association("Artist_Album", "ArtistId", "ArtistId")]
        public EntityCollection<Album> Albums
        {
            get
            {
                if ((this._albums == null))
                {
                    // Lists the loaded albums whose ArtistId equals this artist's ArtistId. Add
                    // and Remove go through AttachAlbums and DetachAlbums.
                    this._albums = new EntityCollection<Album>(this, "Albums", this.FilterAlbums, this.AttachAlbums, this.DetachAlbums);
                }
                return this._albums;
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ArtistId' value.
        /// </summary>
        [Key()]
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [RoundtripOriginal()]
        public int ArtistId
        {
            get
            {
                return this._artistId;
            }
            set
            {
                // Like Album.AlbumId, this key raises only PropertyChanged, and an unchanged value
                // returns before validation.
                if ((this._artistId != value))
                {
                    this.ValidateProperty("ArtistId", value);
                    this._artistId = value;
                    this.RaisePropertyChanged("ArtistId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Name' value.
        /// </summary>
        [DataMember()]
        [StringLength(120)]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                if ((this._name != value))
                {
                    // Name is not Required, so null passes validation, but it is limited to 120
                    // characters.
                    this.RaiseDataMemberChanging("Name");
                    this.ValidateProperty("Name", value);
                    this._name = value;
                    this.RaiseDataMemberChanged("Name");
                }
            }
        }

        /// <summary>
        /// Gets the item identity.
        /// </summary>
        /// <returns>The identity.</returns>
        public override object GetIdentity()
        {
            // Identity is the key alone, so two loads of the same ArtistId resolve to one cached
            // Artist.
            return this._artistId;
        }

        private void AttachAlbums(Album entity)
        {
            // Assigning through Album.Artist also rewrites the album's ArtistId. That setter's
            // equality check ends the call back into Albums.
            entity.Artist = this;
        }

        private void DetachAlbums(Album entity)
        {
            // Clearing Artist resets the album's ArtistId to 0.
            entity.Artist = null;
        }
        
        private bool FilterAlbums(Album entity)
        {
            return (entity.ArtistId == this.ArtistId);
        }
    }

    /// <summary>
    /// The 'Track' entity.
    /// </summary>
    [DataContract(Namespace="http://schemas.datacontract.org/2004/07/AlbumsCatalog.Web")]
    public sealed class Track : Entity
    {
        /// <summary>
        /// _albumId is nullable, so a track can exist with no album. _album is created lazily by
        /// the Album getter.
        /// </summary>
        private EntityRef<Album> _album;
        private int? _albumId;
        private string _composer;
        private int _milliseconds;
        private string _name;
        private int _trackId;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Track"/> class.
        /// </summary>
        public Track()
        {
        }

        /// <summary>
        /// Gets or sets the 'Album' value.
        /// </summary>
        [Association("Album_Track", "AlbumId", "AlbumId", IsForeignKey=true)]
        [System.Xml.Serialization.XmlIgnore()]
        public Album Album
        {
            get
            {
                if ((this._album == null))
                {
                    // Resolves to the loaded Album whose AlbumId equals this track's AlbumId.
                    this._album = new EntityRef<Album>(this, "Album", this.FilterAlbum);
                }
                return this._album.Entity;
            }
            set
            {
                // As in Album.Artist, reading the getter first guarantees that _album exists. The
                // equality check that follows stops the round trip with Album.Tracks.
                Album previous = this.Album;
                if ((previous != value))
                {
                    this.ValidateProperty("Album", value);
                    if ((previous != null))
                    {
                        // Cleared before Tracks.Remove, so DetachTracks sees null and does
                        // nothing.
                        this._album.Entity = null;
                        previous.Tracks.Remove(this);
                    }
                    if ((value != null))
                    {
                        // Assigning an album whose AlbumId is 12 sets AlbumId to 12. Assigning
                        // null sets AlbumId to null, not 0.
                        this.AlbumId = value.AlbumId;
                    }
                    else
                    {
                        this.AlbumId = default(Nullable<int>);
                    }
                    // Set before Tracks.Add, so AttachTracks finds this album already in place.
                    this._album.Entity = value;
                    if ((value != null))
                    {
                        value.Tracks.Add(this);
                    }
                    this.RaisePropertyChanged("Album");
                }
            }
        }

        /// <summary>
        /// Gets or sets the 'AlbumId' value.
        /// </summary>
        [DataMember()]
        [RoundtripOriginal()]
        public Nullable<int> AlbumId
        {
            get
            {
                return this._albumId;
            }
            set
            {
                // Nullable comparison: null to null counts as no change, while null to 5 counts as
                // a change and is recorded.
                if ((this._albumId != value))
                {
                    this.RaiseDataMemberChanging("AlbumId");
                    this.ValidateProperty("AlbumId", value);
                    this._albumId = value;
                    this.RaiseDataMemberChanged("AlbumId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Composer' value.
        /// </summary>
        [DataMember()]
        [Display(Name="Komponist")]
        [StringLength(220)]
        public string Composer
        {
            get
            {
                return this._composer;
            }
            set
            {
                // Composer is optional and limited to 220 characters. Its Display attribute sets
                // the label Komponist for bound UI.
                if ((this._composer != value))
                {
                    this.RaiseDataMemberChanging("Composer");
                    this.ValidateProperty("Composer", value);
                    this._composer = value;
                    this.RaiseDataMemberChanged("Composer");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Milliseconds' value.
        /// </summary>
        [DataMember()]
        public int Milliseconds
        {
            get
            {
                return this._milliseconds;
            }
            set
            {
                // Milliseconds carries no data annotations of its own, so validation has nothing
                // beyond the type to check.
                if ((this._milliseconds != value))
                {
                    this.RaiseDataMemberChanging("Milliseconds");
                    this.ValidateProperty("Milliseconds", value);
                    this._milliseconds = value;
                    this.RaiseDataMemberChanged("Milliseconds");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Name' value.
        /// </summary>
        [DataMember()]
        [Required()]
        [StringLength(200)]
        public string Name
        {
            get
            {
                return this._name;
            }
            set
            {
                // Required, and limited to 200 characters.
                if ((this._name != value))
                {
                    this.RaiseDataMemberChanging("Name");
                    this.ValidateProperty("Name", value);
                    this._name = value;
                    this.RaiseDataMemberChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'TrackId' value.
        /// </summary>
        [Key()]
        [DataMember()]
        [Editable(false, AllowInitialValue=true)]
        [RoundtripOriginal()]
        public int TrackId
        {
            get
            {
                return this._trackId;
            }
            set
            {
                // The key raises only PropertyChanged, like the other entities' keys.
                if ((this._trackId != value))
                {
                    this.ValidateProperty("TrackId", value);
                    this._trackId = value;
                    this.RaisePropertyChanged("TrackId");
                }
            }
        }
        
        /// <summary>
        /// Gets the item identity.
        /// </summary>
        /// <returns>The identity.</returns>
        public override object GetIdentity()
        {
            // Identity is the key alone, so two loads of the same TrackId resolve to one cached
            // Track.
            return this._trackId;
        }
        
        private bool FilterAlbum(Album entity)
        {
            // A track whose AlbumId is null matches no album, since a null int? never equals an
            // int.
            return (this.AlbumId == entity.AlbumId);
        }
    }
}
