namespace AlbumsCatalog
{
    using System;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;

    /// <summary>
    /// Context class containing application specific data.
    /// </summary>
    public sealed class WebContext : WebContextBase
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext"/> class.
        /// </summary>
        public WebContext()
        {
        }

        /// <summary>
        /// Gets the current <see cref="WebContext"/> that was associated with this <see cref="AppDomain"/>.
        /// </summary>
        public static new WebContext Current
        {
            get
            {
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
}
namespace AlbumsCatalog.Web
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;
    using System.ServiceModel.Web;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The 'Album' entity class.
    /// </summary>
    [DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/AlbumsCatalog.Web")]
    public sealed class Album : Entity
    {
        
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
        [DataMemberAttribute()]
        [KeyAttribute()]
        [RoundtripOriginalAttribute()]
        [Editable(false, AllowInitialValue=true)]
        public int AlbumId
        {
            get
            {
                return this._albumId;
            }
            set
            {
                if ((this._albumId != value))
                {
                    this.ValidateProperty("AlbumId", value);
                    this._albumId = value;
                    this.RaisePropertyChanged("AlbumId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Artist' association value.
        /// </summary>
        [XmlIgnoreAttribute()]
        [AssociationAttribute("Artist_Album", "ArtistId", "ArtistId", IsForeignKey=true)]
        public Artist Artist
        {
            get
            {
                if ((this._artist == null))
                {
                    this._artist = new EntityRef<Artist>(this, "Artist", this.FilterArtist);
                }
                return this._artist.Entity;
            }
            set
            {
                Artist previous = this.Artist;
                if ((previous != value))
                {
                    this.ValidateProperty("Artist", value);
                    if ((previous != null))
                    {
                        this._artist.Entity = null;
                        previous.Albums.Remove(this);
                    }
                    if ((value != null))
                    {
                        this.ArtistId = value.ArtistId;
                    }
                    else
                    {
                        this.ArtistId = default(int);
                    }
                    this._artist.Entity = value;
                    if ((value != null))
                    {
                        value.Albums.Add(this);
                    }
                    RaisePropertyChanged("Artist");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ArtistId' value.
        /// </summary>
        [DataMemberAttribute()]
        [RoundtripOriginalAttribute()]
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
        [DataMemberAttribute()]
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
                    this.ValidateProperty("Title", value);
                    this._title = value;
                    this.RaiseDataMemberChanged("Title");
                }
            }
        }
        
        /// <summary>
        /// Gets the 'Tracks' association set.
        /// </summary>
        [XmlIgnoreAttribute()]
        [AssociationAttribute("Album_Track", "AlbumId", "AlbumId")]
        public EntityCollection<Track> Tracks
        {
            get
            {
                if ((this._tracks == null))
                {
                    this._tracks = new EntityCollection<Track>(this, "Tracks", this.FilterTracks, this.AttachTracks, this.DetachTracks);
                }
                return this._tracks;
            }
        }
        
        /// <summary>
        /// Called by the 'Artist' association setter to determine if the entity should be included in the association.
        /// </summary>
        private bool FilterArtist(Artist entity)
        {
            return (entity.ArtistId == this.ArtistId);
        }
        
        /// <summary>
        /// Called by the 'Tracks.Add' method to set the value.
        /// </summary>
        private void AttachTracks(Track entity)
        {
            entity.Album = this;
        }
        
        /// <summary>
        /// Called by the 'Tracks.Remove' method to clear the value.
        /// </summary>
        private void DetachTracks(Track entity)
        {
            entity.Album = null;
        }
        
        /// <summary>
        /// Called by the 'Tracks' association getter to determine if the entity should be included in the association.
        /// </summary>
        private bool FilterTracks(Track entity)
        {
            return (entity.AlbumId == this.AlbumId);
        }
        
        /// <summary>
        /// Gets the value of this entity's identity property.
        /// </summary>
        public override object GetIdentity()
        {
            return this.AlbumId;
        }
    }
    /// <summary>
    /// The 'AlbumsDomainContext' domain context.
    /// </summary>
    public sealed class AlbumsDomainContext : DomainContext
    {        
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumsDomainContext"/> class.
        /// </summary>
        public AlbumsDomainContext() : 
                this(new WebDomainClient<IAlbumsDomainServiceContract>(new System.Uri("AlbumsCatalog-Web-AlbumsDomainService.svc", System.UriKind.Relative)))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumsDomainContext"/> class.
        /// </summary>
        public AlbumsDomainContext(System.Uri serviceUri) : 
                this(new WebDomainClient<IAlbumsDomainServiceContract>(serviceUri))
        {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AlbumsDomainContext"/> class.
        /// </summary>
        public AlbumsDomainContext(DomainClient domainClient) : 
                base(domainClient)
        {
        }
        
        /// <summary>
        /// Gets the EntitySet of Album entities that can be updated through this context.
        /// </summary>
        public EntitySet<Album> Albums
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Album>();
            }
        }
        
        /// <summary>
        /// Gets the EntitySet of Artist entities that can be updated through this context.
        /// </summary>
        public EntitySet<Artist> Artists
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Artist>();
            }
        }
        
        /// <summary>
        /// Gets the EntitySet of Track entities that can be updated through this context.
        /// </summary>
        public EntitySet<Track> Tracks
        {
            get
            {
                return this.EntityContainer.GetEntitySet<Track>();
            }
        }
        
        /// <summary>
        /// Creates a new EntityQuery&lt;Album&gt; that represents invocations of the GetAlbums query method.
        /// </summary>
        public EntityQuery<Album> GetAlbumsQuery()
        {
            this.ValidateMethod("GetAlbumsQuery", null);
            return base.CreateQuery<Album>("GetAlbums", null, false, true);
        }
        
        /// <summary>
        /// Creates a new EntityQuery&lt;Artist&gt; that represents invocations of the GetArtists query method.
        /// </summary>
        public EntityQuery<Artist> GetArtistsQuery()
        {
            this.ValidateMethod("GetArtistsQuery", null);
            return base.CreateQuery<Artist>("GetArtists", null, false, true);
        }
        
        /// <summary>
        /// Creates a new EntityQuery&lt;Artist&gt; that represents invocations of the GetArtistsWithAlbums query method.
        /// </summary>
        public EntityQuery<Artist> GetArtistsWithAlbumsQuery()
        {
            this.ValidateMethod("GetArtistsWithAlbumsQuery", null);
            return base.CreateQuery<Artist>("GetArtistsWithAlbums", null, false, true);
        }
        
        /// <summary>
        /// Creates a new EntityQuery&lt;Track&gt; that represents invocations of the GetTracks query method.
        /// </summary>
        public EntityQuery<Track> GetTracksQuery()
        {
            this.ValidateMethod("GetTracksQuery", null);
            return base.CreateQuery<Track>("GetTracks", null, false, true);
        }
        
        /// <summary>
        /// Creates a new instance of the EntityContainer for this context.
        /// </summary>
        protected override EntityContainer CreateEntityContainer()
        {
            return new AlbumsDomainContextEntityContainer();
        }
        
        /// <summary>
        /// Contains the generated ServiceContract interface for the 'AlbumsDomainService' DomainService.
        /// </summary>
        [ServiceContractAttribute()]
        public interface IAlbumsDomainServiceContract
        {
            
            /// <summary>
            /// Begins an asynchronous operation to invoke the 'GetAlbums' query method.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/GetAlbums", ReplyAction="http://tempuri.org/AlbumsDomainService/GetAlbumsResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/GetAlbumsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetAlbums(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous operation to invoke the 'GetAlbums' query method.
            /// </summary>
            QueryResult<Album> EndGetAlbums(System.IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous operation to invoke the 'GetArtists' query method.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/GetArtists", ReplyAction="http://tempuri.org/AlbumsDomainService/GetArtistsResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/GetArtistsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetArtists(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous operation to invoke the 'GetArtists' query method.
            /// </summary>
            QueryResult<Artist> EndGetArtists(System.IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous operation to invoke the 'GetArtistsWithAlbums' query method.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/GetArtistsWithAlbums", ReplyAction="http://tempuri.org/AlbumsDomainService/GetArtistsWithAlbumsResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/GetArtistsWithAlbumsDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetArtistsWithAlbums(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous operation to invoke the 'GetArtistsWithAlbums' query method.
            /// </summary>
            QueryResult<Artist> EndGetArtistsWithAlbums(System.IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous operation to invoke the 'GetTracks' query method.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/GetTracks", ReplyAction="http://tempuri.org/AlbumsDomainService/GetTracksResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/GetTracksDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            [WebGetAttribute()]
            System.IAsyncResult BeginGetTracks(System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous operation to invoke the 'GetTracks' query method.
            /// </summary>
            QueryResult<Track> EndGetTracks(System.IAsyncResult result);
            
            /// <summary>
            /// Begins an asynchronous operation to invoke the 'SubmitChanges' method.
            /// </summary>
            [OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/AlbumsDomainService/SubmitChanges", ReplyAction="http://tempuri.org/AlbumsDomainService/SubmitChangesResponse")]
            [FaultContractAttribute(typeof(DomainServiceFault), Action="http://tempuri.org/AlbumsDomainService/SubmitChangesDomainServiceFault", Name="DomainServiceFault", Namespace="DomainServices")]
            System.IAsyncResult BeginSubmitChanges(System.Collections.Generic.IEnumerable<ChangeSetEntry> changeSet, System.AsyncCallback callback, object asyncState);
            
            /// <summary>
            /// Completes an asynchronous operation to invoke the 'SubmitChanges' method.
            /// </summary>
            System.Collections.Generic.IEnumerable<ChangeSetEntry> EndSubmitChanges(System.IAsyncResult result);
        }
        
        /// <summary>
        /// EntityContainer class containing an EntitySet for every Entity in this DomainContext.
        /// </summary>
        internal sealed class AlbumsDomainContextEntityContainer : EntityContainer
        {
            
            public AlbumsDomainContextEntityContainer()
            {
                this.CreateEntitySet<Album>(EntitySetOperations.None);
                this.CreateEntitySet<Artist>(EntitySetOperations.None);
                this.CreateEntitySet<Track>(EntitySetOperations.All);
            }
        }
    }
    
    /// <summary>
    /// The 'Artist' entity class.
    /// </summary>
    [DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/AlbumsCatalog.Web")]
    public sealed class Artist : Entity
    {
        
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
        /// Gets the 'Albums' association set.
        /// </summary>
        [XmlIgnoreAttribute()]
        [AssociationAttribute("Artist_Album", "ArtistId", "ArtistId")]
        public EntityCollection<Album> Albums
        {
            get
            {
                if ((this._albums == null))
                {
                    this._albums = new EntityCollection<Album>(this, "Albums", this.FilterAlbums, this.AttachAlbums, this.DetachAlbums);
                }
                return this._albums;
            }
        }
        
        /// <summary>
        /// Gets or sets the 'ArtistId' value.
        /// </summary>
        [DataMemberAttribute()]
        [KeyAttribute()]
        [RoundtripOriginalAttribute()]
        [Editable(false, AllowInitialValue=true)]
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
                    this.ValidateProperty("ArtistId", value);
                    this._artistId = value;
                    this.RaisePropertyChanged("ArtistId");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'Name' value.
        /// </summary>
        [DataMemberAttribute()]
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
                    this.RaiseDataMemberChanging("Name");
                    this.ValidateProperty("Name", value);
                    this._name = value;
                    this.RaiseDataMemberChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// Called by the 'Albums.Add' method to set the value.
        /// </summary>
        private void AttachAlbums(Album entity)
        {
            entity.Artist = this;
        }
        
        /// <summary>
        /// Called by the 'Albums.Remove' method to clear the value.
        /// </summary>
        private void DetachAlbums(Album entity)
        {
            entity.Artist = null;
        }
        
        /// <summary>
        /// Called by the 'Albums' association getter to determine if the entity should be included in the association.
        /// </summary>
        private bool FilterAlbums(Album entity)
        {
            return (entity.ArtistId == this.ArtistId);
        }
        
        /// <summary>
        /// Gets the value of this entity's identity property.
        /// </summary>
        public override object GetIdentity()
        {
            return this.ArtistId;
        }
    }
    /// <summary>
    /// The 'Track' entity class.
    /// </summary>
    [DataContractAttribute(Namespace="http://schemas.datacontract.org/2004/07/AlbumsCatalog.Web")]
    public sealed class Track : Entity
    {
        
        private EntityRef<Album> _album;
        private Nullable<int> _albumId;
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
        /// Gets or sets the 'Album' association value.
        /// </summary>
        [XmlIgnoreAttribute()]
        [AssociationAttribute("Album_Track", "AlbumId", "AlbumId", IsForeignKey=true)]
        public Album Album
        {
            get
            {
                if ((this._album == null))
                {
                    this._album = new EntityRef<Album>(this, "Album", this.FilterAlbum);
                }
                return this._album.Entity;
            }
            set
            {
                Album previous = this.Album;
                if ((previous != value))
                {
                    this.ValidateProperty("Album", value);
                    if ((previous != null))
                    {
                        this._album.Entity = null;
                        previous.Tracks.Remove(this);
                    }
                    if ((value != null))
                    {
                        this.AlbumId = value.AlbumId;
                    }
                    else
                    {
                        this.AlbumId = default(Nullable<int>);
                    }
                    this._album.Entity = value;
                    if ((value != null))
                    {
                        value.Tracks.Add(this);
                    }
                    RaisePropertyChanged("Album");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the 'AlbumId' value.
        /// </summary>
        [DataMemberAttribute()]
        [RoundtripOriginalAttribute()]
        public Nullable<int> AlbumId
        {
            get
            {
                return this._albumId;
            }
            set
            {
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
        [DataMemberAttribute()]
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
        [DataMemberAttribute()]
        public int Milliseconds
        {
            get
            {
                return this._milliseconds;
            }
            set
            {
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
        [DataMemberAttribute()]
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
        [DataMemberAttribute()]
        [KeyAttribute()]
        [RoundtripOriginalAttribute()]
        [Editable(false, AllowInitialValue=true)]
        public int TrackId
        {
            get
            {
                return this._trackId;
            }
            set
            {
                if ((this._trackId != value))
                {
                    this.ValidateProperty("TrackId", value);
                    this._trackId = value;
                    this.RaisePropertyChanged("TrackId");
                }
            }
        }
        
        /// <summary>
        /// Called by the 'Album' association setter to determine if the entity should be included in the association.
        /// </summary>
        private bool FilterAlbum(Album entity)
        {
            return (entity.AlbumId == this.AlbumId);
        }
        
        /// <summary>
        /// Gets the value of this entity's identity property.
        /// </summary>
        public override object GetIdentity()
        {
            return this.TrackId;
        }
    }
}
