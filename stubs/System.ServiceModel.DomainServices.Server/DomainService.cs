// Stand-in for the WCF RIA Services server (System.ServiceModel.DomainServices.Server), which no registry
// serves: what AlbumsCatalog.Web uses, written from its callers and from the generated client that calls it.
namespace System.ServiceModel.DomainServices.Server
{
    /// <summary>
    /// Base of a domain service: each of its public methods that returns an IQueryable is a query.
    /// </summary>
    public abstract class DomainService
    {
    }

    /// <summary>
    /// Marks a domain service that clients may call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks an association whose loaded entities a query's answer includes beside each entity.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncludeAttribute : Attribute
    {
    }
}
