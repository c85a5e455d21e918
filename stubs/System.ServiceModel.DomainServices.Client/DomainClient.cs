// Stand-in for the WCF RIA Services client (System.ServiceModel.DomainServices.Client): see Entity.cs.
namespace System.ServiceModel.DomainServices.Client
{
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Runtime.Serialization.Json;
    using System.Threading.Tasks;

    /// <summary>
    /// Carries a context's queries to its service.
    /// </summary>
    public abstract class DomainClient
    {
        /// <summary>
        /// Runs the query on the service; the result holds the given entity types.
        /// </summary>
        protected internal abstract Task<QueryResult<TEntity>> QueryAsync<TEntity>(EntityQuery<TEntity> query, IEnumerable<Type> entityTypes) where TEntity : Entity;
    }

    /// <summary>
    /// Asks the service over HTTP: GET {service}/{query method}?{property}={value}, answered by a QueryResult in JSON.
    /// </summary>
    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        /// <summary>
        /// The setting that gives the site's address, against which a relative service URI resolves (Silverlight takes
        /// it from the page's origin).
        /// </summary>
        public const string SiteUrlSetting = "RIA_SITE_URL";

        private static readonly HttpClient Http = new HttpClient();

        public WebDomainClient(Uri serviceUri)
        {
            this.ServiceUri = serviceUri;
        }

        public Uri ServiceUri { get; }

        protected internal override async Task<QueryResult<TEntity>> QueryAsync<TEntity>(EntityQuery<TEntity> query, IEnumerable<Type> entityTypes)
        {
            Uri service = this.ServiceUri.IsAbsoluteUri ? this.ServiceUri : new Uri(new Uri(Environment.GetEnvironmentVariable(SiteUrlSetting)), this.ServiceUri);
            using (HttpResponseMessage response = await Http.GetAsync(service.AbsoluteUri + "/" + query.QueryName + query.Filters))
            {
                response.EnsureSuccessStatusCode();
                var serializer = new DataContractJsonSerializer(typeof(QueryResult<TEntity>), entityTypes);
                return (QueryResult<TEntity>)serializer.ReadObject(await response.Content.ReadAsStreamAsync());
            }
        }
    }
}
